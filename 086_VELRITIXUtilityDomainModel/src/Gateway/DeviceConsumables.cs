using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway
{
    /// <summary>
    /// Device consumables
    /// </summary>
    public class DeviceConsumables
    {
        /// <summary>
        /// Amount of black/monochrome
        /// </summary>
        public int? Black { get; set; }

        /// <summary>
        /// Black toner name
        /// </summary>
        public string BlackTonerName { get; set; }

        /// <summary>
        /// Amount of magenta
        /// </summary>
        public int? Magenta { get; set; }

        /// <summary>
        /// Magenta toner name
        /// </summary>
        public string MagentaTonerName { get; set; }

        /// <summary>
        /// Amount of cyan
        /// </summary>
        [DataMember(Name = "cyan")]
        public int? Cyan { get; set; }

        /// <summary>
        /// Cyan toner name
        /// </summary>
        public string CyanTonerName { get; set; }

        /// <summary>
        /// Amount of yellow
        /// </summary>
        public int? Yellow { get; set; }

        /// <summary>
        /// Yellow toner name
        /// </summary>
        public string YellowTonerName { get; set; }

        /// <summary>
        /// Amount of waste
        /// </summary>
        public int? Waste { get; set; }

        /// <summary>
        /// Waste toner name
        /// </summary>
        public string WasteTonerName { get; set; }

        /// <summary>
        /// Date added
        /// </summary>
        public DateTime DateAdded { get; set; }
    }
}
