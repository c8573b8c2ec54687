namespace PlayPcSdkManaged.Billing
{
    /// <summary>
    /// A successful acknowledge carries no data.
    /// </summary>
    public class AcknowledgePurchaseResultValue
    {
    }
}
