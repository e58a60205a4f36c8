using System;

namespace VELRITIX.Analytics.TonerPrediction.Toner
{
    /// <summary>
    /// Exception thrown when the predicted toner replacement date is out of range of the calculation algorithm.
    /// </summary>
    public class TonerPredictionOutOfRangeException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TonerPredictionOutOfRangeException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public TonerPredictionOutOfRangeException(string message)
            : base(message)
        {
        }
    }
}
