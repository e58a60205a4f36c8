/*
 * An exception that can carry an extra list of strings alongside its message.
 */
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Exceptions
{
    /// <summary>  </summary>
    public sealed class OptionalFunctionException : Exception
    {
        /// <summary>
        /// Stays null until the list constructor or AddFormatParams sets it, so FormatParams may
        /// return null.
        /// </summary>
        private List<String> formatParams;

        public List<String> FormatParams
        {
            get { return formatParams; }
        }

        /// <summary> Constructor accesor </summary>
        public OptionalFunctionException()
            : base()
        {
        }

        /// <summary> Constructor accesor </summary>
        public OptionalFunctionException(String message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the caller's list itself, so AddFormatParams later appends to that same list.
        /// </summary>
        public OptionalFunctionException(String message, List<String> formatParams)
            : this(message)
        {
            this.formatParams = formatParams;
        }

        /// <summary>
        /// </summary>
        /// <param name="param"></param>
        public void AddFormatParams(String param)
        {
            if (this.formatParams == null)
            {
                this.formatParams = new List<string>();
            }

            this.formatParams.Add(param);
        }
    }
}
