using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetTokenRequest : GenericRequestType
    {

        private string clientidField;

        private AGENT_TYPE clientrefField;

        private TOKEN_GRANT_TYPE granttypeField;

        private string usernameField;

        private string passwordField;

        private string newpasswordField;

        private string codeField;

        private string refreshtokenField;

        [System.Xml.Serialization.XmlElementAttribute("client-id")]
        public string clientid
        {
            get
            {
                return this.clientidField;
            }
            set
            {
                this.clientidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("client-ref")]
        public AGENT_TYPE clientref
        {
            get
            {
                return this.clientrefField;
            }
            set
            {
                this.clientrefField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("grant-type")]
        public TOKEN_GRANT_TYPE granttype
        {
            get
            {
                return this.granttypeField;
            }
            set
            {
                this.granttypeField = value;
            }
        }

        public string username
        {
            get
            {
                return this.usernameField;
            }
            set
            {
                this.usernameField = value;
            }
        }

        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("new-password")]
        public string newpassword
        {
            get
            {
                return this.newpasswordField;
            }
            set
            {
                this.newpasswordField = value;
            }
        }

        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("refresh-token")]
        public string refreshtoken
        {
            get
            {
                return this.refreshtokenField;
            }
            set
            {
                this.refreshtokenField = value;
            }
        }
    }
}
