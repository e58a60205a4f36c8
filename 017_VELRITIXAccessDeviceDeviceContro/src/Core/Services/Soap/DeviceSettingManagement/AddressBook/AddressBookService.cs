namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook {
    using System.Xml.Serialization;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AddressBookService : SoapClientService, IAddressBookService {
        public const string @namespace = "http://www.cydalio.com/ws/km-wsdl/setting/address_book";
        
        private const string Prefix = "ns1";

        private USERTOKEN_ENTRY userToken;
        
        private int chainId;

        public USERTOKEN_ENTRY UserToken {
            get {
                return this.userToken;
            }
            set {
                this.userToken = value;
            }
        }
        
        public int ChainId {
            get {
                return this.chainId;
            }
            set {
                this.chainId = value;
            }
        }

        public AddressBookService() : 
                base("http://127.0.0.1:9090/ws/km-wsdl/setting/address_book") {
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_service_informationRequest get_service_informationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_service_information", 
                    @namespace, 
                    this.UserToken.token);
            return (get_service_informationResponse)(this.Invoke(invokeRequest, typeof(get_service_informationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_personal_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public add_personal_addressResponse add_personal_address([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("personal_address", IsNullable=false)] PERSONAL_ADDRESS_ENTRY[] add_personal_addressRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "add_personal_address", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < add_personal_addressRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "personal_address", 
                        add_personal_addressRequest[i]);
            }
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, true, false, AddressBookService.Prefix, @namespace);
            return (add_personal_addressResponse)(this.Invoke(invokeRequest, typeof(add_personal_addressResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_group_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public add_group_addressResponse add_group_address([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("group_address", IsNullable=false)] GROUP_ADDRESS_ENTRY[] add_group_addressRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "add_group_address", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < add_group_addressRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "group_address", 
                        add_group_addressRequest[i]);
            }
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, true, false, AddressBookService.Prefix, @namespace);
            return (add_group_addressResponse)(this.Invoke(invokeRequest, typeof(add_group_addressResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_personal_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public update_personal_addressResponse update_personal_address([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("personal_address", IsNullable=false)] PERSONAL_ADDRESS_ENTRY[] update_personal_addressRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "update_personal_address", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < update_personal_addressRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "personal_address", 
                        update_personal_addressRequest[i]);
            }
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, true, false, AddressBookService.Prefix, @namespace);
            return (update_personal_addressResponse)(this.Invoke(invokeRequest, typeof(update_personal_addressResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_group_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public update_group_addressResponse update_group_address([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("group_address", IsNullable=false)] GROUP_ADDRESS_ENTRY[] update_group_addressRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "update_group_address", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < update_group_addressRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "group_address", 
                        update_group_addressRequest[i]);
            }
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, true, false, AddressBookService.Prefix, @namespace);
            return (update_group_addressResponse)(this.Invoke(invokeRequest, typeof(update_group_addressResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_personal_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public delete_personal_addressResponse delete_personal_address([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("personal_address", IsNullable=false)] int[] delete_personal_addressRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "delete_personal_address", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < delete_personal_addressRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "personal_address", 
                        delete_personal_addressRequest[i]);
            }
            return (delete_personal_addressResponse)(this.Invoke(invokeRequest, typeof(delete_personal_addressResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_group_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public delete_group_addressResponse delete_group_address([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("group_address", IsNullable=false)] int[] delete_group_addressRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "delete_group_address", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < delete_group_addressRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "group_address", 
                        delete_group_addressRequest[i]);
            }
            return (delete_group_addressResponse)(this.Invoke(invokeRequest, typeof(delete_group_addressResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_personal_address_by_idResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public search_personal_address_by_idResponse search_personal_address_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] search_personal_address_by_idRequest search_personal_address_by_idRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "search_personal_address_by_id", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "id", 
                    search_personal_address_by_idRequest.id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (search_personal_address_by_idResponse)(this.Invoke(invokeRequest, typeof(search_personal_address_by_idResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_personal_address_by_nameResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public search_personal_address_by_nameResponse search_personal_address_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] search_personal_address_by_nameRequest search_personal_address_by_nameRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "search_personal_address_by_name", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "name", 
                    search_personal_address_by_nameRequest.name);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (search_personal_address_by_nameResponse)(this.Invoke(invokeRequest, typeof(search_personal_address_by_nameResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_group_address_by_idResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public search_group_address_by_idResponse search_group_address_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] search_group_address_by_idRequest search_group_address_by_idRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "search_group_address_by_id", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "id", 
                    search_group_address_by_idRequest.id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (search_group_address_by_idResponse)(this.Invoke(invokeRequest, typeof(search_group_address_by_idResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_group_address_by_nameResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public search_group_address_by_nameResponse search_group_address_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] search_group_address_by_nameRequest search_group_address_by_nameRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "search_group_address_by_name", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "name", 
                    search_group_address_by_nameRequest.name);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (search_group_address_by_nameResponse)(this.Invoke(invokeRequest, typeof(search_group_address_by_nameResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_personal_address_countResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_personal_address_countResponse get_personal_address_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_personal_address_countRequest get_personal_address_countRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_personal_address_count", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, false, AddressBookService.Prefix, @namespace);
            return (get_personal_address_countResponse)(this.Invoke(invokeRequest, typeof(get_personal_address_countResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_group_address_countResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_group_address_countResponse get_group_address_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_group_address_countRequest get_group_address_countRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_group_address_count", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, false, AddressBookService.Prefix, @namespace);
            return (get_group_address_countResponse)(this.Invoke(invokeRequest, typeof(get_group_address_countResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_personal_address_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public create_personal_address_enumerationResponse create_personal_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] create_personal_address_enumerationRequest create_personal_address_enumerationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "create_personal_address_enumeration", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "number", 
                    create_personal_address_enumerationRequest.number);
            return (create_personal_address_enumerationResponse)(this.Invoke(invokeRequest, typeof(create_personal_address_enumerationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_group_address_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public create_group_address_enumerationResponse create_group_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] create_group_address_enumerationRequest create_group_address_enumerationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "create_group_address_enumeration", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "number", 
                    create_group_address_enumerationRequest.number);
            return (create_group_address_enumerationResponse)(this.Invoke(invokeRequest, typeof(create_group_address_enumerationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_personal_address_listResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_personal_address_listResponse get_personal_address_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_personal_address_listRequest get_personal_address_listRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_personal_address_list", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "enumeration", 
                    get_personal_address_listRequest.enumeration);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (get_personal_address_listResponse)(this.Invoke(invokeRequest, typeof(get_personal_address_listResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_group_address_listResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_group_address_listResponse get_group_address_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_group_address_listRequest get_group_address_listRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_group_address_list", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "enumeration", 
                    get_group_address_listRequest.enumeration);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (get_group_address_listResponse)(this.Invoke(invokeRequest, typeof(get_group_address_listResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_personal_address_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public destroy_personal_address_enumerationResponse destroy_personal_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] destroy_personal_address_enumerationRequest destroy_personal_address_enumerationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "destroy_personal_address_enumeration", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "enumeration", 
                    destroy_personal_address_enumerationRequest.enumeration);
            return (destroy_personal_address_enumerationResponse)(this.Invoke(invokeRequest, typeof(destroy_personal_address_enumerationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_group_address_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public destroy_group_address_enumerationResponse destroy_group_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] destroy_group_address_enumerationRequest destroy_group_address_enumerationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "destroy_group_address_enumeration", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "enumeration", 
                    destroy_group_address_enumerationRequest.enumeration);
            return (destroy_group_address_enumerationResponse)(this.Invoke(invokeRequest, typeof(destroy_group_address_enumerationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_external_address_book_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_external_address_book_informationResponse get_external_address_book_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_external_address_book_informationRequest get_external_address_book_informationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_external_address_book_information", 
                    @namespace, 
                    this.UserToken.token);
            return (get_external_address_book_informationResponse)(this.Invoke(invokeRequest, typeof(get_external_address_book_informationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_external_address_book_list_countResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_external_address_book_list_countResponse get_external_address_book_list_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_external_address_book_list_countRequest get_external_address_book_list_countRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_external_address_book_list_count", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "filter", 
                    get_external_address_book_list_countRequest.filter);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "kind", 
                    get_external_address_book_list_countRequest.kind);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, false, AddressBookService.Prefix, @namespace);
            return (get_external_address_book_list_countResponse)(this.Invoke(invokeRequest, typeof(get_external_address_book_list_countResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_external_address_book_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public create_external_address_book_enumerationResponse create_external_address_book_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] create_external_address_book_enumerationRequest create_external_address_book_enumerationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "create_external_address_book_enumeration", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "filter", 
                    create_external_address_book_enumerationRequest.filter);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "kind", 
                    create_external_address_book_enumerationRequest.kind);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "number", 
                    create_external_address_book_enumerationRequest.number);
            return (create_external_address_book_enumerationResponse)(this.Invoke(invokeRequest, typeof(create_external_address_book_enumerationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_external_address_book_listResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_external_address_book_listResponse get_external_address_book_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_external_address_book_listRequest get_external_address_book_listRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_external_address_book_list", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "enumeration", 
                    get_external_address_book_listRequest.enumeration);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (get_external_address_book_listResponse)(this.Invoke(invokeRequest, typeof(get_external_address_book_listResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_external_address_book_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public destroy_external_address_book_enumerationResponse destroy_external_address_book_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] destroy_external_address_book_enumerationRequest destroy_external_address_book_enumerationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "destroy_external_address_book_enumeration", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "enumeration", 
                    destroy_external_address_book_enumerationRequest.enumeration);
            return (destroy_external_address_book_enumerationResponse)(this.Invoke(invokeRequest, typeof(destroy_external_address_book_enumerationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_certificate_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_certificate_informationResponse get_certificate_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_certificate_informationRequest get_certificate_informationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_certificate_information", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "id", 
                    get_certificate_informationRequest.id);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "installation_area", 
                    get_certificate_informationRequest.installation_area);
            return (get_certificate_informationResponse)(this.Invoke(invokeRequest, typeof(get_certificate_informationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_certificate_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public update_certificate_informationResponse update_certificate_information(update_certificate_informationRequest update_certificate_informationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "update_certificate_information", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "id", 
                    update_certificate_informationRequest.id);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "information", 
                    update_certificate_informationRequest.information, 
                    0);
            return (update_certificate_informationResponse)(this.Invoke(invokeRequest, typeof(update_certificate_informationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_individual_address_book_account_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public add_individual_address_book_account_informationResponse add_individual_address_book_account_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("individual_address_book_account_information", IsNullable=false)] INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] add_individual_address_book_account_informationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "add_individual_address_book_account_information", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < add_individual_address_book_account_informationRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "individual_address_book_account_information", 
                        add_individual_address_book_account_informationRequest[i]);
            }
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, true, false, AddressBookService.Prefix, @namespace);
            return (add_individual_address_book_account_informationResponse)(this.Invoke(invokeRequest, typeof(add_individual_address_book_account_informationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_individual_personal_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public add_individual_personal_addressResponse add_individual_personal_address([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("personal_address", IsNullable=false)] PERSONAL_ADDRESS_ENTRY[] add_individual_personal_addressRequest, int individual_id) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "add_individual_personal_address", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < add_individual_personal_addressRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "personal_address", 
                        add_individual_personal_addressRequest[i]);
            }
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    individual_id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, true, false, AddressBookService.Prefix, @namespace);
            return (add_individual_personal_addressResponse)(this.Invoke(invokeRequest, typeof(add_individual_personal_addressResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_individual_group_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public add_individual_group_addressResponse add_individual_group_address([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("group_address", IsNullable=false)] GROUP_ADDRESS_ENTRY[] add_individual_group_addressRequest, int individual_id) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "add_individual_group_address", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < add_individual_group_addressRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "group_address", 
                        add_individual_group_addressRequest[i]);
            }
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    individual_id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, true, false, AddressBookService.Prefix, @namespace);
            return (add_individual_group_addressResponse)(this.Invoke(invokeRequest, typeof(add_individual_group_addressResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_individual_address_book_account_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public update_individual_address_book_account_informationResponse update_individual_address_book_account_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("individual_address_book_account_information", IsNullable=false)] INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] update_individual_address_book_account_informationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "update_individual_address_book_account_information", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < update_individual_address_book_account_informationRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "individual_address_book_account_information", 
                        update_individual_address_book_account_informationRequest[i]);
            }
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, true, false, AddressBookService.Prefix, @namespace);
            return (update_individual_address_book_account_informationResponse)(this.Invoke(invokeRequest, typeof(update_individual_address_book_account_informationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_individual_personal_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public update_individual_personal_addressResponse update_individual_personal_address([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("personal_address", IsNullable=false)] PERSONAL_ADDRESS_ENTRY[] update_individual_personal_addressRequest, int individual_id) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "update_individual_personal_address", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < update_individual_personal_addressRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "personal_address", 
                        update_individual_personal_addressRequest[i]);
            }
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    individual_id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, true, false, AddressBookService.Prefix, @namespace);
            return (update_individual_personal_addressResponse)(this.Invoke(invokeRequest, typeof(update_individual_personal_addressResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_individual_group_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public update_individual_group_addressResponse update_individual_group_address([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("group_address", IsNullable=false)] GROUP_ADDRESS_ENTRY[] update_individual_group_addressRequest, int individual_id) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "update_individual_group_address", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < update_individual_group_addressRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "group_address", 
                        update_individual_group_addressRequest[i]);
            }
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    individual_id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, true, false, AddressBookService.Prefix, @namespace);
            return (update_individual_group_addressResponse)(this.Invoke(invokeRequest, typeof(update_individual_group_addressResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_all_individual_address_book_account_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public delete_all_individual_address_book_account_informationResponse delete_all_individual_address_book_account_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] delete_all_individual_address_book_account_informationRequest delete_all_individual_address_book_account_informationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "delete_all_individual_address_book_account_information", 
                    @namespace, 
                    this.UserToken.token);
            return (delete_all_individual_address_book_account_informationResponse)(this.Invoke(invokeRequest, typeof(delete_all_individual_address_book_account_informationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_individual_address_book_account_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public delete_individual_address_book_account_informationResponse delete_individual_address_book_account_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("individual_id", IsNullable=false)] int[] delete_individual_address_book_account_informationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "delete_individual_address_book_account_information", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < delete_individual_address_book_account_informationRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "individual_id", 
                        delete_individual_address_book_account_informationRequest[i]);
            }
            return (delete_individual_address_book_account_informationResponse)(this.Invoke(invokeRequest, typeof(delete_individual_address_book_account_informationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_individual_personal_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public delete_individual_personal_addressResponse delete_individual_personal_address([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("personal_address", IsNullable=false)] int[] delete_individual_personal_addressRequest, int individual_id) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "delete_individual_personal_address", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < delete_individual_personal_addressRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "personal_address", 
                        delete_individual_personal_addressRequest[i]);
            }
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    individual_id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, true, false, AddressBookService.Prefix, @namespace);
            return (delete_individual_personal_addressResponse)(this.Invoke(invokeRequest, typeof(delete_individual_personal_addressResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_individual_group_addressResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public delete_individual_group_addressResponse delete_individual_group_address([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        [System.Xml.Serialization.XmlArrayItemAttribute("group_address", IsNullable=false)] int[] delete_individual_group_addressRequest, int individual_id) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "delete_individual_group_address", 
                    @namespace, 
                    this.UserToken.token);
            for(int i = 0; i < delete_individual_group_addressRequest.Length; i++) {
                invokeRequest.addParam(
                        AddressBookService.Prefix, 
                        @namespace, 
                        "group_address", 
                        delete_individual_group_addressRequest[i]);
            }
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    individual_id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, true, false, AddressBookService.Prefix, @namespace);
            return (delete_individual_group_addressResponse)(this.Invoke(invokeRequest, typeof(delete_individual_group_addressResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_individual_address_book_account_information_by_idResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public search_individual_address_book_account_information_by_idResponse search_individual_address_book_account_information_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] search_individual_address_book_account_information_by_idRequest search_individual_address_book_account_information_by_idRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "search_individual_address_book_account_information_by_id", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    search_individual_address_book_account_information_by_idRequest.individual_id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (search_individual_address_book_account_information_by_idResponse)(this.Invoke(invokeRequest, typeof(search_individual_address_book_account_information_by_idResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_individual_address_book_account_information_by_nameResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public search_individual_address_book_account_information_by_nameResponse search_individual_address_book_account_information_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] search_individual_address_book_account_information_by_nameRequest search_individual_address_book_account_information_by_nameRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "search_individual_address_book_account_information_by_name", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "name", 
                    search_individual_address_book_account_information_by_nameRequest.name);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (search_individual_address_book_account_information_by_nameResponse)(this.Invoke(invokeRequest, typeof(search_individual_address_book_account_information_by_nameResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_individual_personal_address_by_idResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public search_individual_personal_address_by_idResponse search_individual_personal_address_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] search_individual_personal_address_by_idRequest search_individual_personal_address_by_idRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "search_individual_personal_address_by_id", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "id", 
                    search_individual_personal_address_by_idRequest.id);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    search_individual_personal_address_by_idRequest.individual_id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (search_individual_personal_address_by_idResponse)(this.Invoke(invokeRequest, typeof(search_individual_personal_address_by_idResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_individual_personal_address_by_nameResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public search_individual_personal_address_by_nameResponse search_individual_personal_address_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] search_individual_personal_address_by_nameRequest search_individual_personal_address_by_nameRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "search_individual_personal_address_by_name", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "name", 
                    search_individual_personal_address_by_nameRequest.name);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    search_individual_personal_address_by_nameRequest.individual_id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (search_individual_personal_address_by_nameResponse)(this.Invoke(invokeRequest, typeof(search_individual_personal_address_by_nameResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_individual_group_address_by_idResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public search_individual_group_address_by_idResponse search_individual_group_address_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] search_individual_group_address_by_idRequest search_individual_group_address_by_idRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "search_individual_group_address_by_id", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "id", 
                    search_individual_group_address_by_idRequest.id);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    search_individual_group_address_by_idRequest.individual_id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (search_individual_group_address_by_idResponse)(this.Invoke(invokeRequest, typeof(search_individual_group_address_by_idResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_individual_group_address_by_nameResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public search_individual_group_address_by_nameResponse search_individual_group_address_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] search_individual_group_address_by_nameRequest search_individual_group_address_by_nameRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "search_individual_group_address_by_name", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "name", 
                    search_individual_group_address_by_nameRequest.name);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    search_individual_group_address_by_nameRequest.individual_id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (search_individual_group_address_by_nameResponse)(this.Invoke(invokeRequest, typeof(search_individual_group_address_by_nameResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_individual_address_book_account_information_countResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_individual_address_book_account_information_countResponse get_individual_address_book_account_information_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_individual_address_book_account_information_countRequest get_individual_address_book_account_information_countRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_individual_address_book_account_information_count", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, false, AddressBookService.Prefix, @namespace);
            return (get_individual_address_book_account_information_countResponse)(this.Invoke(invokeRequest, typeof(get_individual_address_book_account_information_countResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_individual_address_book_account_information_listResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_individual_address_book_account_information_listResponse get_individual_address_book_account_information_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_individual_address_book_account_information_listRequest get_individual_address_book_account_information_listRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_individual_address_book_account_information_list", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "enumeration", 
                    get_individual_address_book_account_information_listRequest.enumeration);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (get_individual_address_book_account_information_listResponse)(this.Invoke(invokeRequest, typeof(get_individual_address_book_account_information_listResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_individual_personal_address_countResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_individual_personal_address_countResponse get_individual_personal_address_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_individual_personal_address_countRequest get_individual_personal_address_countRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_individual_personal_address_count", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    get_individual_personal_address_countRequest.individual_id);
            return (get_individual_personal_address_countResponse)(this.Invoke(invokeRequest, typeof(get_individual_personal_address_countResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_individual_personal_address_listResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_individual_personal_address_listResponse get_individual_personal_address_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_individual_personal_address_listRequest get_individual_personal_address_listRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_individual_personal_address_list", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "enumeration", 
                    get_individual_personal_address_listRequest.enumeration);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (get_individual_personal_address_listResponse)(this.Invoke(invokeRequest, typeof(get_individual_personal_address_listResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_individual_group_address_countResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_individual_group_address_countResponse get_individual_group_address_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_individual_group_address_countRequest get_individual_group_address_countRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_individual_group_address_count", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    get_individual_group_address_countRequest.individual_id);
            return (get_individual_group_address_countResponse)(this.Invoke(invokeRequest, typeof(get_individual_group_address_countResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_individual_group_address_listResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public get_individual_group_address_listResponse get_individual_group_address_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] get_individual_group_address_listRequest get_individual_group_address_listRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "get_individual_group_address_list", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "enumeration", 
                    get_individual_group_address_listRequest.enumeration);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (get_individual_group_address_listResponse)(this.Invoke(invokeRequest, typeof(get_individual_group_address_listResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_individual_address_book_account_information_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public create_individual_address_book_account_information_enumerationResponse create_individual_address_book_account_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] create_individual_address_book_account_information_enumerationRequest create_individual_address_book_account_information_enumerationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "create_individual_address_book_account_information_enumeration", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "number", 
                    create_individual_address_book_account_information_enumerationRequest.number);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (create_individual_address_book_account_information_enumerationResponse)(this.Invoke(invokeRequest, typeof(create_individual_address_book_account_information_enumerationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_individual_personal_address_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public create_individual_personal_address_enumerationResponse create_individual_personal_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] create_individual_personal_address_enumerationRequest create_individual_personal_address_enumerationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "create_individual_personal_address_enumeration", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "number", 
                    create_individual_personal_address_enumerationRequest.number);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    create_individual_personal_address_enumerationRequest.individual_id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (create_individual_personal_address_enumerationResponse)(this.Invoke(invokeRequest, typeof(create_individual_personal_address_enumerationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_individual_group_address_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public create_individual_group_address_enumerationResponse create_individual_group_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] create_individual_group_address_enumerationRequest create_individual_group_address_enumerationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "create_individual_group_address_enumeration", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "number", 
                    create_individual_group_address_enumerationRequest.number);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "individual_id", 
                    create_individual_group_address_enumerationRequest.individual_id);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (create_individual_group_address_enumerationResponse)(this.Invoke(invokeRequest, typeof(create_individual_group_address_enumerationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_individual_address_book_account_information_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public destroy_individual_address_book_account_information_enumerationResponse destroy_individual_address_book_account_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] destroy_individual_address_book_account_information_enumerationRequest destroy_individual_address_book_account_information_enumerationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "destroy_individual_address_book_account_information_enumeration", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "enumeration", 
                    destroy_individual_address_book_account_information_enumerationRequest.enumeration);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (destroy_individual_address_book_account_information_enumerationResponse)(this.Invoke(invokeRequest, typeof(destroy_individual_address_book_account_information_enumerationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_individual_personal_address_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public destroy_individual_personal_address_enumerationResponse destroy_individual_personal_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] destroy_individual_personal_address_enumerationRequest destroy_individual_personal_address_enumerationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "destroy_individual_personal_address_enumeration", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "enumeration", 
                    destroy_individual_personal_address_enumerationRequest.enumeration);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (destroy_individual_personal_address_enumerationResponse)(this.Invoke(invokeRequest, typeof(destroy_individual_personal_address_enumerationResponse)));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_individual_group_address_enumerationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
        public destroy_individual_group_address_enumerationResponse destroy_individual_group_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")] destroy_individual_group_address_enumerationRequest destroy_individual_group_address_enumerationRequest) {
            SoapRequest invokeRequest = new SoapRequest(
                    AddressBookService.Prefix, 
                    "destroy_individual_group_address_enumeration", 
                    @namespace, 
                    this.UserToken.token);
            invokeRequest.addParam(
                    AddressBookService.Prefix, 
                    @namespace, 
                    "enumeration", 
                    destroy_individual_group_address_enumerationRequest.enumeration);
            invokeRequest.CheckAndSetEncryptionSupport(this.ChainId, false, true, AddressBookService.Prefix, @namespace);
            return (destroy_individual_group_address_enumerationResponse)(this.Invoke(invokeRequest, typeof(destroy_individual_group_address_enumerationResponse)));
        }
    }
}
