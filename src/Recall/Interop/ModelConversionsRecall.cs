/*
 * Converts the native recall access result and value structs into the managed
 * RequestRecallAccessResult that the callbacks handler passes to its continuation.
 */
namespace PlayPcSdkManaged.Recall.Interop
{
    public static class ModelConversionsRecall
    {
        public static RequestRecallAccessResult FromInternal(in InteropGamesRecallResult result, in InteropRequestRecallAccessResultValue resultValue)
        {
            // On failure the session id is never read.
            if (!result.IsOk())
            {
                return RequestRecallAccessResult.Error(result.Code, result.ErrorMessage);
            }

            return RequestRecallAccessResult.Ok(new RequestRecallAccessResultValue
            {
                RecallSessionId = resultValue.RecallSessionId
            });
        }
    }
}
