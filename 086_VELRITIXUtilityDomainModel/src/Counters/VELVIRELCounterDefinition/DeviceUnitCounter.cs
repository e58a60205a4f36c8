using System;
using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    /// <summary>
    /// Class containing the device unit counter details.
    /// </summary>
    public class DeviceUnitCounter
    {
        /// <summary>
        /// Default Unit Counter Object
        /// </summary>
        [XmlElement("default_unit_counter")]
        public DefaultUnitCounter default_unit_counter { get; set; }

        /// <summary>
        /// Maintenance Unit Counter Object
        /// </summary>
        [XmlElement("maintenance_counter")]
        public MaintenanceUnitCounter maintenance_counter { get; set; }

        /// <summary>
        /// Feeder Unit Counter Object
        /// </summary>
        [XmlElement("feeder_unit_counter")]
        public FeederUnitCounter feeder_unit_counter { get; set; }

        /// <summary>
        /// Input Unit Counter Object
        /// </summary>
        [XmlElement("input_unit_counter")]
        public InputUnitCounter input_unit_counter { get; set; }

        /// <summary>
        /// Stacker Unit Counter Object
        /// </summary>
        [XmlElement("stacker_unit_counter")]
        public StackerUnitCounter stacker_unit_counter { get; set; }
    }
}
