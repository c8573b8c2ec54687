/*
 * Recall status: Ok is 0 and Error is 1.
 */
namespace PlayPcSdkManaged.Recall
{
    public enum GamesRecallError
    {
        Ok,
        Error
    }
}
