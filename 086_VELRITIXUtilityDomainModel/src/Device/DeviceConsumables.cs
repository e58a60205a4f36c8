using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Class that repesents Device Consumables for ePortDirect and ePortDirectOne devices
    /// </summary>
    [DataContract(Name = "deviceConsumables")]
    public class DeviceConsumables
    {
        /// <summary>
        /// Gets or sets black consumable.
        /// </summary>
        [DataMember(Name = "black")]
        public int? Black { get; set; }
        /// <summary>
        /// Kept out of the contract, so it is never written and never read back.
        /// DataContractSerializer builds the object without running constructors or initializers,
        /// so after deserialization this flag is always false whatever the sender held.
        /// </summary>
        [IgnoreDataMember]
        public bool BlackFlag { get; set; }

        /// <summary>
        /// Gets or sets black toner name. Used for replacement of toner cartrigides.
        /// </summary>
        [DataMember(Name = "blackTonerName")]
        public string BlackTonerName { get; set; }
        /// <summary>
        /// Not serialized. A deserialized instance has this flag false even when BlackTonerName
        /// arrives filled in.
        /// </summary>
        [IgnoreDataMember]
        public bool BlackTonerNameFlag { get; set; }

        /// <summary>
        /// Gets or sets magenta consumable.
        /// </summary>
        [DataMember(Name = "magenta")]
        public int? Magenta { get; set; }
        /// <summary>
        /// Not serialized. A missing or null "magenta" member arrives as a null Magenta, and this
        /// flag as false.
        /// </summary>
        [IgnoreDataMember]
        public bool MagentaFlag { get; set; }

        /// <summary>
        /// Gets or sets magenta toner name. Used for replacement of toner cartrigides.
        /// </summary>
        [DataMember(Name = "magentaTonerName")]
        public string MagentaTonerName { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool MagentaTonerNameFlag { get; set; }

        /// <summary>
        /// Gets or sets cyan consumable.
        /// </summary>
        [DataMember(Name = "cyan")]
        public int? Cyan { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool CyanFlag { get; set; }

        /// <summary>
        /// Gets or sets cyan toner name. Used for replacement of toner cartrigides.
        /// </summary>
        [DataMember(Name = "cyanTonerName")]
        public string CyanTonerName { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool CyanTonerNameFlag { get; set; }

        /// <summary>
        /// Gets or sets yellow consumable.
        /// </summary>
        [DataMember(Name = "yellow")]
        public int? Yellow { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool YellowFlag { get; set; }

        /// <summary>
        /// Gets or sets yellow toner name. Used for replacement of toner cartrigides.
        /// </summary>
        [DataMember(Name = "yellowTonerName")]
        public string YellowTonerName { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool YellowTonerNameFlag { get; set; }

        /// <summary>
        /// Gets or sets waste consumable.
        /// </summary>
        [DataMember(Name = "waste")]
        public int? Waste { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool WasteFlag { get; set; }

        /// <summary>
        /// Gets or sets waste toner name. Used for replacement of toner cartrigides.
        /// </summary>
        [DataMember(Name = "wasteTonerName")]
        public string WasteTonerName { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool WasteTonerNameFlag { get; set; }

        /// <summary>
        /// Gets or sets date when consumables was added to device.
        /// </summary>
        [DataMember(Name = "dateAdded")]
        public DateTime DateAdded { get; set; }

        #region ePortDirectOne

        /// <summary>
        /// Gets or sets black 2 consumable for ePortDirectOne.
        /// </summary>
        [DataMember(Name = "black2")]
        public int? Black2 { get; set; }
        /// <summary>
        /// Like every flag here, this stays on the local instance only. Copying a consumables
        /// object through serialization loses all flags, so carry them over separately if they
        /// matter.
        /// </summary>
        [IgnoreDataMember]
        public bool Black2Flag { get; set; }

        /// <summary>
        /// Gets or sets black 2 toner name for ePortDirectOne. 
        /// Used for replacement of toner cartrigides.
        /// </summary>
        [DataMember(Name = "black2TonerName")]
        public string Black2TonerName { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool Black2TonerNameFlag { get; set; }

        /// <summary>
        /// Gets or sets magenta 2 consumable for ePortDirectOne.
        /// </summary>
        [DataMember(Name = "magenta2")]
        public int? Magenta2 { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool Magenta2Flag { get; set; }

        /// <summary>
        /// Gets or sets magenta 2 toner name for ePortDirectOne. 
        /// Used for replacement of toner cartrigides.
        /// </summary>
        [DataMember(Name = "magenta2TonerName")]
        public string Magenta2TonerName { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool Magenta2TonerNameFlag { get; set; }

        /// <summary>
        /// Gets or sets cyan 2 consumable for ePortDirectOne.
        /// </summary>
        [DataMember(Name = "cyan2")]
        public int? Cyan2 { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool Cyan2Flag { get; set; }

        /// <summary>
        /// Gets or sets cyan 2 toner name for ePortDirectOne. 
        /// Used for replacement of toner cartrigides.
        /// </summary>
        [DataMember(Name = "cyan2TonerName")]
        public string Cyan2TonerName { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool Cyan2TonerNameFlag { get; set; }

        /// <summary>
        /// Gets or sets yellow 2 consumable for ePortDirectOne.
        /// </summary>
        [DataMember(Name = "yellow2")]
        public int? Yellow2 { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool Yellow2Flag { get; set; }

        /// <summary>
        /// Gets or sets yellow 2 toner name for ePortDirectOne. 
        /// Used for replacement of toner cartrigides.
        /// </summary>
        [DataMember(Name = "yellow2TonerName")]
        public string Yellow2TonerName { get; set; }
        /// <summary>
        /// Not serialized. It comes back false after a round trip.
        /// </summary>
        [IgnoreDataMember]
        public bool Yellow2TonerNameFlag { get; set; }
        #endregion //ePortDirectOne
    }
}
