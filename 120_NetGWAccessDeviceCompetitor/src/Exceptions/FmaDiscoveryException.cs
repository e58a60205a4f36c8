/*
 * An exception that carries a DataCollectionErrors code beside its message, and keeps that code
 * through serialization and in its string form.
 */
using System;
using System.Runtime.Serialization;
using FMAudit.Engine.Data;

namespace NetGW.AccessDevice.Competitor.Exceptions
{
    [Serializable]
    public class FmaDiscoveryException : Exception
    {
        /// <summary>
        /// Leaves ErrorCode at the enum's default value.
        /// </summary>
        public FmaDiscoveryException()
        {
        }

        public FmaDiscoveryException(string message, DataCollectionErrors errorCode) : base(message)
        {
            ErrorCode = errorCode;
        }

        public FmaDiscoveryException(string message, DataCollectionErrors errorCode, Exception inner) : base(message, inner)
        {
            ErrorCode = errorCode;
        }

        protected FmaDiscoveryException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads the code back as an int under "ErrorCode", matching what GetObjectData writes,
            // so the key and the cast must stay in step.
            ErrorCode = (DataCollectionErrors)info.GetInt32("ErrorCode");
        }

        public DataCollectionErrors ErrorCode { get; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ErrorCode", (int)ErrorCode);
        }

        public override string ToString()
        {
            // The base text already includes the message, so the message appears twice.
            return $"{base.ToString()}; Message = {Message}; ErrorCode = {ErrorCode}";
        }
    }
}
