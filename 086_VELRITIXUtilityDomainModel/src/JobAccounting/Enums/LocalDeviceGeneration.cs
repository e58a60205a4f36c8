/*
 * Device generations, 0 to 27 with no aliases; the first ten and the later names do not share
 * numbers, so SF_MFP 2 never equals FirstGenerationMFP 20.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    public enum LocalDeviceGeneration
    {
        /// <summary>
        /// Unknown is 0, so a device with no generation set reads as Unknown.
        /// </summary>
        Unknown = 0,
        SF_Printer = 1,
        SF_MFP = 2,
        WC1 = 3,
        WC2 = 4,
        WC3_Printer = 5,
        WC3_MFP = 6,
        GDI3 = 7,
        WC4_Printer = 8,
        WC4_MFP = 9,
        // Members the callers use.
        A3 = 10,
        BW_Basic = 11,
        BW_Plus = 12,
        BW = 13,
        FC_Basic = 14,
        FC_Plus = 15,
        FC = 16,
        FifthGenerationLP = 17,
        FifthGenerationMFP = 18,
        FirstGenerationLP = 19,
        FirstGenerationMFP = 20,
        FourthGenerationLP = 21,
        FourthGenerationMFP = 22,
        HP = 23,
        Kodak = 24,
        SecondGeneration = 25,
        SixthGenerationLP = 26,
        ThirdGeneration = 27
    }
}
