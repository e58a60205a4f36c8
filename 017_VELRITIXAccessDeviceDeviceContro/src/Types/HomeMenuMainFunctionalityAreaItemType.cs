/*
 * Lists home menu items in two groups, upper-case names first (COPY = 0 through CLOUDLINK = 21)
 * and then mixed-case names from Fax = 22 onward. Values follow declaration order, so inserting a
 * member shifts every later value.
 */
namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public enum HomeMenuMainFunctionalityAreaItemType
    {
        COPY,

        SEND,

        FAX,

        CUSTOM_BOX,

        JOB_BOX,

        REMOVABLE_MEMORY,

        FAX_BOX,

        PROGRAM,

        APPLICATION,

        INTERNET,

        FIERY,

        PULL_PRINT,

        SCAN_TO_ME_EMAIL,

        SCAN_TO_ME_SMB,

        BOX_TO_ME_EMAIL,

        BOX_TO_ME_SMB,

        FAX_POLLING_BOX,

        WIZARD,

        FAX_SERVER,

        FAX_CONFIRMATION_BOX,

        UNIVERSAL_PRINT,

        CLOUDLINK,

        // Names the device settings worker compares panel values with (by name only).
        Fax,
        InternetFax,
        /// <summary>
        /// Application (24) differs from APPLICATION (8) only in case, as Fax (22) does from FAX
        /// (2), so only case-sensitive parsing tells each pair apart.
        /// </summary>
        Application,
        Button,
        CustomizeButton,
        Function,
        IconItem,
        SystemFunctionOrFeature,
    }
}
