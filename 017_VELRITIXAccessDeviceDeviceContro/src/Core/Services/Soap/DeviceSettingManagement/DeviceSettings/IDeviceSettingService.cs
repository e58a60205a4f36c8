/*
 * Describes the device-setting SOAP client as its callers use it: three settable connection
 * properties, then request/response operations. The network, print, system and job settings each
 * have a get, a set and a capability call, and every call takes one typed request object and
 * returns its matching response type.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// The DeviceSettingService web service, as its users see it.
    /// </summary>
    public interface IDeviceSettingService
    {
        /// <summary>
        /// Token of type USERTOKEN_ENTRY from the authentication namespace; like Url and Timeout it
        /// is a settable property, not an argument of any operation.
        /// </summary>
        USERTOKEN_ENTRY UserToken { get; set; }

        /// <summary>
        /// Endpoint address shared by every operation below.
        /// </summary>
        string Url { get; set; }

        int Timeout { get; set; }

        /// <summary>
        /// Service information call, apart from the four get/set/capability groups that follow.
        /// </summary>
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);

        get_network_settingResponse get_network_setting(get_network_settingRequest get_network_settingRequest);

        set_network_settingResponse set_network_setting(set_network_settingRequest set_network_settingRequest);

        get_network_setting_capabilityResponse get_network_setting_capability(get_network_setting_capabilityRequest get_network_setting_capabilityRequest);

        get_print_settingResponse get_print_setting(get_print_settingRequest get_print_settingRequest);

        set_print_settingResponse set_print_setting(set_print_settingRequest set_print_settingRequest);

        get_print_setting_capabilityResponse get_print_setting_capability(get_print_setting_capabilityRequest get_print_setting_capabilityRequest);

        get_system_settingResponse get_system_setting(get_system_settingRequest get_system_settingRequest);

        set_system_settingResponse set_system_setting(set_system_settingRequest set_system_settingRequest);

        get_system_setting_capabilityResponse get_system_setting_capability(get_system_setting_capabilityRequest get_system_setting_capabilityRequest);

        get_job_settingResponse get_job_setting(get_job_settingRequest get_job_settingRequest);

        set_job_settingResponse set_job_setting(set_job_settingRequest set_job_settingRequest);

        /// <summary>
        /// Last of the job group; capability calls take their own request types, not the get or set
        /// requests.
        /// </summary>
        get_job_setting_capabilityResponse get_job_setting_capability(get_job_setting_capabilityRequest get_job_setting_capabilityRequest);
    }
}
