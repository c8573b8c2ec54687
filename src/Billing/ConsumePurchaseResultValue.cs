namespace PlayPcSdkManaged.Billing
{
    /// <summary>
    /// A successful consume carries no data.
    /// </summary>
    public class ConsumePurchaseResultValue
    {
    }
}
