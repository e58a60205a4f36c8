using System;

namespace VELRITIX.Analytics.TonerPrediction.Toner
{
    /// <summary>
    /// Exception thrown when there is not enough toner replacement to analyze.
    /// </summary>
    public class NotEnoughTonerReplacementException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotEnoughTonerReplacementException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public NotEnoughTonerReplacementException(string message)
            : base(message)
        {
        }
    }
}
