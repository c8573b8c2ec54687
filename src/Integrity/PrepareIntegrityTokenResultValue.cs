/*
 * Prepare payload; its RequestTokenData has the shape that request params take.
 */
namespace PlayPcSdkManaged.Integrity
{
    public struct PrepareIntegrityTokenResultValue
    {
        public RequestTokenData RequestTokenData;
    }
}
