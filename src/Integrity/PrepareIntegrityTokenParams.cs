/*
 * Public prepare input, mirroring the native struct's single project number.
 */
namespace PlayPcSdkManaged.Integrity
{
    public struct PrepareIntegrityTokenParams
    {
        public long CloudProjectNumber;
    }
}
