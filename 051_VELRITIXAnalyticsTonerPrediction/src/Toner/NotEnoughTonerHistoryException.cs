using System;

namespace VELRITIX.Analytics.TonerPrediction.Toner
{
    /// <summary>
    /// Exception thrown when there is not enough toner history to analyze.
    /// </summary>
    public class NotEnoughTonerHistoryException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotEnoughTonerHistoryException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public NotEnoughTonerHistoryException(string message)
            : base(message)
        {
        }
    }
}
