using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GET_PACKAGES_RESPONSE_ENTRY : GenericResponseType
    {

        private PAGE_RESULT_ENTRY pageresultField;

        private PACKAGE_INFO_ENTRY[] packagelistField;

        [System.Xml.Serialization.XmlElementAttribute("page-result")]
        public PAGE_RESULT_ENTRY pageresult
        {
            get
            {
                return this.pageresultField;
            }
            set
            {
                this.pageresultField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute("package-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("package_info", IsNullable = false)]
        public PACKAGE_INFO_ENTRY[] packagelist
        {
            get
            {
                return this.packagelistField;
            }
            set
            {
                this.packagelistField = value;
            }
        }
    }
}
