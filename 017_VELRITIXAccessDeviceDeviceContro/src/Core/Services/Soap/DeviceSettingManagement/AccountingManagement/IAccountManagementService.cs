/*
 * Describes the client for the account management web service. A caller sets UserToken, Url and
 * Timeout, then calls operations that each take one request and return a response carrying a
 * RESULT_CODE_TYPE result. Account listing is tied together by an int:
 * create_account_information_enumeration returns it, and destroy_account_information_enumeration
 * takes it back.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// The AccountManagementService web service, as its users see it.
    /// </summary>
    public interface IAccountManagementService
    {
        /// <summary>
        /// The token type comes from the AuthenticationAuthorization namespace imported above.
        /// </summary>
        USERTOKEN_ENTRY UserToken { get; set; }

        string Url { get; set; }

        int Timeout { get; set; }

        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);

        set_account_configurationResponse set_account_configuration(set_account_configurationRequest set_account_configurationRequest);

        get_account_configurationResponse get_account_configuration(get_account_configurationRequest get_account_configurationRequest);

        /// <summary>
        /// Takes the entries as a bare array instead of a wrapper request, as update does, and
        /// delete takes only strings.
        /// </summary>
        add_account_informationResponse add_account_information(ACCOUNT_INFORMATION_ENTRY[] add_account_informationRequest);

        update_account_informationResponse update_account_information(ACCOUNT_INFORMATION_ENTRY[] update_account_informationRequest);

        delete_account_informationResponse delete_account_information(string[] delete_account_informationRequest);

        search_account_information_by_codeResponse search_account_information_by_code(search_account_information_by_codeRequest search_account_information_by_codeRequest);

        search_account_information_by_nameResponse search_account_information_by_name(search_account_information_by_nameRequest search_account_information_by_nameRequest);

        get_account_information_countResponse get_account_information_count(get_account_information_countRequest get_account_information_countRequest);

        /// <summary>
        /// The request's number goes in, and the response's enumeration value is what destroy later
        /// needs.
        /// </summary>
        create_account_information_enumerationResponse create_account_information_enumeration(create_account_information_enumerationRequest create_account_information_enumerationRequest);

        get_account_information_listResponse get_account_information_list(get_account_information_listRequest get_account_information_listRequest);

        destroy_account_information_enumerationResponse destroy_account_information_enumeration(destroy_account_information_enumerationRequest destroy_account_information_enumerationRequest);

        get_counterResponse get_counter(get_counterRequest get_counterRequest);

        /// <summary>
        /// Targets the single code in the request, whereas clear_all_counter sends an empty
        /// request.
        /// </summary>
        clear_counterResponse clear_counter(clear_counterRequest clear_counterRequest);

        clear_all_counterResponse clear_all_counter(clear_all_counterRequest clear_all_counterRequest);

        /// <summary>
        /// The request has no fields, so this call cannot be narrowed to chosen accounts.
        /// </summary>
        delete_all_account_informationResponse delete_all_account_information(delete_all_account_informationRequest delete_all_account_informationRequest);
    }
}
