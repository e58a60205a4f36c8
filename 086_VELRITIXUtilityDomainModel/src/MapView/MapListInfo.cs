/*
 * One entry of a map list: the map's id and name, how many devices it holds, and the id and name
 * of its group.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.MapView
{
    [DataContract]
    public class MapListInfo
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "devicesAmount")]
        public int DevicesAmount { get; set; }

        [DataMember(Name = "groupId")]
        public int GroupId { get; set; }

        [DataMember(Name = "groupName")]
        public string GroupName { get; set; }
    }
}
