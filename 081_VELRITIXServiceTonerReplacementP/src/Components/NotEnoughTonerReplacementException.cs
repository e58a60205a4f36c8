/*
 * Exception type that carries only a message, which its single constructor hands to the base
 * Exception.
 */
using System;
using VELRITIX.Service.TonerReplacementPrediction.Controllers;

namespace VELRITIX.Service.TonerReplacementPrediction.Components
{
    public class NotEnoughTonerReplacementException : Exception
    {
        public NotEnoughTonerReplacementException(string message) : base(message)
        {
        }
    }
}
