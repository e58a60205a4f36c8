/*
 * Declares the device control SOAP operations a caller can run on a device. They cover restarting
 * the device or its network, factory reset, shutdown, and option kit information and activation.
 * They also cover cloud print registration and its status check, security settings, and export
 * files. The rest handle media profile, size profile and cloud access account records. Most
 * operations take one generated request type and return its matching response type. UserToken,
 * Timeout and Url are instance properties rather than request fields, and the interface shares
 * them with the authentication service.
 */
using System.ServiceModel;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    /// <summary>
    /// Several operations break the request-type pattern. import_ and add_ for media and size
    /// profiles take MEDIA_PROFILE_ENTRY or SIZE_PROFILE_ENTRY arrays directly. add_ and
    /// update_cloud_access_account_information take CLOUD_ACCESS_ACCOUNT_ENTRY arrays, and
    /// delete_cloud_access_account_information takes a plain int array. Media profiles, size
    /// profiles and cloud access accounts each have a create_..._enumeration operation, a getter
    /// and a destroy_..._enumeration operation. Cloud access accounts also offer search by id or by
    /// name, a count and delete_all_cloud_access_account_information. Media and size profiles add
    /// an export_ operation beside import_.
    /// </summary>
    public interface IDeviceControlService
    {
        /// <summary>
        /// The type is USERTOKEN_ENTRY from the AuthenticationAuthorization namespace, the same
        /// type IAuthenticationAuthorizationService.UserToken has. A token read from that service's
        /// property can therefore be assigned here without conversion.
        /// </summary>
        USERTOKEN_ENTRY UserToken
        {
            get;
            set;
        }

        /// <summary>
        /// An int with no unit stated in this interface. Its setter is public, so a caller may
        /// change it on an existing instance between operations.
        /// </summary>
        int Timeout
        {
            get;
            set;
        }

        /// <summary>
        /// The service address as a plain string. Like UserToken and Timeout it is writable, so it
        /// can be replaced after the instance is created.
        /// </summary>
        string Url
        {
            get;
            set;
        }

        /// <remarks/>
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);

        /// <remarks/>
        restart_deviceResponse restart_device(restart_deviceRequest restart_deviceRequest);

        /// <remarks/>
        restart_networkResponse restart_network(restart_networkRequest restart_networkRequest);

        /// <remarks/>
        reset_factory_defaultResponse reset_factory_default(reset_factory_defaultRequest reset_factory_defaultRequest);

        /// <remarks/>
        get_option_kit_informationResponse get_option_kit_information(get_option_kit_informationRequest get_option_kit_informationRequest);

        /// <remarks/>
        activate_option_kitResponse activate_option_kit(activate_option_kitRequest activate_option_kitRequest);

        /// <remarks/>
        register_to_google_cloud_printResponse register_to_google_cloud_print(register_to_google_cloud_printRequest register_to_google_cloud_printRequest);

        /// <remarks/>
        unregister_from_google_cloud_printResponse unregister_from_google_cloud_print(unregister_from_google_cloud_printRequest unregister_from_google_cloud_printRequest);

        /// <remarks/>
        check_google_cloud_print_registration_statusResponse check_google_cloud_print_registration_status(check_google_cloud_print_registration_statusRequest check_google_cloud_print_registration_statusRequest);

        /// <remarks/>
        shutdown_deviceResponse shutdown_device(shutdown_deviceRequest shutdown_deviceRequest);

        /// <remarks/>
        get_security_setting_informationResponse get_security_setting_information(get_security_setting_informationRequest get_security_setting_informationRequest);

        /// <remarks/>
        set_security_setting_informationResponse set_security_setting_information(set_security_setting_informationRequest set_security_setting_informationRequest);

        /// <remarks/>
        get_export_fileResponse get_export_file(get_export_fileRequest get_export_fileRequest);

        /// <remarks/>
        send_export_fileResponse send_export_file(send_export_fileRequest send_export_fileRequest);

        /// <remarks/>
        import_media_profile_informationResponse import_media_profile_information(MEDIA_PROFILE_ENTRY[] import_media_profile_informationRequest);

        /// <remarks/>
        export_media_profile_informationResponse export_media_profile_information(export_media_profile_informationRequest export_media_profile_informationRequest);

        /// <remarks/>
        create_media_profile_enumerationResponse create_media_profile_enumeration(create_media_profile_enumerationRequest create_media_profile_enumerationRequest);

        /// <remarks/>
        get_media_profile_informationResponse get_media_profile_information(get_media_profile_informationRequest get_media_profile_informationRequest);

        /// <remarks/>
        destroy_media_profile_enumerationResponse destroy_media_profile_enumeration(destroy_media_profile_enumerationRequest destroy_media_profile_enumerationRequest);

        /// <remarks/>
        add_media_profile_informationResponse add_media_profile_information(MEDIA_PROFILE_ENTRY[] add_media_profile_informationRequest);

        /// <remarks/>
        import_size_profile_informationResponse import_size_profile_information(SIZE_PROFILE_ENTRY[] import_size_profile_informationRequest);

        /// <remarks/>
        export_size_profile_informationResponse export_size_profile_information(export_size_profile_informationRequest export_size_profile_informationRequest);

        /// <remarks/>
        create_size_profile_enumerationResponse create_size_profile_enumeration(create_size_profile_enumerationRequest create_size_profile_enumerationRequest);

        /// <remarks/>
        get_size_profile_informationResponse get_size_profile_information(get_size_profile_informationRequest get_size_profile_informationRequest);

        /// <remarks/>
        destroy_size_profile_enumerationResponse destroy_size_profile_enumeration(destroy_size_profile_enumerationRequest destroy_size_profile_enumerationRequest);

        /// <remarks/>
        add_size_profile_informationResponse add_size_profile_information(SIZE_PROFILE_ENTRY[] add_size_profile_informationRequest);

        /// <remarks/>
        add_cloud_access_account_informationResponse add_cloud_access_account_information(CLOUD_ACCESS_ACCOUNT_ENTRY[] add_cloud_access_account_informationRequest);

        /// <remarks/>
        update_cloud_access_account_informationResponse update_cloud_access_account_information(CLOUD_ACCESS_ACCOUNT_ENTRY[] update_cloud_access_account_informationRequest);

        /// <remarks/>
        delete_cloud_access_account_informationResponse delete_cloud_access_account_information(int[] delete_cloud_access_account_information);

        /// <remarks/>
        search_cloud_access_account_information_by_idResponse search_cloud_access_account_information_by_id(search_cloud_access_account_information_by_idRequest search_cloud_access_account_information_by_id);

        /// <remarks/>
        search_cloud_access_account_information_by_nameResponse search_cloud_access_account_information_by_name(search_cloud_access_account_information_by_nameRequest search_cloud_access_account_information_by_name);

        /// <remarks/>
        get_cloud_access_account_information_countResponse get_cloud_access_account_information_count(get_cloud_access_account_information_countRequest get_cloud_access_account_information_count);

        /// <remarks/>
        create_cloud_access_account_information_enumerationResponse create_cloud_access_account_information_enumeration(create_cloud_access_account_information_enumerationRequest create_cloud_access_account_information_enumeration);

        /// <remarks/>
        get_cloud_access_account_information_listResponse get_cloud_access_account_information_list(get_cloud_access_account_information_listRequest get_cloud_access_account_information_list);

        /// <remarks/>
        destroy_cloud_access_account_information_enumerationResponse destroy_cloud_access_account_information_enumeration(destroy_cloud_access_account_information_enumerationRequest destroy_cloud_access_account_information_enumeration);

        /// <remarks/>
        delete_all_cloud_access_account_informationResponse delete_all_cloud_access_account_information(delete_all_cloud_access_account_informationRequest delete_all_cloud_access_account_information);
    }
}
