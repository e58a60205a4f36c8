/*
 * Exception type that carries only a message, which it passes straight to the base Exception.
 */
using System;
using VELRITIX.Service.TonerReplacementPrediction.Controllers;

namespace VELRITIX.Service.TonerReplacementPrediction.Components
{
    public class NotEnoughTonerHistoryException : Exception
    {
        public NotEnoughTonerHistoryException(string message) : base(message)
        {
        }
    }
}
