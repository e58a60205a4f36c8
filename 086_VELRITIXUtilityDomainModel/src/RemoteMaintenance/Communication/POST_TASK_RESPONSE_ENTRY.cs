using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class POST_TASK_RESPONSE_ENTRY : GenericResponseType
    {

        private string task_idField;

        private RESULT_ENTRY resultField;

        public string task_id
        {
            get
            {
                return this.task_idField;
            }
            set
            {
                this.task_idField = value;
            }
        }

        public RESULT_ENTRY result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }
}
