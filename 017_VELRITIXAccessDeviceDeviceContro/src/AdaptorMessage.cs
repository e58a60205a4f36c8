using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// One request for an adaptor: a key, up to five table indexes, a value to write and a type
    /// (1 read, 2 write). create picks the message class that fits the adaptor.
    /// </summary>
    public class AdaptorMessage
    {
        /// <summary>Read request.</summary>
        public const sbyte GET = AdaptorMessage_Fields.MSG_TYPE_GET;
        /// <summary>Write request.</summary>
        public const sbyte SET = AdaptorMessage_Fields.MSG_TYPE_SET;
        /// <summary>Write followed by a read.</summary>
        public const sbyte SETGET = AdaptorMessage_Fields.MSG_TYPE_SETGET;
        public const sbyte READ = GET;
        public const sbyte WRITE = SET;
        public const sbyte MSG_GET = GET;
        public const sbyte TYPE_GET = GET;
        public const sbyte TYPE_SET = SET;
        public const sbyte OPN_TYPE_GET = GET;
        public const sbyte OPN_TYPE_SET = SET;
        public const sbyte SNMP_GET = GET;
        public const sbyte SNMP_SET = SET;
        public const sbyte ACTION_TYPE_GET = GET;
        public const sbyte ACTION_TYPE_SET = SET;
        public const sbyte TypeRequest = GET;
        public const sbyte TypeSet = SET;

        /// <summary>Message types as an enum, with the same codes.</summary>
        public enum Command
        {
            GET = AdaptorMessage_Fields.MSG_TYPE_GET,
            SET = AdaptorMessage_Fields.MSG_TYPE_SET,
        }

        /// <summary>Message types as an enum, with the same codes.</summary>
        public enum Types
        {
            GET = AdaptorMessage_Fields.MSG_TYPE_GET,
            SET = AdaptorMessage_Fields.MSG_TYPE_SET,
        }

        /// <summary>Returned by setParameter and addIndex when the argument is refused.</summary>
        public const int MSG_INVALID_PARAMETER = -1;

        protected string key;
        protected object messageValue;
        protected int[] indexArray = new int[5];
        protected int indexCount;
        protected bool isValid;
        private sbyte type;

        /// <summary>
        /// Returns the message class of the adaptor: SNMP, TCP or FTP; any other adaptor gets a
        /// plain message.
        /// </summary>
        public static AdaptorMessage create(Adaptor adaptor)
        {
            if (adaptor is SnmpAdaptor)
                return new SnmpMessage();
            if (adaptor is TcpAdaptor)
                return new TcpMessage();
            if (adaptor is FtpAdaptor)
                return new FtpMessage();
            return new AdaptorMessage();
        }

        public virtual string Key
        {
            get { return key; }
            set { key = value; }
        }

        public virtual object Value
        {
            get { return messageValue; }
            set { messageValue = value; }
        }

        /// <summary>The indexes added so far, in order.</summary>
        public virtual int[] IndexArray
        {
            get
            {
                int[] ix = new int[indexCount];
                System.Array.Copy(indexArray, ix, indexCount);
                return ix;
            }
        }

        public virtual bool IsValid
        {
            get { return isValid; }
        }

        public virtual int addIndex(int index)
        {
            if (indexCount == indexArray.Length)
                return MSG_INVALID_PARAMETER;
            indexArray[indexCount++] = index;
            return 0;
        }

        public virtual int setParameter(Hashtable param)
        {
            return param == null ? MSG_INVALID_PARAMETER : 0;
        }

        public virtual void setType(sbyte t)
        {
            type = t;
        }

        public virtual sbyte getType()
        {
            return type;
        }
    }
}
