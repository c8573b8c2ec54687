namespace PlayPcSdkManaged.Initialization
{
    /// <summary>
    /// Success of initialization carries no data.
    /// </summary>
    public class InitializeResultValue
    {
    }
}
