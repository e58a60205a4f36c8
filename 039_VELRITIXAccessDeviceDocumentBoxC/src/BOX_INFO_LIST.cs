namespace VELRITIX.AccessDevice.DocumentBoxController {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class BOX_INFO_LIST {
        
        private int userBoxCountField;
        
        private int faxSendBoxCountField;
        
        private int faxRecvBoxCountField;
        
        private BOX_LIST_INFO[] boxListInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int UserBoxCount {
            get {
                return this.userBoxCountField;
            }
            set {
                this.userBoxCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int FaxSendBoxCount {
            get {
                return this.faxSendBoxCountField;
            }
            set {
                this.faxSendBoxCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int FaxRecvBoxCount {
            get {
                return this.faxRecvBoxCountField;
            }
            set {
                this.faxRecvBoxCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BoxListInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BOX_LIST_INFO[] BoxListInfo {
            get {
                return this.boxListInfoField;
            }
            set {
                this.boxListInfoField = value;
            }
        }
    }
}
