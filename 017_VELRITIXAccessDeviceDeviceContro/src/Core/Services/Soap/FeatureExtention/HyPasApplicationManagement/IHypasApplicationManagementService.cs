/*
 * Declares the calls for managing applications installed on the device: installing and checking an
 * install, activating, deactivating and uninstalling, finding one by id, and reading the count,
 * the upper limit and the list. Like the other service clients, it keeps UserToken, Url and
 * Timeout as state shared by all operations instead of passing them with each call.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// The HypasApplicationManagementService web service, as its users see it.
    /// </summary>
    public interface IHypasApplicationManagementService
    {
        USERTOKEN_ENTRY UserToken { get; set; }

        string Url { get; set; }

        int Timeout { get; set; }

        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);

        /// <summary>
        /// Installing and checking the install status are separate operations, each with its own
        /// request and response.
        /// </summary>
        install_hypas_applicationResponse install_hypas_application(install_hypas_applicationRequest install_hypas_applicationRequest);

        check_hypas_application_install_statusResponse check_hypas_application_install_status(check_hypas_application_install_statusRequest check_hypas_application_install_statusRequest);

        get_hypas_application_countResponse get_hypas_application_count(get_hypas_application_countRequest get_hypas_application_countRequest);

        /// <summary>
        /// Listing uses three operations, create, get list and destroy, next to the single-call
        /// count and maximum queries.
        /// </summary>
        create_hypas_application_enumerationResponse create_hypas_application_enumeration(create_hypas_application_enumerationRequest create_hypas_application_enumerationRequest);

        get_hypas_application_listResponse get_hypas_application_list(get_hypas_application_listRequest get_hypas_application_listRequest);

        destroy_hypas_application_enumerationResponse destroy_hypas_application_enumeration(destroy_hypas_application_enumerationRequest destroy_hypas_application_enumerationRequest);

        activate_hypas_applicationResponse activate_hypas_application(activate_hypas_applicationRequest activate_hypas_applicationRequest);

        deactivate_hypas_applicationResponse deactivate_hypas_application(deactivate_hypas_applicationRequest deactivate_hypas_applicationRequest);

        uninstall_hypas_applicationResponse uninstall_hypas_application(uninstall_hypas_applicationRequest uninstall_hypas_applicationRequest);

        /// <summary>
        /// Looks up a single application, unlike the enumeration calls, which cover all of them.
        /// </summary>
        search_hypas_application_by_idResponse search_hypas_application_by_id(search_hypas_application_by_idRequest search_hypas_application_by_idRequest);

        get_hypas_application_maximum_numberResponse get_hypas_application_maximum_number(get_hypas_application_maximum_numberRequest get_hypas_application_maximum_numberRequest);
    }
}
