using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class StoredDataOperationService : SoapClientService, IStoredDataOperationService
    {
        public const string @namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation";
        private const string NamespacePrefix = "ns1";

        private USERTOKEN_ENTRY userToken;

        public USERTOKEN_ENTRY UserToken
        {
            get { return userToken; }
            set { userToken = value; }
        }

        public StoredDataOperationService()
            : base("http://127.0.0.1:9090/ws/km-wsdl/job/stored_data_operation")
        {
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] get_service_informationRequest get_service_informationRequest)
        {
            SoapRequest context = new SoapRequest("ns1", "get_service_information", @namespace, UserToken.token);
            return (get_service_informationResponse)Invoke(context, typeof(get_service_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("prepare_downloading_dataResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public prepare_downloading_dataResponse prepare_downloading_data([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] prepare_downloading_dataRequest prepare_downloading_dataRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "prepare_downloading_data", @namespace, UserToken.token);
            if (prepare_downloading_dataRequest.bates_stamp != null)
            {
                request.addParam("ns1", @namespace, "bates_stamp", prepare_downloading_dataRequest.bates_stamp);
            }
            request.addParam("ns1", @namespace, "color_selection", prepare_downloading_dataRequest.color_selection);
            if (prepare_downloading_dataRequest.encrypt_pdf != null)
            {
                request.addParam("ns1", @namespace, "encrypt_pdf", prepare_downloading_dataRequest.encrypt_pdf);
            }
            request.addParam("ns1", @namespace, "file_name", prepare_downloading_dataRequest.file_name);
            request.addParam("ns1", @namespace, "file_separation", prepare_downloading_dataRequest.file_separation);
            if (prepare_downloading_dataRequest.high_compression_pdf_qualitySpecified)
            {
                request.addParam("ns1", @namespace, "high_compression_pdf_quality", prepare_downloading_dataRequest.high_compression_pdf_quality);
            }
            request.addParam("ns1", @namespace, "identification_information", prepare_downloading_dataRequest.identification_information);
            if (prepare_downloading_dataRequest.image_compress_levelSpecified)
            {
                request.addParam("ns1", @namespace, "image_compress_level", prepare_downloading_dataRequest.image_compress_level);
            }
            if (prepare_downloading_dataRequest.pdf_typeSpecified)
            {
                request.addParam("ns1", @namespace, "pdf_type", prepare_downloading_dataRequest.pdf_type);
            }
            request.addParam("ns1", @namespace, "type", prepare_downloading_dataRequest.type);
            return (prepare_downloading_dataResponse)Invoke(request, typeof(prepare_downloading_dataResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("start_downloading_dataResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public start_downloading_dataResponse start_downloading_data([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] start_downloading_dataRequest start_downloading_dataRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "start_downloading_data", @namespace, UserToken.token);
            request.addParam("ns1", @namespace, "operation_id", start_downloading_dataRequest.operation_id);
            start_downloading_dataResponse result = (start_downloading_dataResponse)Invoke(request, typeof(start_downloading_dataResponse));
            if (result.data != null && result.data.binary_data != null)
            {
                foreach (KeyValuePair<string, byte[]> entry in MessageParts)
                {
                    if (!entry.Key.Equals("soap-xml"))
                    {
                        result.data.binary_data.Value = entry.Value;
                    }
                }
            }
            return result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("cancel_downloading_dataResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public cancel_downloading_dataResponse cancel_downloading_data([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] cancel_downloading_dataRequest cancel_downloading_dataRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "cancel_downloading_data", @namespace, UserToken.token);
            request.addParam("ns1", @namespace, "operation_id", cancel_downloading_dataRequest.operation_id);
            return (cancel_downloading_dataResponse)Invoke(request, typeof(cancel_downloading_dataResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_downloading_data_capabilityResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public get_downloading_data_capabilityResponse get_downloading_data_capability([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] get_downloading_data_capabilityRequest get_downloading_data_capabilityRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_downloading_data_capability", @namespace, UserToken.token);
            return (get_downloading_data_capabilityResponse)Invoke(request, typeof(get_downloading_data_capabilityResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("prepare_printing_dataResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public prepare_printing_dataResponse prepare_printing_data([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] prepare_printing_dataRequest prepare_printing_dataRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "prepare_printing_data", @namespace, UserToken.token);
            request.addParam("ns1", @namespace, "box_print_setting", prepare_printing_dataRequest.box_print_setting);
            request.addParam("ns1", @namespace, "file_name", prepare_printing_dataRequest.file_name);
            request.addParam("ns1", @namespace, "identification_information", prepare_printing_dataRequest.identification_information);
            return (prepare_printing_dataResponse)Invoke(request, typeof(prepare_printing_dataResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("start_printing_dataResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public start_printing_dataResponse start_printing_data([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] start_printing_dataRequest start_printing_dataRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "start_printing_data", @namespace, UserToken.token);
            request.addParam("ns1", @namespace, "operation_id", start_printing_dataRequest.operation_id);
            return (start_printing_dataResponse)Invoke(request, typeof(start_printing_dataResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("cancel_printing_dataResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public cancel_printing_dataResponse cancel_printing_data([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] cancel_printing_dataRequest cancel_printing_dataRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "cancel_printing_data", @namespace, UserToken.token);
            request.addParam("ns1", @namespace, "operation_id", cancel_printing_dataRequest.operation_id);
            return (cancel_printing_dataResponse)Invoke(request, typeof(cancel_printing_dataResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_printing_data_capabilityResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public get_printing_data_capabilityResponse get_printing_data_capability([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] get_printing_data_capabilityRequest get_printing_data_capabilityRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_printing_data_capability", @namespace, UserToken.token);
            return (get_printing_data_capabilityResponse)Invoke(request, typeof(get_printing_data_capabilityResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("prepare_sending_dataResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public prepare_sending_dataResponse prepare_sending_data([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] prepare_sending_dataRequest prepare_sending_dataRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "prepare_sending_data", @namespace, UserToken.token);
            request.addParam("ns1", @namespace, "box_send_setting", prepare_sending_dataRequest.box_send_setting);
            request.addParam("ns1", @namespace, "file_name", prepare_sending_dataRequest.file_name);
            request.addParam("ns1", @namespace, "identification_information", prepare_sending_dataRequest.identification_information);
            return (prepare_sending_dataResponse)Invoke(request, typeof(prepare_sending_dataResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("start_sending_dataResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public start_sending_dataResponse start_sending_data([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] start_sending_dataRequest start_sending_dataRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "start_sending_data", @namespace, UserToken.token);
            request.addParam("ns1", @namespace, "operation_id", start_sending_dataRequest.operation_id);
            return (start_sending_dataResponse)Invoke(request, typeof(start_sending_dataResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("cancel_sending_dataResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public cancel_sending_dataResponse cancel_sending_data([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] cancel_sending_dataRequest cancel_sending_dataRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "cancel_sending_data", @namespace, UserToken.token);
            request.addParam("ns1", @namespace, "operation_id", cancel_sending_dataRequest.operation_id);
            return (cancel_sending_dataResponse)Invoke(request, typeof(cancel_sending_dataResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_sending_data_capabilityResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public get_sending_data_capabilityResponse get_sending_data_capability([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")] get_sending_data_capabilityRequest get_sending_data_capabilityRequest)
        {
            SoapRequest request = new SoapRequest("ns1", "get_sending_data_capability", @namespace, UserToken.token);
            return (get_sending_data_capabilityResponse)Invoke(request, typeof(get_sending_data_capabilityResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("digital_sign_password_confirmationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
        public digital_sign_password_confirmationResponse digital_sign_password_confirmation([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation/")] digital_sign_password_confirmationRequest digital_sign_password_confirmationRequestMsg)
        {
            SoapRequest request = new SoapRequest("ns1", "digital_sign_password_confirmation", @namespace, UserToken.token);
            request.addParam("ns1", @namespace, "password", digital_sign_password_confirmationRequestMsg.password);
            return (digital_sign_password_confirmationResponse)Invoke(request, typeof(digital_sign_password_confirmationResponse));
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
	[System.Xml.Serialization.XmlRootAttribute("get_service_informationRequest", Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation", IsNullable = false)]
	public class get_service_informationRequest
	{
	}

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class SENDING_REPORT_TYPE_CAPABILITY_ENTRY
    {
        private SENDING_REPORT_TYPE[] sendingReportField;

        private READ_WRITE_TYPE readWriteField;

        [System.Xml.Serialization.XmlElementAttribute("sending_report")]
        public SENDING_REPORT_TYPE[] sending_report
        {
            get
            {
                return this.sendingReportField;
            }
            set
            {
                this.sendingReportField = value;
            }
        }

        public READ_WRITE_TYPE read_write
        {
            get
            {
                return this.readWriteField;
            }
            set
            {
                this.readWriteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class USE_FILE_SETTING_FOR_SENDING_CAPABILITY_ENTRY
    {
        private ON_OFF_TYPE_CAPABILITY_ENTRY exposureLevelField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY originalImageField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY colorModeField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY sharpnessSettingField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY backgroundExposureSettingField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY preventBleedThroughField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY sendScanResolutionField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY contrastField;

        public ON_OFF_TYPE_CAPABILITY_ENTRY exposure_level
        {
            get
            {
                return this.exposureLevelField;
            }
            set
            {
                this.exposureLevelField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY original_image
        {
            get
            {
                return this.originalImageField;
            }
            set
            {
                this.originalImageField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY color_mode
        {
            get
            {
                return this.colorModeField;
            }
            set
            {
                this.colorModeField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY sharpness_setting
        {
            get
            {
                return this.sharpnessSettingField;
            }
            set
            {
                this.sharpnessSettingField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY background_exposure_setting
        {
            get
            {
                return this.backgroundExposureSettingField;
            }
            set
            {
                this.backgroundExposureSettingField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY prevent_bleed_through
        {
            get
            {
                return this.preventBleedThroughField;
            }
            set
            {
                this.preventBleedThroughField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY send_scan_resolution
        {
            get
            {
                return this.sendScanResolutionField;
            }
            set
            {
                this.sendScanResolutionField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY contrast
        {
            get
            {
                return this.contrastField;
            }
            set
            {
                this.contrastField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class ON_OFF_TYPE_CAPABILITY_ENTRY
    {
        private ON_OFF_TYPE[] onOffField;

        private READ_WRITE_TYPE readWriteField;

        [System.Xml.Serialization.XmlElementAttribute("on_off")]
        public ON_OFF_TYPE[] on_off
        {
            get
            {
                return this.onOffField;
            }
            set
            {
                this.onOffField = value;
            }
        }

        public READ_WRITE_TYPE read_write
        {
            get
            {
                return this.readWriteField;
            }
            set
            {
                this.readWriteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class JOB_CHILD_ELEMENT_FAX_CAPABILITY_ENTRY
    {
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY faxNumberField;

        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY connectionBeginningSpeedField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY ecmField;

        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY fcodeSubAddressField;

        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY fcodePasswordField;

        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY codeKeyIdField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY codeSendSettingField;

        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY codeBoxNumberField;

        private ON_OFF_TYPE_CAPABILITY_ENTRY codeBoxSettingField;

        private int maxOccurrenceField;

        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY fax_number
        {
            get
            {
                return this.faxNumberField;
            }
            set
            {
                this.faxNumberField = value;
            }
        }

        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY connection_beginning_speed
        {
            get
            {
                return this.connectionBeginningSpeedField;
            }
            set
            {
                this.connectionBeginningSpeedField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY ecm
        {
            get
            {
                return this.ecmField;
            }
            set
            {
                this.ecmField = value;
            }
        }

        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY fcode_sub_address
        {
            get
            {
                return this.fcodeSubAddressField;
            }
            set
            {
                this.fcodeSubAddressField = value;
            }
        }

        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY fcode_password
        {
            get
            {
                return this.fcodePasswordField;
            }
            set
            {
                this.fcodePasswordField = value;
            }
        }

        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY code_key_id
        {
            get
            {
                return this.codeKeyIdField;
            }
            set
            {
                this.codeKeyIdField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY code_send_setting
        {
            get
            {
                return this.codeSendSettingField;
            }
            set
            {
                this.codeSendSettingField = value;
            }
        }

        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY code_box_number
        {
            get
            {
                return this.codeBoxNumberField;
            }
            set
            {
                this.codeBoxNumberField = value;
            }
        }

        public ON_OFF_TYPE_CAPABILITY_ENTRY code_box_setting
        {
            get
            {
                return this.codeBoxSettingField;
            }
            set
            {
                this.codeBoxSettingField = value;
            }
        }

        public int max_occurrence
        {
            get
            {
                return this.maxOccurrenceField;
            }
            set
            {
                this.maxOccurrenceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class VARIABLE_TYPE_STRING_CAPABILITY_ENTRY
    {
        private int minLengthField;
        private int maxLengthField;
        private CHARACTER_INPUT_TYPE characterInputTypeField;
        private READ_WRITE_TYPE readWriteField;

        public int min_length
        {
            get
            {
                return this.minLengthField;
            }
            set
            {
                this.minLengthField = value;
            }
        }

        public int max_length
        {
            get
            {
                return this.maxLengthField;
            }
            set
            {
                this.maxLengthField = value;
            }
        }

        public CHARACTER_INPUT_TYPE character_input_type
        {
            get
            {
                return this.characterInputTypeField;
            }
            set
            {
                this.characterInputTypeField = value;
            }
        }

        public READ_WRITE_TYPE read_write
        {
            get
            {
                return this.readWriteField;
            }
            set
            {
                this.readWriteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY
    {
        private int minValueField;
        private int maxValueField;
        private int stepField;
        private READ_WRITE_TYPE readWriteField;

        public int min_value
        {
            get
            {
                return this.minValueField;
            }
            set
            {
                this.minValueField = value;
            }
        }

        public int max_value
        {
            get
            {
                return this.maxValueField;
            }
            set
            {
                this.maxValueField = value;
            }
        }

        public int step
        {
            get
            {
                return this.stepField;
            }
            set
            {
                this.stepField = value;
            }
        }

        public READ_WRITE_TYPE read_write
        {
            get
            {
                return this.readWriteField;
            }
            set
            {
                this.readWriteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class SENDING_MODE_TYPE_CAPABILITY_ENTRY
    {
        private SENDING_MODE_TYPE[] sendingModeField;

        private READ_WRITE_TYPE readWriteField;

        [System.Xml.Serialization.XmlElementAttribute("sending_mode")]
        public SENDING_MODE_TYPE[] sending_mode
        {
            get
            {
                return this.sendingModeField;
            }
            set
            {
                this.sendingModeField = value;
            }
        }

        public READ_WRITE_TYPE read_write
        {
            get
            {
                return this.readWriteField;
            }
            set
            {
                this.readWriteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class IFAX_SENDING_SIZE_TYPE_CAPABILITY_ENTRY
    {
        private IFAX_SENDING_SIZE_TYPE[] ifaxSendingSizeField;

        private READ_WRITE_TYPE readWriteField;

        [System.Xml.Serialization.XmlElementAttribute("ifax_sending_size")]
        public IFAX_SENDING_SIZE_TYPE[] ifax_sending_size
        {
            get
            {
                return this.ifaxSendingSizeField;
            }
            set
            {
                this.ifaxSendingSizeField = value;
            }
        }

        public READ_WRITE_TYPE read_write
        {
            get
            {
                return this.readWriteField;
            }
            set
            {
                this.readWriteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class IFAX_IMAGE_FILE_FORMAT_TYPE_CAPABILITY_ENTRY
    {
        private IFAX_IMAGE_FILE_FORMAT_TYPE[] ifaxImageFileFormatField;

        private READ_WRITE_TYPE readWriteField;

        [System.Xml.Serialization.XmlElementAttribute("ifax_image_file_format")]
        public IFAX_IMAGE_FILE_FORMAT_TYPE[] ifax_image_file_format
        {
            get
            {
                return this.ifaxImageFileFormatField;
            }
            set
            {
                this.ifaxImageFileFormatField = value;
            }
        }

        public READ_WRITE_TYPE read_write
        {
            get
            {
                return this.readWriteField;
            }
            set
            {
                this.readWriteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class IFAX_MODE_TYPE_CAPABILITY_ENTRY
    {
        private IFAX_MODE_TYPE[] ifaxModeField;

        private READ_WRITE_TYPE readWriteField;

        [System.Xml.Serialization.XmlElementAttribute("ifax_mode")]
        public IFAX_MODE_TYPE[] ifax_mode
        {
            get
            {
                return this.ifaxModeField;
            }
            set
            {
                this.ifaxModeField = value;
            }
        }

        public READ_WRITE_TYPE read_write
        {
            get
            {
                return this.readWriteField;
            }
            set
            {
                this.readWriteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class JOB_CHILD_ELEMENT_IFAX_CAPABILITY_ENTRY
    {
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY addressField;

        private IFAX_MODE_TYPE_CAPABILITY_ENTRY modeField;

        private IMAGE_RESOLUTION_TYPE_CAPABILITY_ENTRY sendResolutionField;

        private IFAX_IMAGE_FILE_FORMAT_TYPE_CAPABILITY_ENTRY fileFormatField;

        private IFAX_SENDING_SIZE_TYPE_CAPABILITY_ENTRY fileSizeField;

        private SENDING_MODE_TYPE_CAPABILITY_ENTRY sendingModeField;

        private int maxOccurrenceField;

        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        public IFAX_MODE_TYPE_CAPABILITY_ENTRY mode
        {
            get
            {
                return this.modeField;
            }
            set
            {
                this.modeField = value;
            }
        }

        public IMAGE_RESOLUTION_TYPE_CAPABILITY_ENTRY send_resolution
        {
            get
            {
                return this.sendResolutionField;
            }
            set
            {
                this.sendResolutionField = value;
            }
        }

        public IFAX_IMAGE_FILE_FORMAT_TYPE_CAPABILITY_ENTRY file_format
        {
            get
            {
                return this.fileFormatField;
            }
            set
            {
                this.fileFormatField = value;
            }
        }

        public IFAX_SENDING_SIZE_TYPE_CAPABILITY_ENTRY file_size
        {
            get
            {
                return this.fileSizeField;
            }
            set
            {
                this.fileSizeField = value;
            }
        }

        public SENDING_MODE_TYPE_CAPABILITY_ENTRY sending_mode
        {
            get
            {
                return this.sendingModeField;
            }
            set
            {
                this.sendingModeField = value;
            }
        }

        public int max_occurrence
        {
            get
            {
                return this.maxOccurrenceField;
            }
            set
            {
                this.maxOccurrenceField = value;
            }
        }
    }
}
