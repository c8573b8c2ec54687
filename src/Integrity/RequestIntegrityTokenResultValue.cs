/*
 * Request payload holding the returned token as a string.
 */
namespace PlayPcSdkManaged.Integrity
{
    public struct RequestIntegrityTokenResultValue
    {
        public string TokenBytes;
    }
}
