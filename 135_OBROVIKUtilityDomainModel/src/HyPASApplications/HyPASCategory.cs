/*
 * HyPAS application categories, 0 to 15 with no aliases; Unknown is 0, the default, and MobileApp
 * 11 differs from MobileApplication 6.
 */
namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    public enum HyPASCategory
    {
        Unknown = 0,
        Accounting = 1,
        Capture = 2,
        Usability = 3,
        DeviceManagement = 4,
        Security = 5,
        MobileApplication = 6,
        // Members the callers use.
        Authentication = 7,
        BusinessTool = 8,
        Ecosys = 9,
        Management = 10,
        MobileApp = 11,
        Operation = 12,
        Scan = 13,
        User = 14,
        // Members the first-commit tests name.
        Public = 15
    }
}
