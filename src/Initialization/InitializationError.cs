/*
 * Status codes for SDK initialization, numbered 0 to 4 in declared order.
 */
namespace PlayPcSdkManaged.Initialization
{
    public enum InitializationError
    {
        Ok,
        Error,
        ActionRequiredShutdownClientProcess,
        SdkRuntimeUpdateRequired,
        SdkRuntimeUnavailable
    }
}
