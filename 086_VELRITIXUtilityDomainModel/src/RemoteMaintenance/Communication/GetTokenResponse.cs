using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetTokenResponse : GenericResponseType
    {
        private string accesstokenField;

        private int accesstokenexpiryField;

        private string refreshtokenField;

        private TOKEN_INFO_CODE infocodeField;

        private bool infocodeFieldSpecified;

        private string infodetailField;

        [System.Xml.Serialization.XmlElementAttribute("access-token")]
        public string accesstoken
        {
            get => accesstokenField;
            set => accesstokenField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("access-token-expiry")]
        public int accesstokenexpiry
        {
            get => accesstokenexpiryField;
            set => accesstokenexpiryField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("refresh-token")]
        public string refreshtoken
        {
            get => refreshtokenField;
            set => refreshtokenField = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("info-code")]
        public TOKEN_INFO_CODE infocode
        {
            get => infocodeField;
            set => infocodeField = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool infocodeSpecified
        {
            get => infocodeFieldSpecified;
            set => infocodeFieldSpecified = value;
        }

        [System.Xml.Serialization.XmlElementAttribute("info-detail")]
        public string infodetail
        {
            get => infodetailField;
            set => infodetailField = value;
        }
    }
}
