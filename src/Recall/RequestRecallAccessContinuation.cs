/*
 * Callback type that receives the outcome of a recall-access request.
 */
namespace PlayPcSdkManaged.Recall
{
    public delegate void RequestRecallAccessContinuation(RequestRecallAccessResult result);
}
