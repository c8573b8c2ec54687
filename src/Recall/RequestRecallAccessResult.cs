using PlayPcSdkManaged.Core;
using PlayPcSdkManaged.Recall.Interop;

namespace PlayPcSdkManaged.Recall
{
   /// <summary>
   /// Represents the result of a request to gain access to recall API with value.
   /// </summary>
   public class RequestRecallAccessResult : Result<GamesRecallError, RequestRecallAccessResultValue>
   {
      /// <summary>
      /// Constructors are private so results are built only through Ok and Error, keeping value and
      /// error code consistent.
      /// </summary>
      private RequestRecallAccessResult(RequestRecallAccessResultValue value) : base(value) { }
      private RequestRecallAccessResult(GamesRecallError code, string errorMessage) : base(code, errorMessage) { }

      /// <summary>
      /// Creates a successful result containing the specified value.
      /// </summary>
      /// <param name="value">The value to include in the result.</param>
      /// <returns>A successful RequestRecallAccessResult.</returns>
      public static RequestRecallAccessResult Ok(RequestRecallAccessResultValue value)
      {
         return new RequestRecallAccessResult(value);
      }

      /// <summary>
      /// Creates an error result with the specified error code and message.
      /// </summary>
      /// <param name="code">The error code explaining the failure reason.</param>
      /// <param name="message">A description of the error encountered.</param>
      /// <returns>An error RequestRecallAccessResult.</returns>
      public static RequestRecallAccessResult Error(GamesRecallError code, string message)
      {
         // A null message is stored as an empty string by the base Result.
         return new RequestRecallAccessResult(code, message);
      }
   }
}
