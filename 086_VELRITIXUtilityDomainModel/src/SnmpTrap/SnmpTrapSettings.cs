/*
 * Data contract snmpTrapSettings holding a community string and an autoStart flag.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SnmpTrap
{
    [DataContract(Name = "snmpTrapSettings")]
    public class SnmpTrapSettings
    {
        private string comunity;
        private bool autoStart;

        /// <summary>
        /// The member name comunity is part of the serialized form, so renaming it here would stop
        /// existing data from binding to this property.
        /// </summary>
        [DataMember(Name = "comunity")]
        public string Comunity
        {
            get
            {
                return this.comunity;
            }
            set
            {
                this.comunity = value;
            }
        }

        [DataMember(Name = "autoStart")]
        public bool AutoStart
        {
            get
            {
                return this.autoStart;
            }
            set
            {
                this.autoStart = value;
            }
        }
    }
}
