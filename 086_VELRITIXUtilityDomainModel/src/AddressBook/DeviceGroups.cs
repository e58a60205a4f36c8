/*
 * Flat record of one device group: device id, number, name, subname and member count.
 */
namespace VELRITIX.Utility.DomainModel.AddressBook;

public class DeviceGroups
{
    public string DeviceId { get; set; }
    public int Number { get; set; }
    public string Name { get; set; }
    public string Subname { get; set; }
    public int MemberCount { get; set; }
}
