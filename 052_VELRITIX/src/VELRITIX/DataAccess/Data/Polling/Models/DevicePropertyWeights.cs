/*
 * Provides a fixed lookup from device property names and status-alert names to integer weights,
 * built once when the class is first used and shared by all callers through one static dictionary.
 */
namespace VELRITIX.DataAccess.Data.Polling.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// Has only the static table and no instance members, so an instance of this class carries
    /// nothing.
    /// </summary>
    public class DevicePropertyWeights
    {
        /// <summary>
        /// Lookups use the default case-sensitive string comparer, so a key must match exactly:
        /// "PaperJam" gives 10, but TryGetValue with "paperjam" returns false. General properties
        /// weigh 1 except ConnectionStatus, which weighs 10 like every alert entry. The field is
        /// static and not readonly, so any code can replace or edit the shared table. A duplicate
        /// key added to this initializer would throw while the type initializes.
        /// </summary>
        public static Dictionary<string, int> Weights = new Dictionary<string, int>
        {
            // General
            { "CopierBlackAndWhite", 1 },
            { "SystemFirmware", 1 },
            { "IpAddress", 1 },
            { "SysLocation", 1 },
            { "ConnectionStatus", 10 },
            { "MacAddress", 1 },

            // StatusAlert
            { "PaperJamInsideCover", 10 },
            { "PaperJamInTheFinisher", 10 },
            { "InsufficientHardDiskSpaceIsPreventingTheCurrentJobFromBeingProcessed", 10 },
            { "BecauseTheFaceupTrayIsClosedThePrintJobCannotBeSentToIt", 10 },
            { "WasteTonerBoxOverflow", 10 },
            { "StapleJam", 10 },
            { "PaperJam", 10 },

            { "APaperJamHasOccurredInsideThePrintingSystem", 10 },
            { "APaperJamHasOccurredInTheBackSidePaperPathOfThePrintingSystem", 10 },
            { "APaperJamHasOccurredInThePrintingSystemSideCover", 10 },
            { "APaperJamHasOccurredInThePaperFeeder", 10 },
            { "APaperJamHasOccurred", 10 },
            { "APaperJamHasOccurredInTheMPTray", 10 },
            { "APaperJamHasOccurredInsideThePaperSorter", 10 },
            { "APaperJamHasOccurredInThePaperSorter", 10 },
            { "APaperJamHasOccurredInTheDuplexUnit", 10 },
            { "APaperJamHasOccurredInTheStacker", 10 },
            { "APaperJamHasOccurredInTheManualPaperFeeder", 10 },
            { "APaperJamHasOccurredInTheEnvelopeFeederOrTheUniversalFeeder", 10 },
            { "APaperJamHasOccurredInThePaperFeedUnit", 10 },
            { "ThereIsAPaperJamInTheMPTray", 10 },
            { "APaperJamHasOccurredInTheSorterstacker", 10 },
            { "APaperJamHasOccurredInTheFeederUnit", 10 },
            { "APaperJamHasOccurredInTheOptionalDuplexer", 10 },
            { "APaperJamHasOccurredInThePrintingSystem", 10 },
        };
    }
}
