using System.Collections.Generic;


namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Class contain devices' model list
    /// </summary>
    public static class DeviceModelList
    {
        /// <summary>
        /// Sirius2 Printers model list
        /// </summary>
        public static readonly List<string> Sirius2Printers = new List<string>
        {
            "ECOSYS PA2600cwx",
            "ECOSYS PA2600cwx(J)",
            "ECOSYS PA2600cx",
            "ECOSYS PA2101cwx",
            "ECOSYS PA2101cx"
        };

        /// <summary>
        /// Libra2 Printers model list
        /// </summary>
        public static readonly List<string> Libra2Printers = new List<string>
        {
            "ECOSYS PA4000x",
            "ECOSYS PA4000wx",
            "ECOSYS PA4000wx(J)"
        };

        /// <summary>
        /// Virgo MFPs model list
        /// </summary>
        public static readonly List<string> VirgoMFPs = new List<string>
        {
            "ECOSYS MA3500cix",
            "ECOSYS MA4000cix",
            "ECOSYS MA3500cifx",
            "ECOSYS MA3500cifx(J)",
            "ECOSYS MA4000cifx",
            "TASKalfa MA3500ci",
            "TASKalfa MA3500ci(J)",
            "TASKalfa MA4500ci"
        };
    }
}
