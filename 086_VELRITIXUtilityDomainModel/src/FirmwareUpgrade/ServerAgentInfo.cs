/*
 * Serializable details of a server agent: its URL, file path, subnet and server type.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade;


/// <summary>
/// With no names given, the serialized member names match the property names.
/// </summary>
[DataContract]
public class ServerAgentInfo
{
    [DataMember]
    public string? ServerUrl { get; set; }
    [DataMember]
    public string? FilePath { get; set; }
    [DataMember]
    public string? ServerSubnet { get; set; }
    [DataMember]
    public ServerType ServerType { get; set; }
}
