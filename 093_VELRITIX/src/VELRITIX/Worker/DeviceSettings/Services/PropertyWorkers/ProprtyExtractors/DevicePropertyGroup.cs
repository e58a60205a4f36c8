/*
 * Holds static lists of property ids whose values depend on each other, one list per group.
 * Callers can check whether an id belongs to a group and treat that group's properties together.
 */
using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors
{
    /// <summary>
    /// for properties that have dependency each other
    /// </summary>
    public class DevicePropertyGroup
    {
        /// <summary>
        /// These are public, mutable static lists, so any change a caller makes is seen by every
        /// other user in the process.
        /// </summary>
        public static List<int> SoundSettingsProperties = new List<int>() 
        { 
            5057,// sound - TimingForStartingSoundLevel
            5058,// sound - SelectToneType
        };

        public static List<int> ResultReportProperties = new List<int>() 
        { 
            6212, // copy - TimingForPrintingReport
            6213, // scan - TimingForPrintingReport
            6214, // fax - TimingForPrintingReport
            6215, // scanandfax - TimingForPrintingReport
            6216, // email - ReportCompensationEmailAddressStatus -> as a result we need to set the ReportEmail.
            20002, // print The setting of whether to check for auto printing of a printed results report upon error occurs in a job.
            31502, // Print or save result
        };

        public static List<int> SleepLevelProperties = new List<int>() 
        { 
            5131, // SleepMode
            30900,//DormantMode
        };
    }
}
