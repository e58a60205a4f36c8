/*
 * Release kind of a firmware build; CustomGeneric is 0, so it is the value an unset field holds.
 */
namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade
{
    public enum FirmwareVersionReleaseType
    {
        CustomGeneric = 0,
        Official = 1,
        CustomLongTermTest = 2,
        CustomShortTermTest = 3,
        CustomEvaluation = 4,
        // Members the callers use.
        Etc = 5,
        NotReleaseTypeFirmware = 6,
        Release = 7,
        Test = 8,
        XChip = 9
    }
}
