/*
 * Lets a T combine itself with another T, returning the merged result.
 */
namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Abstract
{
    public interface IMergeDeviceSettings<T>
    {
        T Merge(T mergeElement);
    }
}
