using System;

namespace easySET.Views.ParameterViews
{
    /// <summary>
    /// Immutable result: every property is set only by a constructor.
    /// </summary>
    public class ParameterPresetResult
    {
        public Results Result { get; private set; }
        public string Message { get; private set; }
        public Exception Exception { get; private set; }

        public ParameterPresetResult(Results result)
        {
            this.Result = result;
            // Empty rather than null, so a result built this way needs no null check on Message.
            this.Message = string.Empty;
            this.Exception = null;
        }

        public ParameterPresetResult(Results result, string message)
        {
            this.Result = result;
            this.Message = message;
            // Exception is set only by the three-argument constructor.
            this.Exception = null;
        }

        public ParameterPresetResult(Results result, string message, Exception exception)
        {
            this.Result = result;
            this.Message = message;
            this.Exception = exception;
        }

        public enum Results
        {
            Success,
            Error,
            UnknownError,
            UserAbort,
        }
    }
}
