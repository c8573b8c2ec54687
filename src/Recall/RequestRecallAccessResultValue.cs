/*
 * Recall-access payload holding the session id returned from native code.
 */
namespace PlayPcSdkManaged.Recall
{
    public struct RequestRecallAccessResultValue
    {
        public string RecallSessionId;
    }
}
