using System;

namespace PlayPcSdkManaged.Core
{
   /// <summary>
   /// Represents the result of an operation, encapsulating success or failure along with an error message.
   /// </summary>
   /// <typeparam name="TError">The type of the error associated with a failure.</typeparam>
   /// <typeparam name="TValue">The type of the value associated with a success.</typeparam>
   public class Result<TError, TValue> where TError : Enum
   {
      /// <summary>
      /// A code of zero means success; the value is meaningful only then.
      /// </summary>
      private readonly TError _code;
      private readonly string _errorMessage;
      private readonly TValue _value;

      protected Result(TError code, string errorMessage)
      {
         _code = code;
         // Null messages are stored as empty strings, so ErrorMessage is never null.
         _errorMessage = errorMessage ?? string.Empty;
         _value = default; // Default to null for reference types, zero/null for structs
      }

      protected Result(TValue value)
      {
         // Success is encoded as the enum member with value zero, which IsOk tests for.
         _code = (TError)Enum.ToObject(typeof(TError), 0);
         _errorMessage = string.Empty;
         _value = value;
      }

      /// <summary>
      /// Gets the error code associated with this result.
      /// </summary>
      public TError Code => _code;
      /// <summary>
      /// Gets the error message associated with this result.
      /// </summary>
      public string ErrorMessage => _errorMessage;

      /// <summary>
      /// Gets the value associated with this result.
      /// </summary>
      /// <exception cref="InvalidOperationException">Thrown when the result represents an error.</exception>
      public TValue Value
      {
         get
         {
            // Reading Value from an error result throws, carrying the code and message for
            // diagnosis.
            if (!IsOk)
            {
               throw new InvalidOperationException(
                  $"Cannot access Value when result is an error. Code: {_code}, Message: '{_errorMessage}'");
            }
            return _value;
         }
      }

      /// <summary>
      /// Any non-zero code, including values not named in the enum, counts as failure.
      /// </summary>
      public bool IsOk => Convert.ToInt32(_code) == 0;
   }
}
