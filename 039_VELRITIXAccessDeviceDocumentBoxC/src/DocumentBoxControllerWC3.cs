using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;

namespace VELRITIX.AccessDevice.DocumentBoxController
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]


    public class DocumentBoxControllerWC3 : VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapClientService
    {

        private string _tempPath;

        private USERTOKEN_ENTRY _userToken;

        private string identity;

        public USERTOKEN_ENTRY UserToken
        {
            get
            {
                return _userToken;
            }
            set
            {
                _userToken = value;
                identity = value.token;
                this.boxInformationService.UserToken = value;
                this.storedDataOperationService.UserToken = value;
                this.userListService.UserToken = value;
                this.deviceControlService.UserToken = value;
            }
        }
        public DocumentBoxControllerWC3() :
                base("http://www.cydalio.co.jp")
        {
            _userToken = null;
        }
        public DocumentBoxControllerWC3(string service)
            : base(service)
        {

        }

        private readonly IBoxInformationService boxInformationService = new BoxInformationService();
        private readonly IStoredDataOperationService storedDataOperationService = new StoredDataOperationService();
        private readonly IUserListService userListService = new UserListService();
        private readonly IDeviceControlService deviceControlService = new DeviceControlService();

        public void SetServer(string uriString)
        {
            this.Url = uriString;

            Uri url = new Uri(uriString);

            this.boxInformationService.Url = this.boxInformationService.Url.Replace("127.0.0.1:9090", url.Authority);
            this.storedDataOperationService.Url = this.storedDataOperationService.Url.Replace("127.0.0.1:9090", url.Authority);
            this.userListService.Url = this.userListService.Url.Replace("127.0.0.1:9090", url.Authority);
            this.deviceControlService.Url = this.deviceControlService.Url.Replace("127.0.0.1:9090", url.Authority);

            if (this.Url.Contains("https"))
            {

                this.boxInformationService.Url = this.boxInformationService.Url.Replace("http://", "https://");
                this.storedDataOperationService.Url = this.storedDataOperationService.Url.Replace("http://", "https://");
                this.userListService.Url = this.userListService.Url.Replace("http://", "https://");
                this.deviceControlService.Url = this.deviceControlService.Url.Replace("http://", "https://");
            }
        }

        public bool setTempPath(string tempPath)
        {
            _tempPath = tempPath;
            return false;
        }

        public get_box_configurationResponse get_box_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] get_box_configurationRequest get_box_configurationRequest)
        {
            return boxInformationService.get_box_configuration(get_box_configurationRequest);
        }

        public set_box_configurationResponse set_box_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] set_box_configurationRequest set_box_configurationRequest)
        {
            return boxInformationService.set_box_configuration(set_box_configurationRequest);
        }

        public get_available_box_typeResponse get_available_box_type([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] get_available_box_typeRequest get_available_box_typeRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "get_available_box_type", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            return (get_available_box_typeResponse)Invoke(soapRequest, typeof(get_available_box_typeResponse));
        }

        public create_box_enumerationResponse create_box_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] create_box_enumerationRequest create_box_enumerationRequest)
        {
            return boxInformationService.create_box_enumeration(create_box_enumerationRequest);
        }

        public get_box_informationResponse get_box_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] get_box_informationRequest get_box_informationRequest)
        {
            return boxInformationService.get_box_information(get_box_informationRequest);
        }

        public destroy_box_enumerationResponse destroy_box_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] destroy_box_enumerationRequest destroy_box_enumerationRequest)
        {
            return boxInformationService.destroy_box_enumeration(destroy_box_enumerationRequest);
        }

        public add_boxResponse add_box([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] add_boxRequest add_boxRequest)
        {
            return boxInformationService.add_box(add_boxRequest);
        }

        public delete_boxResponse delete_box([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")]
            [System.Xml.Serialization.XmlArrayItemAttribute("identification_information", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)] delete_boxRequest delete_boxRequest)
        {
            return boxInformationService.delete_box(delete_boxRequest.identification_information);
        }

        public delete_all_boxResponse delete_all_box([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] delete_all_boxRequest delete_all_boxRequest)
        {
            return boxInformationService.delete_all_box(delete_all_boxRequest);
        }

        public update_box_informationResponse update_box_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")]
            [System.Xml.Serialization.XmlArrayItemAttribute("information", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)] update_box_informationRequest update_box_informationRequest)
        {
            return boxInformationService.update_box_information(update_box_informationRequest.information);
        }

        public get_detail_box_informationResponse get_detail_box_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")]
            [System.Xml.Serialization.XmlArrayItemAttribute("identification_information", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)] get_detail_box_informationRequest get_detail_box_informationRequest)
        {
            return boxInformationService.get_detail_box_information(get_detail_box_informationRequest.identification_information);
        }

        public get_user_box_maximum_quota_sizeResponse get_user_box_maximum_quota_size([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] get_user_box_maximum_quota_sizeRequest get_user_box_maximum_quota_sizeRequest)
        {
            return boxInformationService.get_user_box_maximum_quota_size(get_user_box_maximum_quota_sizeRequest);
        }

        public create_document_enumerationResponse create_document_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] create_document_enumerationRequest create_document_enumerationRequest)
        {
            return boxInformationService.create_document_enumeration(create_document_enumerationRequest);
        }

        public get_document_informationResponse get_document_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] get_document_informationRequest get_document_informationRequest)
        {
            return boxInformationService.get_document_information(get_document_informationRequest);
        }

        public destroy_document_enumerationResponse destroy_document_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] destroy_document_enumerationRequest destroy_document_enumerationRequest)
        {
            return boxInformationService.destroy_document_enumeration(destroy_document_enumerationRequest);
        }

        public get_document_thumbnailResponse get_document_thumbnail([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] get_document_thumbnailRequest get_document_thumbnailRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "get_document_thumbnail", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "identification_information", get_document_thumbnailRequest.identification_information);
            get_document_thumbnailResponse response = (get_document_thumbnailResponse)Invoke(soapRequest, typeof(get_document_thumbnailResponse));

            // デコード
            if (response.thumbnail_data != null && response.thumbnail_data.Length > 0 && response.thumbnail_data[0] != null && response.thumbnail_data[0].binary_data != null)
            {
                int i = 0;
                foreach (var messagePart in this.MessageParts)
                {
                    if (!(messagePart.Key.Equals("soap-xml")))
                    {
                        response.thumbnail_data[i].binary_data.Value = messagePart.Value;
                        i++;
                    }
                }
            }
            return response;

        }

        public get_document_previewResponse get_document_preview([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] get_document_previewRequest get_document_previewRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "get_document_preview", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "identification_information", get_document_previewRequest.identification_information);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "document_name", get_document_previewRequest.document_name);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "page_number", get_document_previewRequest.page_number);
            get_document_previewResponse response = (get_document_previewResponse)Invoke(soapRequest, typeof(get_document_previewResponse));
             
            // デコード
            if (response.preview_data != null && response.preview_data.binary_data != null)
            {
                int i = 0;
                foreach (var messagePart in this.MessageParts)
                {
                    if (!(messagePart.Key.Equals("soap-xml")))
                    {
                        response.preview_data.binary_data.Value = messagePart.Value;
                        i++;
                    }
                }
            }
            return response;
        }

        public update_pollingbox_informationResponse update_pollingbox_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] update_pollingbox_informationRequest update_pollingbox_informationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "update_pollingbox_information", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "information", update_pollingbox_informationRequest.information);
            return (update_pollingbox_informationResponse)Invoke(soapRequest, typeof(update_pollingbox_informationResponse));
        }

        public get_pollingbox_informationResponse get_pollingbox_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] get_pollingbox_informationRequest get_pollingbox_informationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "get_pollingbox_information", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            return (get_pollingbox_informationResponse)Invoke(soapRequest, typeof(get_pollingbox_informationResponse));
        }

        public delete_pollingbox_documentResponse delete_pollingbox_document([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] delete_pollingbox_documentRequest delete_pollingbox_documentRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "delete_pollingbox_document", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            int count = 0;
            foreach (string name in delete_pollingbox_documentRequest.name)
            {
                soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "name", delete_pollingbox_documentRequest.name[count]);
                count = count + 1;
            }

            return (delete_pollingbox_documentResponse)Invoke(soapRequest, typeof(delete_pollingbox_documentResponse));
        }

        public delete_all_pollingbox_documentResponse delete_all_pollingbox_document()
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "delete_all_pollingbox_document", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            return (delete_all_pollingbox_documentResponse)Invoke(soapRequest, typeof(delete_all_pollingbox_documentResponse));

        }

        public create_pollingbox_document_enumerationResponse create_pollingbox_document_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] create_pollingbox_document_enumerationRequest create_pollingbox_document_enumerationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "create_pollingbox_document_enumeration", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "range", create_pollingbox_document_enumerationRequest.range);
            return (create_pollingbox_document_enumerationResponse)Invoke(soapRequest, typeof(create_pollingbox_document_enumerationResponse));
        }

        public get_pollingbox_document_informationResponse get_pollingbox_document_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] get_pollingbox_document_informationRequest get_pollingbox_document_informationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "get_pollingbox_document_information", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "enumeration", get_pollingbox_document_informationRequest.enumeration);

            return (get_pollingbox_document_informationResponse)Invoke(soapRequest, typeof(get_pollingbox_document_informationResponse));

        }

        public update_pollingbox_document_informationResponse update_pollingbox_document_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] update_pollingbox_document_informationRequest update_pollingbox_document_informationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "update_pollingbox_document_information", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            foreach (var updateInformation in update_pollingbox_document_informationRequest.document_update_information)
            {
                soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "document_update_information", updateInformation);
            }
            return (update_pollingbox_document_informationResponse)Invoke(soapRequest, typeof(update_pollingbox_document_informationResponse));
        }

        public destroy_pollingbox_document_enumerationResponse destroy_pollingbox_document_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] destroy_pollingbox_document_enumerationRequest destroy_pollingbox_document_enumerationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "destroy_pollingbox_document_enumeration", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "enumeration", destroy_pollingbox_document_enumerationRequest.enumeration);
            return (destroy_pollingbox_document_enumerationResponse)Invoke(soapRequest, typeof(destroy_pollingbox_document_enumerationResponse));
        }

        public get_pollingbox_document_thumbnailResponse get_pollingbox_document_thumbnail()
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "get_pollingbox_document_thumbnail", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            get_pollingbox_document_thumbnailResponse response = (get_pollingbox_document_thumbnailResponse)Invoke(soapRequest, typeof(get_pollingbox_document_thumbnailResponse));

            // デコード
            if (response.thumbnail_data != null && response.thumbnail_data.Length > 0 && response.thumbnail_data[0] != null && response.thumbnail_data[0].binary_data != null)
            {
                int i = 0;
                foreach (var messagePart in this.MessageParts)
                {
                    if (!(messagePart.Key.Equals("soap-xml")))
                    {
                        response.thumbnail_data[i].binary_data.Value = messagePart.Value;
                        i++;
                    }
                }
            }
            return response;
        }

        public get_pollingbox_document_previewResponse get_pollingbox_document_preview([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] get_pollingbox_document_previewRequest get_pollingbox_document_previewRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "get_pollingbox_document_preview", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "document_name", get_pollingbox_document_previewRequest.document_name);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "page_number", get_pollingbox_document_previewRequest.page_number);
            get_pollingbox_document_previewResponse response = (get_pollingbox_document_previewResponse)Invoke(soapRequest, typeof(get_pollingbox_document_previewResponse));

            // デコード
            if (response.preview_data != null && response.preview_data.binary_data != null)
            {
                int i = 0;
                foreach (var messagePart in this.MessageParts)
                {
                    if (!(messagePart.Key.Equals("soap-xml")))
                    {
                        response.preview_data.binary_data.Value = messagePart.Value;
                        i++;
                    }
                }
            }
            return response;
        }

        public get_confirmationbox_document_thumbnailResponse get_confirmationbox_document_thumbnail()
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "get_confirmationbox_document_thumbnail", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            get_confirmationbox_document_thumbnailResponse response = (get_confirmationbox_document_thumbnailResponse)Invoke(soapRequest, typeof(get_confirmationbox_document_thumbnailResponse));

            // デコード
            if (response.thumbnail_data != null && response.thumbnail_data.Length > 0 && response.thumbnail_data[0] != null && response.thumbnail_data[0].binary_data != null)
            {
                int i = 0;
                foreach (var messagePart in this.MessageParts)
                {
                    if (!(messagePart.Key.Equals("soap-xml")))
                    {
                        response.thumbnail_data[i].binary_data.Value = messagePart.Value;
                        i++;
                    }
                }
            }
            return response;
        }

        public create_confirmationbox_document_enumerationResponse create_confirmationbox_document_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] create_confirmationbox_document_enumerationRequest create_confirmationbox_document_enumerationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "create_confirmationbox_document_enumeration", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "range", create_confirmationbox_document_enumerationRequest.range);
            return (create_confirmationbox_document_enumerationResponse)Invoke(soapRequest, typeof(create_confirmationbox_document_enumerationResponse));
        }

        public get_confirmationbox_document_informationResponse get_confirmationbox_document_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] get_confirmationbox_document_informationRequest get_confirmationbox_document_informationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "get_confirmationbox_document_information", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "enumeration", get_confirmationbox_document_informationRequest.enumeration);
            return (get_confirmationbox_document_informationResponse)Invoke(soapRequest, typeof(get_confirmationbox_document_informationResponse));
        }

        public destroy_confirmationbox_document_enumerationResponse destroy_confirmationbox_document_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] destroy_confirmationbox_document_enumerationRequest destroy_confirmationbox_document_enumerationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "destroy_confirmationbox_document_enumeration", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "enumeration", destroy_confirmationbox_document_enumerationRequest.enumeration);
            return (destroy_confirmationbox_document_enumerationResponse)Invoke(soapRequest, typeof(destroy_confirmationbox_document_enumerationResponse));
        }

        public delete_confirmationbox_documentResponse delete_confirmationbox_document([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] delete_confirmationbox_documentRequest delete_confirmationbox_documentRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "delete_confirmationbox_document", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            int count = 0;
            foreach (string name in delete_confirmationbox_documentRequest.name)
            {
                soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "name", delete_confirmationbox_documentRequest.name[count]);
                count = count + 1;
            }
            return (delete_confirmationbox_documentResponse)Invoke(soapRequest, typeof(delete_confirmationbox_documentResponse));
        }

        public get_confirmationbox_document_previewResponse get_confirmationbox_document_preview([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] get_confirmationbox_document_previewRequest get_confirmationbox_document_previewRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest soapRequest = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "get_confirmationbox_document_preview", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", identity);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "document_name", get_confirmationbox_document_previewRequest.document_name);
            soapRequest.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/setting/box_information", "page_number", get_confirmationbox_document_previewRequest.page_number);
            get_confirmationbox_document_previewResponse response = (get_confirmationbox_document_previewResponse)Invoke(soapRequest, typeof(get_confirmationbox_document_previewResponse));

            // デコード
            if (response.preview_data != null && response.preview_data.binary_data != null)
            {
                int i = 0;
                foreach (var messagePart in this.MessageParts)
                {
                    if (!(messagePart.Key.Equals("soap-xml")))
                    {
                        response.preview_data.binary_data.Value = messagePart.Value;
                        i++;
                    }
                }
            }
            return response;
        }

        public delete_documentResponse delete_document([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] delete_documentRequest delete_documentRequest)
        {
            return boxInformationService.delete_document(delete_documentRequest);
        }

        public delete_all_documentResponse delete_all_document([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] delete_all_documentRequest delete_all_documentRequest)
        {
            return boxInformationService.delete_all_document(delete_all_documentRequest);
        }

        public update_document_informationResponse update_document_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] update_document_informationRequest update_document_informationRequest)
        {
            return boxInformationService.update_document_information(update_document_informationRequest);
        }

        public move_documentResponse move_document([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] move_documentRequest move_documentRequest)
        {
            return boxInformationService.move_document(move_documentRequest);
        }

        public duplicate_documentResponse duplicate_document([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/box_information")] duplicate_documentRequest duplicate_documentRequest)
        {
            return boxInformationService.duplicate_document(duplicate_documentRequest);
        }

        public create_user_information_enumerationResponse create_user_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")] create_user_information_enumerationRequest create_user_information_enumerationRequest)
        {
            return userListService.create_user_information_enumeration(create_user_information_enumerationRequest);
        }
 
        public get_user_information_listResponse get_user_information_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")] get_user_information_listRequest get_user_information_listRequest)
        {
            return userListService.get_user_information_list(get_user_information_listRequest);
        }
 
        public destroy_user_information_enumerationResponse destroy_user_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")] destroy_user_information_enumerationRequest destroy_user_information_enumerationRequest)
        {
            return userListService.destroy_user_information_enumeration(destroy_user_information_enumerationRequest);
        }

        public prepare_downloading_dataResponse prepare_downloading_data([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] prepare_downloading_dataRequest prepare_downloading_dataRequest)
        {
            return storedDataOperationService.prepare_downloading_data(prepare_downloading_dataRequest);
        }

        public start_downloading_dataResponse start_downloading_data([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] start_downloading_dataRequest start_downloading_dataRequest)
        {
            return storedDataOperationService.start_downloading_data(start_downloading_dataRequest);
        }

        public cancel_downloading_dataResponse cancel_downloading_data([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] cancel_downloading_dataRequest cancel_downloading_dataRequest)
        {
            return storedDataOperationService.cancel_downloading_data(cancel_downloading_dataRequest);
        }
 
        public get_export_fileResponse get_export_file([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        get_export_fileRequest get_export_fileRequest)
        {
            var v = deviceControlService.get_export_file(get_export_fileRequest);
            if (v != null && v.binary_data != null && v.binary_data.Length > 0 && v.binary_data[0] != null && v.binary_data[0].data != null)
            {
                int i = 0;
                foreach (var messagePart in ((DeviceControlService)deviceControlService).MessageParts)
                {
                    if (!(messagePart.Key.Equals("soap-xml")))
                    {
                        v.binary_data[i].data.Value = messagePart.Value;
                        i++;
                    }
                }
            }
            return v;
        }
 
        public send_export_fileResponse send_export_file([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
        send_export_fileRequest send_export_fileRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest("ns1", "send_export_file", "http://www.cydalio.com/ws/km-wsdl/information/device_control", identity);
            request.addParam("ns1", "http://www.cydalio.com/ws/km-wsdl/information/device_control", "category", send_export_fileRequest.category);
            request.addParamForImportRequest("ns1", "http://www.cydalio.com/ws/km-wsdl/information/device_control", "binary_data", send_export_fileRequest.binary_data);

            return (send_export_fileResponse)this.Invoke(request, typeof(send_export_fileResponse));
        }

        public RESULT_CODE_TYPE get_result_code(int errorCode)
        {
            RESULT_CODE_TYPE retValue;
            switch (errorCode)
            {
                case 0:
                    retValue = RESULT_CODE_TYPE.SUCCESS;
                    break;
                case 1:
                    retValue = RESULT_CODE_TYPE.INDIVIDUAL_ERROR;
                    break;
                case 2:
                    retValue = RESULT_CODE_TYPE.ACCESS_ERROR;
                    break;
                case 3:
                    retValue = RESULT_CODE_TYPE.INTERNAL_ERROR;
                    break;
                case 4:
                    retValue = RESULT_CODE_TYPE.INVALID_VALUE_ERROR;
                    break;
                case 5:
                    retValue = RESULT_CODE_TYPE.INVALID_PASSWORD_ERROR;
                    break;
                case 6:
                    retValue = RESULT_CODE_TYPE.BOX_NOT_FOUND_ERROR;
                    break;
                case 7:
                    retValue = RESULT_CODE_TYPE.DOCUMENT_NOT_FOUND_ERROR;
                    break;
                case 8:
                    retValue = RESULT_CODE_TYPE.REMAINING_DOCUMENT_ERROR;
                    break;
                case 9:
                    retValue = RESULT_CODE_TYPE.OVERLAPED_ID_ERROR;
                    break;
                case 10:
                    retValue = RESULT_CODE_TYPE.OVER_WRITE_ERROR;
                    break;
                case 11:
                    retValue = RESULT_CODE_TYPE.MAXIMUM_BOX_ERROR;
                    break;
                case 12:
                    retValue = RESULT_CODE_TYPE.PREPARING_NOW;
                    break;
                case 13:
                    retValue = RESULT_CODE_TYPE.ALL_GET_COMPLETE;
                    break;
                case 14:
                    retValue = RESULT_CODE_TYPE.OUT_OF_LOGIN_SESSION_ERROR;
                    break;
                case 15:
                    retValue = RESULT_CODE_TYPE.INVALID_PASSWORD_OR_USERID_ERROR;
                    break;
                case 16:
                    retValue = RESULT_CODE_TYPE.INVALID_USERID_ERROR;
                    break;
                case 17:
                    retValue = RESULT_CODE_TYPE.INVALID_AUTHENTICATION_TYPE_ERROR;
                    break;
                case 18:
                    retValue = RESULT_CODE_TYPE.INVALID_TOKEN_ERROR;
                    break;
                case 19:
                    retValue = RESULT_CODE_TYPE.OVERLAPPED_SUB_ADDRESS_ERROR;
                    break;
                case 20:
                    retValue = RESULT_CODE_TYPE.NOT_INSTALLED_ERROR;
                    break;
                case 21:
                    retValue = RESULT_CODE_TYPE.NOT_SUPPORTED_ERROR;
                    break;
                case 22:
                    retValue = RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR;
                    break;
                case 10000:
                    retValue = RESULT_CODE_TYPE.CONNECTION_ERROR;
                    break;
                default:
                    retValue = RESULT_CODE_TYPE.ACCESS_ERROR;
                    break;
            }
            return retValue;
        }
    }
}
