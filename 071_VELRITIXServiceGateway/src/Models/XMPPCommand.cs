/*
 * Data contract serialized as "stanzaBody" that carries an XMPP stanza and server IP under the
 * member names "stanza" and "serverIp".
 */
using System.Runtime.Serialization;

namespace VELRITIX.Service.Gateway.Models
{
    [DataContract(Name = "stanzaBody")]
    public class XMPPCommand
    {
        [DataMember(Name = "serverIp")]
        public string XMPPServerIP { get; set; }
        [DataMember(Name = "stanza")]
        public string Stanza { get; set; }
    }
}
