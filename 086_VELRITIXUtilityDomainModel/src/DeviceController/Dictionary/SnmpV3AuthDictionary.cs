/*
 * Maps six AuthProtocol values to the text names used for them in SNMPv3 parameters.
 */
#region Using Directives

using System.Collections.Generic;

using VELRITIX.Utility.DomainModel.DeviceController.Enum;

#endregion

namespace VELRITIX.Utility.DomainModel.DeviceController.Dictionary
{
    public class SnmpV3AuthDictionary
    {
        /// <summary>
        /// The field is public, static and not readonly, and an indexer lookup for a protocol
        /// missing here throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<AuthProtocol, string> authProtocolToParamsDict = new Dictionary<AuthProtocol, string>
        {
            { AuthProtocol.MD5, "MD5" },
            { AuthProtocol.SHA, "SHA1" },
            { AuthProtocol.SHA2_224, "SHA-224" },
            { AuthProtocol.SHA2_256, "SHA-256" },
            { AuthProtocol.SHA2_384, "SHA-384" },
            { AuthProtocol.SHA2_512, "SHA-512" }
        };
    }
}
