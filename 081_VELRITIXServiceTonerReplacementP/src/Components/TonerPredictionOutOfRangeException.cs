/*
 * Exception type that carries only a message, which its single constructor passes on to the base
 * Exception.
 */
using System;
using VELRITIX.Service.TonerReplacementPrediction.Controllers;

namespace VELRITIX.Service.TonerReplacementPrediction.Components
{
    public class TonerPredictionOutOfRangeException : Exception
    {
        public TonerPredictionOutOfRangeException(string message) : base(message)
        {
        }
    }
}
