using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AccessCodeRequest : GenericResponseType
    {

        private string[] access_codeField;

        [System.Xml.Serialization.XmlArrayItemAttribute("code", typeof(string), IsNullable = false)]
        public string[] access_code
        {
            get
            {
                return this.access_codeField;
            }
            set
            {
                this.access_codeField = value;
            }
        }
    }
}
