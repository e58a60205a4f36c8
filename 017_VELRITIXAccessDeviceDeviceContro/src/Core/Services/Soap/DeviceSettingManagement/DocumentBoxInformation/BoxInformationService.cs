#pragma warning disable
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
	using AAA = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
	using A = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
	
	[GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough()]
	public sealed class BoxInformationService : A.SoapClientService, IBoxInformationService {
		//Web service target namespace and namespace of request
		public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information";

		//Prefix added to each request
		private const string NamespacePrefix = "ns1";
		
		public AAA.USERTOKEN_ENTRY UserToken {
			get {
				return this.userToken;
			}
			set {
				this.userToken = value;
			}
		}
		private AAA.USERTOKEN_ENTRY userToken = new AAA.USERTOKEN_ENTRY();

		public BoxInformationService()
			: base("http://127.0.0.1:9090/" + "ws/km-wsdl/setting/box_information") {
		}
		
		[return: System.Xml.Serialization.XmlElement("get_service_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_service_informationRequest get_service_informationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_service_information", BoxInformationService.@namespace, UserToken.token);
			return ((get_service_informationResponse)this.Invoke(req, typeof(get_service_informationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_available_box_typeResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_available_box_typeResponse get_available_box_type([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_available_box_typeRequest get_available_box_typeRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_available_box_type", BoxInformationService.@namespace, UserToken.token);
			return ((get_available_box_typeResponse)this.Invoke(req, typeof(get_available_box_typeResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_box_configurationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_box_configurationResponse get_box_configuration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_box_configurationRequest get_box_configurationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_box_configuration", BoxInformationService.@namespace, UserToken.token);
			return ((get_box_configurationResponse)this.Invoke(req, typeof(get_box_configurationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("set_box_configurationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public set_box_configurationResponse set_box_configuration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] set_box_configurationRequest set_box_configurationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "set_box_configuration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "setting", (object)set_box_configurationRequest.setting);
			return ((set_box_configurationResponse)this.Invoke(req, typeof(set_box_configurationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("add_boxResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public add_boxResponse add_box([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] add_boxRequest add_boxRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "add_box", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "information", (object)add_boxRequest.information[0]);
			req.addParam("ns1", @namespace, "type", (object)add_boxRequest.type);
			return ((add_boxResponse)this.Invoke(req, typeof(add_boxResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("delete_boxResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public delete_boxResponse delete_box([System.Xml.Serialization.XmlArray(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] [System.Xml.Serialization.XmlArrayItem("identification_information", IsNullable=false)] BOX_IDENTIFICATION_INFORMATION_ENTRY[] delete_boxRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "delete_box", BoxInformationService.@namespace, UserToken.token);
			foreach (var arg in delete_boxRequest) {
				req.addParam("ns1", @namespace, "identification_information", (object)arg);
				}
			return ((delete_boxResponse)this.Invoke(req, typeof(delete_boxResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("delete_all_boxResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public delete_all_boxResponse delete_all_box([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] delete_all_boxRequest delete_all_boxRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "delete_all_box", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "type", (object)delete_all_boxRequest.type);
			return ((delete_all_boxResponse)this.Invoke(req, typeof(delete_all_boxResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("update_box_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public update_box_informationResponse update_box_information([System.Xml.Serialization.XmlArray(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] [System.Xml.Serialization.XmlArrayItem("information", IsNullable=false)] BOX_UPDATE_INFORMATION_ENTRY[] update_box_informationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "update_box_information", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "information", (object)update_box_informationRequest[0]);
			return ((update_box_informationResponse)this.Invoke(req, typeof(update_box_informationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("search_box_by_nameResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public search_box_by_nameResponse search_box_by_name([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] search_box_by_nameRequest search_box_by_nameRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "search_box_by_name", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "information", (object)search_box_by_nameRequest.information);
			return ((search_box_by_nameResponse)this.Invoke(req, typeof(search_box_by_nameResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_detail_box_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_detail_box_informationResponse get_detail_box_information([System.Xml.Serialization.XmlArray(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] [System.Xml.Serialization.XmlArrayItem("identification_information", IsNullable=false)] BOX_IDENTIFICATION_INFORMATION_ENTRY[] get_detail_box_informationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_detail_box_information", BoxInformationService.@namespace, UserToken.token);
			foreach (var arg in get_detail_box_informationRequest) {
				req.addParam("ns1", @namespace, "identification_information", (object)arg);
				}
			return ((get_detail_box_informationResponse)this.Invoke(req, typeof(get_detail_box_informationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_box_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_box_countResponse get_box_count([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_box_countRequest get_box_countRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_box_count", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "type", (object)get_box_countRequest.type);
			return ((get_box_countResponse)this.Invoke(req, typeof(get_box_countResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("create_box_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public create_box_enumerationResponse create_box_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_box_enumerationRequest create_box_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "create_box_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "range", (object)create_box_enumerationRequest.range);
			req.addParam("ns1", @namespace, "type", (object)create_box_enumerationRequest.type);
			return ((create_box_enumerationResponse)this.Invoke(req, typeof(create_box_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_box_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_box_informationResponse get_box_information([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_box_informationRequest get_box_informationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_box_information", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)get_box_informationRequest.enumeration);
			return ((get_box_informationResponse)this.Invoke(req, typeof(get_box_informationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("destroy_box_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public destroy_box_enumerationResponse destroy_box_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_box_enumerationRequest destroy_box_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "destroy_box_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)destroy_box_enumerationRequest.enumeration);
			return ((destroy_box_enumerationResponse)this.Invoke(req, typeof(destroy_box_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_user_box_maximum_quota_sizeResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_user_box_maximum_quota_sizeResponse get_user_box_maximum_quota_size([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_user_box_maximum_quota_sizeRequest get_user_box_maximum_quota_sizeRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_user_box_maximum_quota_size", BoxInformationService.@namespace, UserToken.token);
			if ((get_user_box_maximum_quota_sizeRequest.numberSpecified == true)) {
				req.addParam("ns1", @namespace, "number", (object)get_user_box_maximum_quota_sizeRequest.number);
				}
			return ((get_user_box_maximum_quota_sizeResponse)this.Invoke(req, typeof(get_user_box_maximum_quota_sizeResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("delete_documentResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public delete_documentResponse delete_document([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] delete_documentRequest delete_documentRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "delete_document", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "identification_information", (object)delete_documentRequest.identification_information);
			foreach (string temp in delete_documentRequest.name) {
				req.addParam("ns1", @namespace, "name", (object)temp);
				}
			return ((delete_documentResponse)this.Invoke(req, typeof(delete_documentResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("delete_all_documentResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public delete_all_documentResponse delete_all_document([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] delete_all_documentRequest delete_all_documentRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "delete_all_document", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "identification_information", (object)delete_all_documentRequest.identification_information);
			return ((delete_all_documentResponse)this.Invoke(req, typeof(delete_all_documentResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("update_document_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public update_document_informationResponse update_document_information([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] update_document_informationRequest update_document_informationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "update_document_information", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "document_update_information", (object)update_document_informationRequest.document_update_information[0]);
			req.addParam("ns1", @namespace, "identification_information", (object)update_document_informationRequest.identification_information);
			return ((update_document_informationResponse)this.Invoke(req, typeof(update_document_informationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("search_document_by_nameResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public search_document_by_nameResponse search_document_by_name([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] search_document_by_nameRequest search_document_by_nameRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "search_document_by_name", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "identification_information", (object)search_document_by_nameRequest.identification_information);
			req.addParam("ns1", @namespace, "name", (object)search_document_by_nameRequest.name);
			return ((search_document_by_nameResponse)this.Invoke(req, typeof(search_document_by_nameResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_document_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_document_countResponse get_document_count([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_document_countRequest get_document_countRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_document_count", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "identification_information", (object)get_document_countRequest.identification_information);
			return ((get_document_countResponse)this.Invoke(req, typeof(get_document_countResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("create_document_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public create_document_enumerationResponse create_document_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_document_enumerationRequest create_document_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "create_document_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "identification_information", (object)create_document_enumerationRequest.identification_information);
			req.addParam("ns1", @namespace, "range", (object)create_document_enumerationRequest.range);
			return ((create_document_enumerationResponse)this.Invoke(req, typeof(create_document_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_document_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_document_informationResponse get_document_information([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_document_informationRequest get_document_informationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_document_information", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)get_document_informationRequest.enumeration);
			return ((get_document_informationResponse)this.Invoke(req, typeof(get_document_informationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("destroy_document_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public destroy_document_enumerationResponse destroy_document_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_document_enumerationRequest destroy_document_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "destroy_document_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)destroy_document_enumerationRequest.enumeration);
			return ((destroy_document_enumerationResponse)this.Invoke(req, typeof(destroy_document_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_document_thumbnailResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_document_thumbnailResponse get_document_thumbnail([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_document_thumbnailRequest get_document_thumbnailRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_document_thumbnail", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "identification_information", (object)get_document_thumbnailRequest.identification_information);
			return ((get_document_thumbnailResponse)this.Invoke(req, typeof(get_document_thumbnailResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_document_previewResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_document_previewResponse get_document_preview([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_document_previewRequest get_document_previewRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_document_preview", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "document_name", (object)get_document_previewRequest.document_name);
			req.addParam("ns1", @namespace, "identification_information", (object)get_document_previewRequest.identification_information);
			req.addParam("ns1", @namespace, "page_number", (object)get_document_previewRequest.page_number);
			return ((get_document_previewResponse)this.Invoke(req, typeof(get_document_previewResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("update_pollingbox_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public update_pollingbox_informationResponse update_pollingbox_information([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] update_pollingbox_informationRequest update_pollingbox_informationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "update_pollingbox_information", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "information", (object)update_pollingbox_informationRequest.information);
			return ((update_pollingbox_informationResponse)this.Invoke(req, typeof(update_pollingbox_informationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_pollingbox_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_pollingbox_informationResponse get_pollingbox_information([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_informationRequest get_pollingbox_informationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_pollingbox_information", BoxInformationService.@namespace, UserToken.token);
			return ((get_pollingbox_informationResponse)this.Invoke(req, typeof(get_pollingbox_informationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("delete_pollingbox_documentResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public delete_pollingbox_documentResponse delete_pollingbox_document([System.Xml.Serialization.XmlArray(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] [System.Xml.Serialization.XmlArrayItem("name", IsNullable=false)] string[] delete_pollingbox_documentRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "delete_pollingbox_document", BoxInformationService.@namespace, UserToken.token);
			foreach (string arg in delete_pollingbox_documentRequest) {
				req.addParam("ns1", @namespace, "name", (object)arg);
				}
			return ((delete_pollingbox_documentResponse)this.Invoke(req, typeof(delete_pollingbox_documentResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("delete_all_pollingbox_documentResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public delete_all_pollingbox_documentResponse delete_all_pollingbox_document([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] delete_all_pollingbox_documentRequest delete_all_pollingbox_documentRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "delete_all_pollingbox_document", BoxInformationService.@namespace, UserToken.token);
			return ((delete_all_pollingbox_documentResponse)this.Invoke(req, typeof(delete_all_pollingbox_documentResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("update_pollingbox_document_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public update_pollingbox_document_informationResponse update_pollingbox_document_information([System.Xml.Serialization.XmlArray(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] [System.Xml.Serialization.XmlArrayItem("document_update_information", IsNullable=false)] BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY[] update_pollingbox_document_informationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "update_pollingbox_document_information", BoxInformationService.@namespace, UserToken.token);
			foreach (BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY item in update_pollingbox_document_informationRequest) {
				req.addParam("ns1", @namespace, "new", (object)item.@new);
				req.addParam("ns1", @namespace, "now", (object)item.now);
				}
			return ((update_pollingbox_document_informationResponse)this.Invoke(req, typeof(update_pollingbox_document_informationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("search_pollingbox_document_by_nameResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public search_pollingbox_document_by_nameResponse search_pollingbox_document_by_name([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] search_pollingbox_document_by_nameRequest search_pollingbox_document_by_nameRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "search_pollingbox_document_by_name", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "name", (object)search_pollingbox_document_by_nameRequest.name);
			return ((search_pollingbox_document_by_nameResponse)this.Invoke(req, typeof(search_pollingbox_document_by_nameResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_pollingbox_document_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_pollingbox_document_countResponse get_pollingbox_document_count([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_document_countRequest get_pollingbox_document_countRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_pollingbox_document_count", BoxInformationService.@namespace, UserToken.token);
			return ((get_pollingbox_document_countResponse)this.Invoke(req, typeof(get_pollingbox_document_countResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("create_pollingbox_document_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public create_pollingbox_document_enumerationResponse create_pollingbox_document_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_pollingbox_document_enumerationRequest create_pollingbox_document_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "create_pollingbox_document_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "range", (object)create_pollingbox_document_enumerationRequest.range);
			return ((create_pollingbox_document_enumerationResponse)this.Invoke(req, typeof(create_pollingbox_document_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_pollingbox_document_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_pollingbox_document_informationResponse get_pollingbox_document_information([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_document_informationRequest get_pollingbox_document_informationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_pollingbox_document_information", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)get_pollingbox_document_informationRequest.enumeration);
			return ((get_pollingbox_document_informationResponse)this.Invoke(req, typeof(get_pollingbox_document_informationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("destroy_pollingbox_document_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public destroy_pollingbox_document_enumerationResponse destroy_pollingbox_document_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_pollingbox_document_enumerationRequest destroy_pollingbox_document_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "destroy_pollingbox_document_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)destroy_pollingbox_document_enumerationRequest.enumeration);
			return ((destroy_pollingbox_document_enumerationResponse)this.Invoke(req, typeof(destroy_pollingbox_document_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_pollingbox_document_thumbnailResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_pollingbox_document_thumbnailResponse get_pollingbox_document_thumbnail([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_document_thumbnailRequest get_pollingbox_document_thumbnailRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_pollingbox_document_thumbnail", BoxInformationService.@namespace, UserToken.token);
			return ((get_pollingbox_document_thumbnailResponse)this.Invoke(req, typeof(get_pollingbox_document_thumbnailResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_pollingbox_document_previewResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_pollingbox_document_previewResponse get_pollingbox_document_preview([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_document_previewRequest get_pollingbox_document_previewRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_pollingbox_document_preview", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "document_name", (object)get_pollingbox_document_previewRequest.document_name);
			req.addParam("ns1", @namespace, "page_number", (object)get_pollingbox_document_previewRequest.page_number);
			return ((get_pollingbox_document_previewResponse)this.Invoke(req, typeof(get_pollingbox_document_previewResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("search_easybox_document_by_nameResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public search_easybox_document_by_nameResponse search_easybox_document_by_name([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] search_easybox_document_by_nameRequest search_easybox_document_by_nameRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "search_easybox_document_by_name", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "name", (object)search_easybox_document_by_nameRequest.name);
			req.addParam("ns1", @namespace, "path", (object)search_easybox_document_by_nameRequest.path);
			return ((search_easybox_document_by_nameResponse)this.Invoke(req, typeof(search_easybox_document_by_nameResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_easybox_document_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_easybox_document_countResponse get_easybox_document_count([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_easybox_document_countRequest get_easybox_document_countRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_easybox_document_count", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "path", (object)get_easybox_document_countRequest.path);
			return ((get_easybox_document_countResponse)this.Invoke(req, typeof(get_easybox_document_countResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("create_easybox_document_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public create_easybox_document_enumerationResponse create_easybox_document_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_easybox_document_enumerationRequest create_easybox_document_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "create_easybox_document_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "path", (object)create_easybox_document_enumerationRequest.path);
			req.addParam("ns1", @namespace, "range", (object)create_easybox_document_enumerationRequest.range);
			return ((create_easybox_document_enumerationResponse)this.Invoke(req, typeof(create_easybox_document_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_easybox_document_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_easybox_document_informationResponse get_easybox_document_information([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_easybox_document_informationRequest get_easybox_document_informationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_easybox_document_information", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)get_easybox_document_informationRequest.enumeration);
			return ((get_easybox_document_informationResponse)this.Invoke(req, typeof(get_easybox_document_informationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("destroy_easybox_document_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public destroy_easybox_document_enumerationResponse destroy_easybox_document_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_easybox_document_enumerationRequest destroy_easybox_document_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "destroy_easybox_document_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)destroy_easybox_document_enumerationRequest.enumeration);
			return ((destroy_easybox_document_enumerationResponse)this.Invoke(req, typeof(destroy_easybox_document_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("move_documentResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public move_documentResponse move_document([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] move_documentRequest move_documentRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "move_document", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "over_write", (object)move_documentRequest.over_write);
			req.addParam("ns1", @namespace, "source", (object)move_documentRequest.source);
			req.addParam("ns1", @namespace, "target", (object)move_documentRequest.target);
			return ((move_documentResponse)this.Invoke(req, typeof(move_documentResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("duplicate_documentResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public duplicate_documentResponse duplicate_document([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] duplicate_documentRequest duplicate_documentRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "duplicate_document", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "over_write", (object)duplicate_documentRequest.over_write);
			req.addParam("ns1", @namespace, "source", (object)duplicate_documentRequest.source);
			req.addParam("ns1", @namespace, "target", (object)duplicate_documentRequest.target);
			return ((duplicate_documentResponse)this.Invoke(req, typeof(duplicate_documentResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("add_documentResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public add_documentResponse prepare_uploading_data([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] add_documentRequest prepare_uploading_dataRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "add_document", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "identification_information", (object)prepare_uploading_dataRequest.identification_information);
			req.addParam("ns1", @namespace, "document_information", (object)prepare_uploading_dataRequest.document_information);
			req.addParam("ns1", @namespace, "signature_method", (object)prepare_uploading_dataRequest.signature_method);
			return ((add_documentResponse)this.Invoke(req, typeof(add_documentResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("combine_documentResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public combine_documentResponse combine_document([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] combine_documentRequest combine_documentRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "combine_document", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "identification_information", (object)combine_documentRequest.identification_information);
			req.addParam("ns1", @namespace, "over_write", (object)combine_documentRequest.over_write);
			req.addParam("ns1", @namespace, "source_document_name", (object)combine_documentRequest.source_document_name);
			req.addParam("ns1", @namespace, "target_document_name", (object)combine_documentRequest.target_document_name);
			return ((combine_documentResponse)this.Invoke(req, typeof(combine_documentResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_thumbnail_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_thumbnail_countResponse get_thumbnail_count([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_thumbnail_countRequest get_thumbnail_countRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_thumbnail_count", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "identification_information", (object)get_thumbnail_countRequest.identification_information);
			return ((get_thumbnail_countResponse)this.Invoke(req, typeof(get_thumbnail_countResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("create_thumbnail_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public create_thumbnail_enumerationResponse create_thumbnail_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_thumbnail_enumerationRequest create_thumbnail_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "create_thumbnail_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "identification_information", (object)create_thumbnail_enumerationRequest.identification_information);
			req.addParam("ns1", @namespace, "range", (object)create_thumbnail_enumerationRequest.range);
			return ((create_thumbnail_enumerationResponse)this.Invoke(req, typeof(create_thumbnail_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_thumbnail_imageResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_thumbnail_imageResponse get_thumbnail_image([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_thumbnail_imageRequest get_thumbnail_imageRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_thumbnail_image", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)get_thumbnail_imageRequest.enumeration);
			return ((get_thumbnail_imageResponse)this.Invoke(req, typeof(get_thumbnail_imageResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("destroy_thumbnail_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public destroy_thumbnail_enumerationResponse destroy_thumbnail_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_thumbnail_enumerationRequest destroy_thumbnail_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "destroy_thumbnail_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)destroy_thumbnail_enumerationRequest.enumeration);
			return ((destroy_thumbnail_enumerationResponse)this.Invoke(req, typeof(destroy_thumbnail_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_pollingbox_thumbnail_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_pollingbox_thumbnail_countResponse get_pollingbox_thumbnail_count([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_thumbnail_countRequest get_pollingbox_thumbnail_countRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_pollingbox_thumbnail_count", BoxInformationService.@namespace, UserToken.token);
			return ((get_pollingbox_thumbnail_countResponse)this.Invoke(req, typeof(get_pollingbox_thumbnail_countResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("create_pollingbox_thumbnail_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public create_pollingbox_thumbnail_enumerationResponse create_pollingbox_thumbnail_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_pollingbox_thumbnail_enumerationRequest create_pollingbox_thumbnail_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "create_pollingbox_thumbnail_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "range", (object)create_pollingbox_thumbnail_enumerationRequest.range);
			return ((create_pollingbox_thumbnail_enumerationResponse)this.Invoke(req, typeof(create_pollingbox_thumbnail_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_pollingbox_thumbnail_imageResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_pollingbox_thumbnail_imageResponse get_pollingbox_thumbnail_image([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_thumbnail_imageRequest get_pollingbox_thumbnail_imageRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_pollingbox_thumbnail_image", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)get_pollingbox_thumbnail_imageRequest.enumeration);
			return ((get_pollingbox_thumbnail_imageResponse)this.Invoke(req, typeof(get_pollingbox_thumbnail_imageResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("destroy_pollingbox_thumbnail_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public destroy_pollingbox_thumbnail_enumerationResponse destroy_pollingbox_thumbnail_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_pollingbox_thumbnail_enumerationRequest destroy_pollingbox_thumbnail_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "destroy_pollingbox_thumbnail_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)destroy_pollingbox_thumbnail_enumerationRequest.enumeration);
			return ((destroy_pollingbox_thumbnail_enumerationResponse)this.Invoke(req, typeof(destroy_pollingbox_thumbnail_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("destroy_confirmationbox_thumbnail_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public destroy_confirmationbox_thumbnail_enumerationResponse destroy_confirmationbox_thumbnail_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_confirmationbox_thumbnail_enumerationRequest destroy_confirmationbox_thumbnail_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "destroy_confirmationbox_thumbnail_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)destroy_confirmationbox_thumbnail_enumerationRequest.enumeration);
			return ((destroy_confirmationbox_thumbnail_enumerationResponse)this.Invoke(req, typeof(destroy_confirmationbox_thumbnail_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_confirmationbox_thumbnail_imageResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_confirmationbox_thumbnail_imageResponse get_confirmationbox_thumbnail_image([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_confirmationbox_thumbnail_imageRequest get_confirmationbox_thumbnail_imageRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_confirmationbox_thumbnail_image", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)get_confirmationbox_thumbnail_imageRequest.enumeration);
			return ((get_confirmationbox_thumbnail_imageResponse)this.Invoke(req, typeof(get_confirmationbox_thumbnail_imageResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("create_confirmationbox_thumbnail_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public create_confirmationbox_thumbnail_enumerationResponse create_confirmationbox_thumbnail_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_confirmationbox_thumbnail_enumerationRequest create_confirmationbox_thumbnail_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "create_confirmationbox_thumbnail_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "range", (object)create_confirmationbox_thumbnail_enumerationRequest.range);
			return ((create_confirmationbox_thumbnail_enumerationResponse)this.Invoke(req, typeof(create_confirmationbox_thumbnail_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_confirmationbox_thumbnail_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_confirmationbox_thumbnail_countResponse get_confirmationbox_thumbnail_count([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_confirmationbox_thumbnail_countRequest get_confirmationbox_thumbnail_countRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_confirmationbox_thumbnail_count", BoxInformationService.@namespace, UserToken.token);
			return ((get_confirmationbox_thumbnail_countResponse)this.Invoke(req, typeof(get_confirmationbox_thumbnail_countResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_confirmationbox_document_previewResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_confirmationbox_document_previewResponse get_confirmationbox_document_preview([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_confirmationbox_document_previewRequest get_confirmationbox_document_previewRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_confirmationbox_document_preview", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "document_name", (object)get_confirmationbox_document_previewRequest.document_name);
			req.addParam("ns1", @namespace, "page_number", (object)get_confirmationbox_document_previewRequest.page_number);
			return ((get_confirmationbox_document_previewResponse)this.Invoke(req, typeof(get_confirmationbox_document_previewResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_confirmationbox_document_thumbnailResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_confirmationbox_document_thumbnailResponse get_confirmationbox_document_thumbnail([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_confirmationbox_document_thumbnailRequest get_confirmationbox_document_thumbnailRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_confirmationbox_document_thumbnail", BoxInformationService.@namespace, UserToken.token);
			return ((get_confirmationbox_document_thumbnailResponse)this.Invoke(req, typeof(get_confirmationbox_document_thumbnailResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("destroy_confirmationbox_document_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public destroy_confirmationbox_document_enumerationResponse destroy_confirmationbox_document_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_confirmationbox_document_enumerationRequest destroy_confirmationbox_document_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "destroy_confirmationbox_document_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)destroy_confirmationbox_document_enumerationRequest.enumeration);
			return ((destroy_confirmationbox_document_enumerationResponse)this.Invoke(req, typeof(destroy_confirmationbox_document_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_confirmationbox_document_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_confirmationbox_document_informationResponse get_confirmationbox_document_information([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_confirmationbox_document_informationRequest get_confirmationbox_document_informationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_confirmationbox_document_information", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "enumeration", (object)get_confirmationbox_document_informationRequest.enumeration);
			return ((get_confirmationbox_document_informationResponse)this.Invoke(req, typeof(get_confirmationbox_document_informationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("create_confirmationbox_document_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public create_confirmationbox_document_enumerationResponse create_confirmationbox_document_enumeration([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_confirmationbox_document_enumerationRequest create_confirmationbox_document_enumerationRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "create_confirmationbox_document_enumeration", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "range", (object)create_confirmationbox_document_enumerationRequest.range);
			return ((create_confirmationbox_document_enumerationResponse)this.Invoke(req, typeof(create_confirmationbox_document_enumerationResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("get_confirmationbox_document_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public get_confirmationbox_document_countResponse get_confirmationbox_document_count([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_confirmationbox_document_countRequest get_confirmationbox_document_countRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "get_confirmationbox_document_count", BoxInformationService.@namespace, UserToken.token);
			return ((get_confirmationbox_document_countResponse)this.Invoke(req, typeof(get_confirmationbox_document_countResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("search_confirmationbox_document_by_nameResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public search_confirmationbox_document_by_nameResponse search_confirmationbox_document_by_name([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] search_confirmationbox_document_by_nameRequest search_confirmationbox_document_by_nameRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "search_confirmationbox_document_by_name", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "name", (object)search_confirmationbox_document_by_nameRequest.name);
			return ((search_confirmationbox_document_by_nameResponse)this.Invoke(req, typeof(search_confirmationbox_document_by_nameResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("delete_all_confirmationbox_documentResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public delete_all_confirmationbox_documentResponse delete_all_confirmationbox_document(delete_all_confirmationbox_documentRequest delete_all_confirmationbox_documentRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "delete_all_confirmationbox_document", BoxInformationService.@namespace, UserToken.token);
			return ((delete_all_confirmationbox_documentResponse)this.Invoke(req, typeof(delete_all_confirmationbox_documentResponse)));
		}
		
		[return: System.Xml.Serialization.XmlElement("delete_confirmationbox_documentResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
		public delete_confirmationbox_documentResponse delete_confirmationbox_document([System.Xml.Serialization.XmlElement(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] delete_confirmationbox_documentRequest delete_confirmationbox_documentRequest) {
			var req = new A.SoapRequest(NamespacePrefix, "delete_confirmationbox_document", BoxInformationService.@namespace, UserToken.token);
			req.addParam("ns1", @namespace, "name", (object)delete_confirmationbox_documentRequest.name);
			return ((delete_confirmationbox_documentResponse)this.Invoke(req, typeof(delete_confirmationbox_documentResponse)));
		}
	}
}
#pragma warning restore
