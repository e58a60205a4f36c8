/*
 * Kind of box owner: Off 0 (the default), Local or Network.
 */
namespace VELRITIX.Utility.DomainModel.DocumentBox.Enums
{
    public enum OwnerType
    {
        Off = 0,
        Local = 1,
        Network = 2
    }
}
