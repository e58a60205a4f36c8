/*
 * Plain data shape pairing a view's id and name with a device count; it holds no logic or
 * validation.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList.ViewModels;

[DataContract(Name="viewListModel")]
public class ViewListModel
{

    [DataMember(Name = "viewId")]
    public int? ViewId { get; set; }
    
    [DataMember(Name = "name")]
    public string Name { get; set; }
    
    [DataMember(Name = "deviceCount")]
    public int DeviceCount { get; set; }
}
