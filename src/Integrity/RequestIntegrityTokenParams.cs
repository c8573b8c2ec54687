/*
 * Public request input: token data plus a request hash string.
 */
namespace PlayPcSdkManaged.Integrity
{
    public struct RequestIntegrityTokenParams
    {
        public RequestTokenData RequestTokenData;
        public string RequestHash;
    }
}
