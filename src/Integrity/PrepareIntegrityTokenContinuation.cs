/*
 * Callback type that receives the outcome of preparing an integrity token.
 */
namespace PlayPcSdkManaged.Integrity
{
    public delegate void PrepareIntegrityTokenContinuation(PrepareIntegrityTokenResult result);
}
