using System;

namespace VELRITIX.Utility.DomainModel.DocumentBox.Exceptions {
    /// <summary>
    /// Invalid Document Box Password Exception
    /// </summary>
    public class InvalidDocumentBoxPasswordException : Exception {
        /// <summary>
        /// Invalid Document Box Password Exception
        /// </summary>
        public InvalidDocumentBoxPasswordException(string message) : base(message) { }
    }
}
