/*
 * Project number and warm-up session id, shared by prepare results and request params.
 */
namespace PlayPcSdkManaged.Integrity
{
    public struct RequestTokenData
    {
        public long CloudProjectNumber;
        public string WarmUpSessionId;
    }
}
