using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class STRUCT_BELT_CHECK_INFO_ENTRY
    {
        private ENUM_BELT_CHECK_MODE_TYPE modeField;
        private int angleField;
        private bool angleFieldSpecified;
        private int belt_positionField;
        private bool belt_positionFieldSpecified;

        public ENUM_BELT_CHECK_MODE_TYPE mode
        {
            get { return this.modeField; }
            set { this.modeField = value; }
        }

        public int angle
        {
            get { return this.angleField; }
            set { this.angleField = value; }
        }

        [XmlIgnore()]
        public bool angleSpecified
        {
            get { return this.angleFieldSpecified; }
            set { this.angleFieldSpecified = value; }
        }

        public int belt_position
        {
            get { return this.belt_positionField; }
            set { this.belt_positionField = value; }
        }

        [XmlIgnore()]
        public bool belt_positionSpecified
        {
            get { return this.belt_positionFieldSpecified; }
            set { this.belt_positionFieldSpecified = value; }
        }
    }
}
