/*
 * Callback type that receives the outcome of initializing the SDK.
 */
namespace PlayPcSdkManaged.Initialization
{
    public delegate void InitializeContinuation(InitializeResult result);
}
