using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class STRUCT_DEVELOPING_BIAS_CALIBRATION_ENTRY
    {
        private ENUM_ON_OFF_TYPE cField;
        private bool cFieldSpecified;
        private ENUM_ON_OFF_TYPE mField;
        private bool mFieldSpecified;
        private ENUM_ON_OFF_TYPE yField;
        private bool yFieldSpecified;
        private ENUM_ON_OFF_TYPE kField;
        private int typeField;

        public ENUM_ON_OFF_TYPE c
        {
            get { return this.cField; }
            set { this.cField = value; }
        }

        [XmlIgnore()]
        public bool cSpecified
        {
            get { return this.cFieldSpecified; }
            set { this.cFieldSpecified = value; }
        }

        public ENUM_ON_OFF_TYPE m
        {
            get { return this.mField; }
            set { this.mField = value; }
        }

        [XmlIgnore()]
        public bool mSpecified
        {
            get { return this.mFieldSpecified; }
            set { this.mFieldSpecified = value; }
        }

        public ENUM_ON_OFF_TYPE y
        {
            get { return this.yField; }
            set { this.yField = value; }
        }

        [XmlIgnore()]
        public bool ySpecified
        {
            get { return this.yFieldSpecified; }
            set { this.yFieldSpecified = value; }
        }

        public ENUM_ON_OFF_TYPE k
        {
            get { return this.kField; }
            set { this.kField = value; }
        }

        public int type
        {
            get { return this.typeField; }
            set { this.typeField = value; }
        }
    }
}
