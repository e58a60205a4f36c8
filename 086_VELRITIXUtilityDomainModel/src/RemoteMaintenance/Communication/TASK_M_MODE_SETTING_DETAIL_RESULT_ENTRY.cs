using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class TASK_M_MODE_SETTING_DETAIL_RESULT_ENTRY
    {
        private MAINTENANCE_DATA_ENTRY[] previous_m_mode_settingField;
        private MAINTENANCE_DATA_ENTRY[] afterward_m_mode_settingField;

        [XmlArrayItem("maintenance_data", IsNullable = false)]
        public MAINTENANCE_DATA_ENTRY[] previous_m_mode_setting
        {
            get { return this.previous_m_mode_settingField; }
            set { this.previous_m_mode_settingField = value; }
        }

        [XmlArrayItem("maintenance_data", IsNullable = false)]
        public MAINTENANCE_DATA_ENTRY[] afterward_m_mode_setting
        {
            get { return this.afterward_m_mode_settingField; }
            set { this.afterward_m_mode_settingField = value; }
        }
    }
}
