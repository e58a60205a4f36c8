using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class AddressBookIndividualService : SoapClientService, IAddressBookIndividualService
{
    public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book";
    private const string NS_Prefix = "ns1";
    private USERTOKEN_ENTRY userToken;
    private int chainId;
    public USERTOKEN_ENTRY UserToken
    {
        get
        {
            return userToken;
        }
        set
        {
            userToken = value;
        }
    }
    public int ChainId
    {
        get
        {
            return chainId;
        }
        set
        {
            chainId = value;
        }
    }

    public AddressBookIndividualService() :
            base("http://127.0.0.1:9090/ws/km-wsdl/setting/address_book")
	{
	}

    [return: XmlElement("get_service_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_service_informationResponse get_service_information([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_service_informationRequest get_service_informationRequest) {
        var request = new SoapRequest(NS_Prefix, "get_service_information", @namespace, UserToken.token);
		return (get_service_informationResponse)Invoke(request, typeof(get_service_informationResponse));
	}

    [return: XmlElement("add_personal_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public add_personal_addressResponse add_personal_address([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("personal_address", IsNullable = false)] PERSONAL_ADDRESS_ENTRY[] add_personal_addressRequest) {
        var request = new SoapRequest(NS_Prefix, "add_personal_address", @namespace, UserToken.token);
		foreach(PERSONAL_ADDRESS_ENTRY SoapParamListItem in add_personal_addressRequest)
		{
            request.addParam(NS_Prefix, @namespace, "personal_address", SoapParamListItem);
		}
        request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
		return (add_personal_addressResponse)Invoke(request, typeof(add_personal_addressResponse));
	}

    [return: XmlElement("add_group_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public add_group_addressResponse add_group_address([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("group_address", IsNullable = false)] GROUP_ADDRESS_ENTRY[] add_group_addressRequest) {
        var request = new SoapRequest(NS_Prefix, "add_group_address", @namespace, UserToken.token);
		foreach(GROUP_ADDRESS_ENTRY SoapParamListItem in add_group_addressRequest)
		{
            request.addParam(NS_Prefix, @namespace, "group_address", SoapParamListItem);
		}
        request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
		return (add_group_addressResponse)Invoke(request, typeof(add_group_addressResponse));
	}

    [return: XmlElement("update_personal_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public update_personal_addressResponse update_personal_address([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("personal_address", IsNullable = false)] PERSONAL_ADDRESS_ENTRY[] update_personal_addressRequest) {
        var request = new SoapRequest(NS_Prefix, "update_personal_address", @namespace, UserToken.token);
		foreach(PERSONAL_ADDRESS_ENTRY SoapParamListItem in update_personal_addressRequest)
		{
            request.addParam(NS_Prefix, @namespace, "personal_address", SoapParamListItem);
		}
        request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
		return (update_personal_addressResponse)Invoke(request, typeof(update_personal_addressResponse));
	}

    [return: XmlElement("update_group_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public update_group_addressResponse update_group_address([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("group_address", IsNullable = false)] GROUP_ADDRESS_ENTRY[] update_group_addressRequest) {
        var request = new SoapRequest(NS_Prefix, "update_group_address", @namespace, UserToken.token);
		foreach(GROUP_ADDRESS_ENTRY SoapParamListItem in update_group_addressRequest)
		{
            request.addParam(NS_Prefix, @namespace, "group_address", SoapParamListItem);
		}
        request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
		return (update_group_addressResponse)Invoke(request, typeof(update_group_addressResponse));
	}

    [return: XmlElement("delete_personal_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public delete_personal_addressResponse delete_personal_address([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("personal_address", IsNullable = false)] int[] delete_personal_addressRequest) {
        var request = new SoapRequest(NS_Prefix, "delete_personal_address", @namespace, UserToken.token);
		foreach(int SoapParamListItem in delete_personal_addressRequest)
		{
            request.addParam(NS_Prefix, @namespace, "personal_address", SoapParamListItem);
		}
		return (delete_personal_addressResponse)Invoke(request, typeof(delete_personal_addressResponse));
	}

    [return: XmlElement("delete_group_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public delete_group_addressResponse delete_group_address([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("group_address", IsNullable = false)] int[] delete_group_addressRequest) {
        var request = new SoapRequest(NS_Prefix, "delete_group_address", @namespace, UserToken.token);
		foreach(int SoapParamListItem in delete_group_addressRequest)
		{
            request.addParam(NS_Prefix, @namespace, "group_address", SoapParamListItem);
		}
		return (delete_group_addressResponse)Invoke(request, typeof(delete_group_addressResponse));
	}

    [return: XmlElement("search_personal_address_by_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public search_personal_address_by_idResponse search_personal_address_by_id([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_personal_address_by_idRequest search_personal_address_by_idRequest) {
        var request = new SoapRequest(NS_Prefix, "search_personal_address_by_id", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "id", search_personal_address_by_idRequest.id);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (search_personal_address_by_idResponse)Invoke(request, typeof(search_personal_address_by_idResponse));
	}

    [return: XmlElement("search_personal_address_by_nameResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public search_personal_address_by_nameResponse search_personal_address_by_name([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_personal_address_by_nameRequest search_personal_address_by_nameRequest) {
        var request = new SoapRequest(NS_Prefix, "search_personal_address_by_name", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "name", search_personal_address_by_nameRequest.name);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (search_personal_address_by_nameResponse)Invoke(request, typeof(search_personal_address_by_nameResponse));
	}

    [return: XmlElement("search_group_address_by_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public search_group_address_by_idResponse search_group_address_by_id([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_group_address_by_idRequest search_group_address_by_idRequest) {
        var request = new SoapRequest(NS_Prefix, "search_group_address_by_id", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "id", search_group_address_by_idRequest.id);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (search_group_address_by_idResponse)Invoke(request, typeof(search_group_address_by_idResponse));
	}

    [return: XmlElement("search_group_address_by_nameResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public search_group_address_by_nameResponse search_group_address_by_name([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_group_address_by_nameRequest search_group_address_by_nameRequest) {
        var request = new SoapRequest(NS_Prefix, "search_group_address_by_name", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "name", search_group_address_by_nameRequest.name);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (search_group_address_by_nameResponse)Invoke(request, typeof(search_group_address_by_nameResponse));
	}

    [return: XmlElement("get_personal_address_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_personal_address_countResponse get_personal_address_count([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_personal_address_countRequest get_personal_address_countRequest) {
        var request = new SoapRequest(NS_Prefix, "get_personal_address_count", @namespace, UserToken.token);
        request.CheckAndSetEncryptionSupport(ChainId, false, false, NS_Prefix, @namespace);
		return (get_personal_address_countResponse)Invoke(request, typeof(get_personal_address_countResponse));
	}

    [return: XmlElement("get_group_address_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_group_address_countResponse get_group_address_count([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_group_address_countRequest get_group_address_countRequest) {
        var request = new SoapRequest(NS_Prefix, "get_group_address_count", @namespace, UserToken.token);
        request.CheckAndSetEncryptionSupport(ChainId, false, false, NS_Prefix, @namespace);
		return (get_group_address_countResponse)Invoke(request, typeof(get_group_address_countResponse));
	}

    [return: XmlElement("create_personal_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public create_personal_address_enumerationResponse create_personal_address_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] create_personal_address_enumerationRequest create_personal_address_enumerationRequest) {
        var request = new SoapRequest(NS_Prefix, "create_personal_address_enumeration", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "number", create_personal_address_enumerationRequest.number);
		return (create_personal_address_enumerationResponse)Invoke(request, typeof(create_personal_address_enumerationResponse));
	}

    [return: XmlElement("create_group_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public create_group_address_enumerationResponse create_group_address_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] create_group_address_enumerationRequest create_group_address_enumerationRequest) {
        var request = new SoapRequest(NS_Prefix, "create_group_address_enumeration", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "number", create_group_address_enumerationRequest.number);
		return (create_group_address_enumerationResponse)Invoke(request, typeof(create_group_address_enumerationResponse));
	}

    [return: XmlElement("get_personal_address_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_personal_address_listResponse get_personal_address_list([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_personal_address_listRequest get_personal_address_listRequest) {
        var request = new SoapRequest(NS_Prefix, "get_personal_address_list", @namespace, UserToken.token);
        request.addParam(NS_Prefix, @namespace, "enumeration", get_personal_address_listRequest.enumeration);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (get_personal_address_listResponse)Invoke(request, typeof(get_personal_address_listResponse));
	}

    [return: XmlElement("get_group_address_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_group_address_listResponse get_group_address_list([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_group_address_listRequest get_group_address_listRequest) {
        var request = new SoapRequest(NS_Prefix, "get_group_address_list", @namespace, UserToken.token);
        request.addParam(NS_Prefix, @namespace, "enumeration", get_group_address_listRequest.enumeration);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (get_group_address_listResponse)Invoke(request, typeof(get_group_address_listResponse));
	}

    [return: XmlElement("destroy_personal_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public destroy_personal_address_enumerationResponse destroy_personal_address_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] destroy_personal_address_enumerationRequest destroy_personal_address_enumerationRequest) {
        var request = new SoapRequest(NS_Prefix, "destroy_personal_address_enumeration", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "enumeration", destroy_personal_address_enumerationRequest.enumeration);
		return (destroy_personal_address_enumerationResponse)Invoke(request, typeof(destroy_personal_address_enumerationResponse));
	}

    [return: XmlElement("destroy_group_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public destroy_group_address_enumerationResponse destroy_group_address_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] destroy_group_address_enumerationRequest destroy_group_address_enumerationRequest) {
        var request = new SoapRequest(NS_Prefix, "destroy_group_address_enumeration", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "enumeration", destroy_group_address_enumerationRequest.enumeration);
		return (destroy_group_address_enumerationResponse)Invoke(request, typeof(destroy_group_address_enumerationResponse));
	}

    [return: XmlElement("get_external_address_book_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_external_address_book_informationResponse get_external_address_book_information([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_external_address_book_informationRequest get_external_address_book_informationRequest) {
        var request = new SoapRequest(NS_Prefix, "get_external_address_book_information", @namespace, UserToken.token);
		return (get_external_address_book_informationResponse)Invoke(request, typeof(get_external_address_book_informationResponse));
	}

    [return: XmlElement("get_external_address_book_list_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_external_address_book_list_countResponse get_external_address_book_list_count([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_external_address_book_list_countRequest get_external_address_book_list_countRequest) {
        var request = new SoapRequest(NS_Prefix, "get_external_address_book_list_count", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "filter", get_external_address_book_list_countRequest.filter);
		request.addParam(NS_Prefix, @namespace, "kind", get_external_address_book_list_countRequest.kind);
        request.CheckAndSetEncryptionSupport(ChainId, false, false, NS_Prefix, @namespace);
		return (get_external_address_book_list_countResponse)Invoke(request, typeof(get_external_address_book_list_countResponse));
	}

    [return: XmlElement("create_external_address_book_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public create_external_address_book_enumerationResponse create_external_address_book_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] create_external_address_book_enumerationRequest create_external_address_book_enumerationRequest) {
        var request = new SoapRequest(NS_Prefix, "create_external_address_book_enumeration", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "filter", create_external_address_book_enumerationRequest.filter);
		request.addParam(NS_Prefix, @namespace, "kind", create_external_address_book_enumerationRequest.kind);
		request.addParam(NS_Prefix, @namespace, "number", create_external_address_book_enumerationRequest.number);
		return (create_external_address_book_enumerationResponse)Invoke(request, typeof(create_external_address_book_enumerationResponse));
	}

    [return: XmlElement("get_external_address_book_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_external_address_book_listResponse get_external_address_book_list([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_external_address_book_listRequest get_external_address_book_listRequest) {
        var request = new SoapRequest(NS_Prefix, "get_external_address_book_list", @namespace, UserToken.token);
        request.addParam(NS_Prefix, @namespace, "enumeration", get_external_address_book_listRequest.enumeration);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (get_external_address_book_listResponse)Invoke(request, typeof(get_external_address_book_listResponse));
	}

    [return: XmlElement("destroy_external_address_book_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public destroy_external_address_book_enumerationResponse destroy_external_address_book_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] destroy_external_address_book_enumerationRequest destroy_external_address_book_enumerationRequest) {
        var request = new SoapRequest(NS_Prefix, "destroy_external_address_book_enumeration", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "enumeration", destroy_external_address_book_enumerationRequest.enumeration);
		return (destroy_external_address_book_enumerationResponse)Invoke(request, typeof(destroy_external_address_book_enumerationResponse));
	}

    [return: XmlElement("get_certificate_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_certificate_informationResponse get_certificate_information([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_certificate_informationRequest get_certificate_informationRequest) {
        var request = new SoapRequest(NS_Prefix, "get_certificate_information", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "id", get_certificate_informationRequest.id);
		request.addParam(NS_Prefix, @namespace, "installation_area", get_certificate_informationRequest.installation_area);
		return (get_certificate_informationResponse)Invoke(request, typeof(get_certificate_informationResponse));
	}

    [return: XmlElement("update_certificate_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public update_certificate_informationResponse update_certificate_information(update_certificate_informationRequest update_certificate_informationRequest) {
        var request = new SoapRequest(NS_Prefix, "update_certificate_information", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "id", update_certificate_informationRequest.id);
		request.addParam(NS_Prefix, @namespace, "information", update_certificate_informationRequest.information, 0);
		return (update_certificate_informationResponse)Invoke(request, typeof(update_certificate_informationResponse));
	}

    [return: XmlElement("add_individual_address_book_account_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public add_individual_address_book_account_informationResponse add_individual_address_book_account_information([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("individual_address_book_account_information", IsNullable = false)] INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] add_individual_address_book_account_informationRequest) {
        var request = new SoapRequest(NS_Prefix, "add_individual_address_book_account_information", @namespace, UserToken.token);
		foreach(INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY SoapParamListItem in add_individual_address_book_account_informationRequest)
		{
            request.addParam(NS_Prefix, @namespace, "individual_address_book_account_information", SoapParamListItem);
		}
        request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
		return (add_individual_address_book_account_informationResponse)Invoke(request, typeof(add_individual_address_book_account_informationResponse));
	}

    [return: XmlElement("add_individual_personal_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public add_individual_personal_addressResponse add_individual_personal_address([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("personal_address", IsNullable = false)] PERSONAL_ADDRESS_ENTRY[] add_individual_personal_addressRequest, int individual_id) {
        var request = new SoapRequest(NS_Prefix, "add_individual_personal_address", @namespace, UserToken.token);
		foreach(PERSONAL_ADDRESS_ENTRY SoapParamListItem in add_individual_personal_addressRequest)
		{
            request.addParam(NS_Prefix, @namespace, "personal_address", SoapParamListItem);
		}
		request.addParam(NS_Prefix, @namespace, "individual_id", individual_id);
        request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
		return (add_individual_personal_addressResponse)Invoke(request, typeof(add_individual_personal_addressResponse));
	}

    [return: XmlElement("add_individual_group_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public add_individual_group_addressResponse add_individual_group_address([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("group_address", IsNullable = false)] GROUP_ADDRESS_ENTRY[] add_individual_group_addressRequest, int individual_id) {
        var request = new SoapRequest(NS_Prefix, "add_individual_group_address", @namespace, UserToken.token);
		foreach(GROUP_ADDRESS_ENTRY SoapParamListItem in add_individual_group_addressRequest)
		{
            request.addParam(NS_Prefix, @namespace, "group_address", SoapParamListItem);
		}
		request.addParam(NS_Prefix, @namespace, "individual_id", individual_id);
        request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
		return (add_individual_group_addressResponse)Invoke(request, typeof(add_individual_group_addressResponse));
	}

    [return: XmlElement("update_individual_address_book_account_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public update_individual_address_book_account_informationResponse update_individual_address_book_account_information([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("individual_address_book_account_information", IsNullable = false)] INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] update_individual_address_book_account_informationRequest) {
        var request = new SoapRequest(NS_Prefix, "update_individual_address_book_account_information", @namespace, UserToken.token);
		foreach(INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY SoapParamListItem in update_individual_address_book_account_informationRequest)
		{
            request.addParam(NS_Prefix, @namespace, "individual_address_book_account_information", SoapParamListItem);
		}
        request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
		return (update_individual_address_book_account_informationResponse)Invoke(request, typeof(update_individual_address_book_account_informationResponse));
	}

    [return: XmlElement("update_individual_personal_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public update_individual_personal_addressResponse update_individual_personal_address([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("personal_address", IsNullable = false)] PERSONAL_ADDRESS_ENTRY[] update_individual_personal_addressRequest, int individual_id) {
        var request = new SoapRequest(NS_Prefix, "update_individual_personal_address", @namespace, UserToken.token);
		foreach(PERSONAL_ADDRESS_ENTRY SoapParamListItem in update_individual_personal_addressRequest)
		{
            request.addParam(NS_Prefix, @namespace, "personal_address", SoapParamListItem);
		}
		request.addParam(NS_Prefix, @namespace, "individual_id", individual_id);
        request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
		return (update_individual_personal_addressResponse)Invoke(request, typeof(update_individual_personal_addressResponse));
	}

    [return: XmlElement("update_individual_group_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public update_individual_group_addressResponse update_individual_group_address([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("group_address", IsNullable = false)] GROUP_ADDRESS_ENTRY[] update_individual_group_addressRequest, int individual_id) {
        var request = new SoapRequest(NS_Prefix, "update_individual_group_address", @namespace, UserToken.token);
		foreach(GROUP_ADDRESS_ENTRY SoapParamListItem in update_individual_group_addressRequest)
		{
            request.addParam(NS_Prefix, @namespace, "group_address", SoapParamListItem);
		}
		request.addParam(NS_Prefix, @namespace, "individual_id", individual_id);
        request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
		return (update_individual_group_addressResponse)Invoke(request, typeof(update_individual_group_addressResponse));
	}

    [return: XmlElement("delete_all_individual_address_book_account_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public delete_all_individual_address_book_account_informationResponse delete_all_individual_address_book_account_information([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] delete_all_individual_address_book_account_informationRequest delete_all_individual_address_book_account_informationRequest) {
        var request = new SoapRequest(NS_Prefix, "delete_all_individual_address_book_account_information", @namespace, UserToken.token);
		return (delete_all_individual_address_book_account_informationResponse)Invoke(request, typeof(delete_all_individual_address_book_account_informationResponse));
	}

    [return: XmlElement("delete_individual_address_book_account_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public delete_individual_address_book_account_informationResponse delete_individual_address_book_account_information([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("individual_id", IsNullable = false)] int[] delete_individual_address_book_account_informationRequest) {
        var request = new SoapRequest(NS_Prefix, "delete_individual_address_book_account_information", @namespace, UserToken.token);
		foreach(int SoapParamListItem in delete_individual_address_book_account_informationRequest)
		{
            request.addParam(NS_Prefix, @namespace, "individual_id", SoapParamListItem);
		}
		return (delete_individual_address_book_account_informationResponse)Invoke(request, typeof(delete_individual_address_book_account_informationResponse));
	}

    [return: XmlElement("delete_individual_personal_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public delete_individual_personal_addressResponse delete_individual_personal_address([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("personal_address", IsNullable = false)] int[] delete_individual_personal_addressRequest, int individual_id) {
        var request = new SoapRequest(NS_Prefix, "delete_individual_personal_address", @namespace, UserToken.token);
		foreach(int SoapParamListItem in delete_individual_personal_addressRequest)
		{
            request.addParam(NS_Prefix, @namespace, "personal_address", SoapParamListItem);
		}
		request.addParam(NS_Prefix, @namespace, "individual_id", individual_id);
        request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
		return (delete_individual_personal_addressResponse)Invoke(request, typeof(delete_individual_personal_addressResponse));
	}

    [return: XmlElement("delete_individual_group_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public delete_individual_group_addressResponse delete_individual_group_address([XmlArray(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] [XmlArrayItem("group_address", IsNullable = false)] int[] delete_individual_group_addressRequest, int individual_id) {
        var request = new SoapRequest(NS_Prefix, "delete_individual_group_address", @namespace, UserToken.token);
		foreach(int SoapParamListItem in delete_individual_group_addressRequest)
		{
            request.addParam(NS_Prefix, @namespace, "group_address", SoapParamListItem);
		}
		request.addParam(NS_Prefix, @namespace, "individual_id", individual_id);
        request.CheckAndSetEncryptionSupport(ChainId, true, false, NS_Prefix, @namespace);
		return (delete_individual_group_addressResponse)Invoke(request, typeof(delete_individual_group_addressResponse));
	}

    [return: XmlElement("search_individual_address_book_account_information_by_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public search_individual_address_book_account_information_by_idResponse search_individual_address_book_account_information_by_id([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_individual_address_book_account_information_by_idRequest search_individual_address_book_account_information_by_idRequest) {
        var request = new SoapRequest(NS_Prefix, "search_individual_address_book_account_information_by_id", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "individual_id", search_individual_address_book_account_information_by_idRequest.individual_id);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (search_individual_address_book_account_information_by_idResponse)Invoke(request, typeof(search_individual_address_book_account_information_by_idResponse));
	}

    [return: XmlElement("search_individual_address_book_account_information_by_nameResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public search_individual_address_book_account_information_by_nameResponse search_individual_address_book_account_information_by_name([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_individual_address_book_account_information_by_nameRequest search_individual_address_book_account_information_by_nameRequest) {
        var request = new SoapRequest(NS_Prefix, "search_individual_address_book_account_information_by_name", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "name", search_individual_address_book_account_information_by_nameRequest.name);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (search_individual_address_book_account_information_by_nameResponse)Invoke(request, typeof(search_individual_address_book_account_information_by_nameResponse));
	}

    [return: XmlElement("search_individual_personal_address_by_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public search_individual_personal_address_by_idResponse search_individual_personal_address_by_id([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_individual_personal_address_by_idRequest search_individual_personal_address_by_idRequest) {
        var request = new SoapRequest(NS_Prefix, "search_individual_personal_address_by_id", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "id", search_individual_personal_address_by_idRequest.id);
		request.addParam(NS_Prefix, @namespace, "individual_id", search_individual_personal_address_by_idRequest.individual_id);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (search_individual_personal_address_by_idResponse)Invoke(request, typeof(search_individual_personal_address_by_idResponse));
	}

    [return: XmlElement("search_individual_personal_address_by_nameResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public search_individual_personal_address_by_nameResponse search_individual_personal_address_by_name([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_individual_personal_address_by_nameRequest search_individual_personal_address_by_nameRequest) {
        var request = new SoapRequest(NS_Prefix, "search_individual_personal_address_by_name", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "name", search_individual_personal_address_by_nameRequest.name);
		request.addParam(NS_Prefix, @namespace, "individual_id", search_individual_personal_address_by_nameRequest.individual_id);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (search_individual_personal_address_by_nameResponse)Invoke(request, typeof(search_individual_personal_address_by_nameResponse));
	}

    [return: XmlElement("search_individual_group_address_by_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public search_individual_group_address_by_idResponse search_individual_group_address_by_id([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_individual_group_address_by_idRequest search_individual_group_address_by_idRequest) {
        var request = new SoapRequest(NS_Prefix, "search_individual_group_address_by_id", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "id", search_individual_group_address_by_idRequest.id);
		request.addParam(NS_Prefix, @namespace, "individual_id", search_individual_group_address_by_idRequest.individual_id);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (search_individual_group_address_by_idResponse)Invoke(request, typeof(search_individual_group_address_by_idResponse));
	}

    [return: XmlElement("search_individual_group_address_by_nameResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public search_individual_group_address_by_nameResponse search_individual_group_address_by_name([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_individual_group_address_by_nameRequest search_individual_group_address_by_nameRequest) {
        var request = new SoapRequest(NS_Prefix, "search_individual_group_address_by_name", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "name", search_individual_group_address_by_nameRequest.name);
		request.addParam(NS_Prefix, @namespace, "individual_id", search_individual_group_address_by_nameRequest.individual_id);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (search_individual_group_address_by_nameResponse)Invoke(request, typeof(search_individual_group_address_by_nameResponse));
	}

    [return: XmlElement("get_individual_address_book_account_information_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_individual_address_book_account_information_countResponse get_individual_address_book_account_information_count([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_individual_address_book_account_information_countRequest get_individual_address_book_account_information_countRequest) {
        var request = new SoapRequest(NS_Prefix, "get_individual_address_book_account_information_count", @namespace, UserToken.token);
        request.CheckAndSetEncryptionSupport(ChainId, false, false, NS_Prefix, @namespace);
		return (get_individual_address_book_account_information_countResponse)Invoke(request, typeof(get_individual_address_book_account_information_countResponse));
	}

    [return: XmlElement("get_individual_address_book_account_information_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_individual_address_book_account_information_listResponse get_individual_address_book_account_information_list([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_individual_address_book_account_information_listRequest get_individual_address_book_account_information_listRequest) {
        var request = new SoapRequest(NS_Prefix, "get_individual_address_book_account_information_list", @namespace, UserToken.token);
        request.addParam(NS_Prefix, @namespace, "enumeration", get_individual_address_book_account_information_listRequest.enumeration);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (get_individual_address_book_account_information_listResponse)Invoke(request, typeof(get_individual_address_book_account_information_listResponse));
	}

    [return: XmlElement("get_individual_personal_address_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_individual_personal_address_countResponse get_individual_personal_address_count([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_individual_personal_address_countRequest get_individual_personal_address_countRequest) {
        var request = new SoapRequest(NS_Prefix, "get_individual_personal_address_count", @namespace, UserToken.token);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		request.addParam(NS_Prefix, @namespace, "individual_id", get_individual_personal_address_countRequest.individual_id);
		return (get_individual_personal_address_countResponse)Invoke(request, typeof(get_individual_personal_address_countResponse));
	}

    [return: XmlElement("get_individual_personal_address_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_individual_personal_address_listResponse get_individual_personal_address_list([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_individual_personal_address_listRequest get_individual_personal_address_listRequest) {
        var request = new SoapRequest(NS_Prefix, "get_individual_personal_address_list", @namespace, UserToken.token);
        request.addParam(NS_Prefix, @namespace, "enumeration", get_individual_personal_address_listRequest.enumeration);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (get_individual_personal_address_listResponse)Invoke(request, typeof(get_individual_personal_address_listResponse));
	}

    [return: XmlElement("get_individual_group_address_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_individual_group_address_countResponse get_individual_group_address_count([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_individual_group_address_countRequest get_individual_group_address_countRequest) {
        var request = new SoapRequest(NS_Prefix, "get_individual_group_address_count", @namespace, UserToken.token);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		request.addParam(NS_Prefix, @namespace, "individual_id", get_individual_group_address_countRequest.individual_id);
		return (get_individual_group_address_countResponse)Invoke(request, typeof(get_individual_group_address_countResponse));
	}

    [return: XmlElement("get_individual_group_address_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public get_individual_group_address_listResponse get_individual_group_address_list([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_individual_group_address_listRequest get_individual_group_address_listRequest) {
        var request = new SoapRequest(NS_Prefix, "get_individual_group_address_list", @namespace, UserToken.token);
        request.addParam(NS_Prefix, @namespace, "enumeration", get_individual_group_address_listRequest.enumeration);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (get_individual_group_address_listResponse)Invoke(request, typeof(get_individual_group_address_listResponse));
	}

    [return: XmlElement("create_individual_address_book_account_information_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public create_individual_address_book_account_information_enumerationResponse create_individual_address_book_account_information_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] create_individual_address_book_account_information_enumerationRequest create_individual_address_book_account_information_enumerationRequest) {
        var request = new SoapRequest(NS_Prefix, "create_individual_address_book_account_information_enumeration", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "number", create_individual_address_book_account_information_enumerationRequest.number);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (create_individual_address_book_account_information_enumerationResponse)Invoke(request, typeof(create_individual_address_book_account_information_enumerationResponse));
	}

    [return: XmlElement("create_individual_personal_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public create_individual_personal_address_enumerationResponse create_individual_personal_address_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] create_individual_personal_address_enumerationRequest create_individual_personal_address_enumerationRequest) {
        var request = new SoapRequest(NS_Prefix, "create_individual_personal_address_enumeration", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "number", create_individual_personal_address_enumerationRequest.number);
		request.addParam(NS_Prefix, @namespace, "individual_id", create_individual_personal_address_enumerationRequest.individual_id);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (create_individual_personal_address_enumerationResponse)Invoke(request, typeof(create_individual_personal_address_enumerationResponse));
	}

    [return: XmlElement("create_individual_group_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public create_individual_group_address_enumerationResponse create_individual_group_address_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] create_individual_group_address_enumerationRequest create_individual_group_address_enumerationRequest) {
        var request = new SoapRequest(NS_Prefix, "create_individual_group_address_enumeration", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "number", create_individual_group_address_enumerationRequest.number);
		request.addParam(NS_Prefix, @namespace, "individual_id", create_individual_group_address_enumerationRequest.individual_id);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (create_individual_group_address_enumerationResponse)Invoke(request, typeof(create_individual_group_address_enumerationResponse));
	}

    [return: XmlElement("destroy_individual_address_book_account_information_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public destroy_individual_address_book_account_information_enumerationResponse destroy_individual_address_book_account_information_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] destroy_individual_address_book_account_information_enumerationRequest destroy_individual_address_book_account_information_enumerationRequest) {
        var request = new SoapRequest(NS_Prefix, "destroy_individual_address_book_account_information_enumeration", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "enumeration", destroy_individual_address_book_account_information_enumerationRequest.enumeration);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (destroy_individual_address_book_account_information_enumerationResponse)Invoke(request, typeof(destroy_individual_address_book_account_information_enumerationResponse));
	}

    [return: XmlElement("destroy_individual_personal_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public destroy_individual_personal_address_enumerationResponse destroy_individual_personal_address_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] destroy_individual_personal_address_enumerationRequest destroy_individual_personal_address_enumerationRequest) {
        var request = new SoapRequest(NS_Prefix, "destroy_individual_personal_address_enumeration", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "enumeration", destroy_individual_personal_address_enumerationRequest.enumeration);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (destroy_individual_personal_address_enumerationResponse)Invoke(request, typeof(destroy_individual_personal_address_enumerationResponse));
	}

    [return: XmlElement("destroy_individual_group_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
    public destroy_individual_group_address_enumerationResponse destroy_individual_group_address_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] destroy_individual_group_address_enumerationRequest destroy_individual_group_address_enumerationRequest) {
        var request = new SoapRequest(NS_Prefix, "destroy_individual_group_address_enumeration", @namespace, UserToken.token);
		request.addParam(NS_Prefix, @namespace, "enumeration", destroy_individual_group_address_enumerationRequest.enumeration);
        request.CheckAndSetEncryptionSupport(ChainId, false, true, NS_Prefix, @namespace);
		return (destroy_individual_group_address_enumerationResponse)Invoke(request, typeof(destroy_individual_group_address_enumerationResponse));
	}
}
