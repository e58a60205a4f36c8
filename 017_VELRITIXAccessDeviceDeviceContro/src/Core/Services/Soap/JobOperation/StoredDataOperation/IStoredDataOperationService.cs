/*
 * Declares the client-side contract for the stored data operation SOAP service. It holds
 * connection settings (user token, endpoint address and timeout) plus one method per operation,
 * each taking a generated request message and returning its matching response. The operations form
 * parallel groups of prepare, start, cancel and capability calls for downloading, printing and
 * sending stored data. Service information and digital signature password confirmation sit
 * alongside these groups.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// The StoredDataOperationService web service, as its users see it.
    /// </summary>
    public interface IStoredDataOperationService
    {
        /// <summary>
        /// Typed as USERTOKEN_ENTRY from the AuthenticationAuthorization namespace imported above.
        /// It is the only member that needs that import.
        /// </summary>
        USERTOKEN_ENTRY UserToken { get; set; }

        string Url { get; set; }

        int Timeout { get; set; }

        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);

        prepare_downloading_dataResponse prepare_downloading_data(prepare_downloading_dataRequest prepare_downloading_dataRequest);

        start_downloading_dataResponse start_downloading_data(start_downloading_dataRequest start_downloading_dataRequest);

        cancel_downloading_dataResponse cancel_downloading_data(cancel_downloading_dataRequest cancel_downloading_dataRequest);

        get_downloading_data_capabilityResponse get_downloading_data_capability(get_downloading_data_capabilityRequest get_downloading_data_capabilityRequest);

        prepare_printing_dataResponse prepare_printing_data(prepare_printing_dataRequest prepare_printing_dataRequest);

        start_printing_dataResponse start_printing_data(start_printing_dataRequest start_printing_dataRequest);

        cancel_printing_dataResponse cancel_printing_data(cancel_printing_dataRequest cancel_printing_dataRequest);

        get_printing_data_capabilityResponse get_printing_data_capability(get_printing_data_capabilityRequest get_printing_data_capabilityRequest);

        prepare_sending_dataResponse prepare_sending_data(prepare_sending_dataRequest prepare_sending_dataRequest);

        start_sending_dataResponse start_sending_data(start_sending_dataRequest start_sending_dataRequest);

        cancel_sending_dataResponse cancel_sending_data(cancel_sending_dataRequest cancel_sending_dataRequest);

        get_sending_data_capabilityResponse get_sending_data_capability(get_sending_data_capabilityRequest get_sending_data_capabilityRequest);

        /// <summary>
        /// Unlike every other method here, its parameter name ends in Msg, so callers passing it as
        /// a named argument must use that spelling.
        /// </summary>
        digital_sign_password_confirmationResponse digital_sign_password_confirmation(digital_sign_password_confirmationRequest digital_sign_password_confirmationRequestMsg);
    }
}
