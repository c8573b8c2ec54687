/*
 * Callback type that receives the outcome of requesting an integrity token.
 */
namespace PlayPcSdkManaged.Integrity
{
    public delegate void RequestIntegrityTokenContinuation(RequestIntegrityTokenResult result);
}
