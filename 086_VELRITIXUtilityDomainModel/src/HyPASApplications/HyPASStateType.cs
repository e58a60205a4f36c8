/*
 * HyPAS application states: Ready 0, the default, then Running and Error.
 */
namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    public enum HyPASStateType
    {
        Ready,
        Running,
        Error
    }
}
