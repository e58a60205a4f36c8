/*
 * Declares the client-side contract for the log information web service: three settable properties
 * (a user token of the USERTOKEN_ENTRY type from the AuthenticationAuthorization namespace, a URL
 * and an integer timeout) plus one synchronous method per service operation. Each method takes its
 * own request object and returns its matching response object, so adding an operation means adding
 * both message types and a member here. The operations repeat one grouping per log kind: a count
 * query, a create enumeration call, a list fetch and a destroy enumeration call. The print, send
 * and store job log groups also offer a search by job number. The interface itself enforces no
 * call order between these members.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// The LogInformationService web service, as its users see it.
    /// </summary>
    public interface ILogInformationService
    {
        /// <summary>
        /// Both readable and writable, so a caller can replace the token between calls on the same
        /// instance.
        /// </summary>
        USERTOKEN_ENTRY UserToken { get; set; }

        /// <summary>
        /// Settable at any time; nothing in the interface checks the value.
        /// </summary>
        string Url { get; set; }

        /// <summary>
        /// A plain int with no unit or range stated here, so zero and negative values are accepted
        /// by the type.
        /// </summary>
        int Timeout { get; set; }

        /// <summary>
        /// Takes no log kind and belongs to none of the per-log groups below.
        /// </summary>
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);

        /// <summary>
        /// Also sits outside the per-log groups and applies to no single log kind.
        /// </summary>
        get_log_maximum_numberResponse get_log_maximum_number(get_log_maximum_numberRequest get_log_maximum_numberRequest);

        /// <summary>
        /// The print job log group starts here; the send, store, ssfc, access, operation and
        /// security communication groups below follow the same layout.
        /// </summary>
        get_print_job_log_countResponse get_print_job_log_count(get_print_job_log_countRequest get_print_job_log_countRequest);

        /// <summary>
        /// Among the groups, only the print, send and store job logs have a search by job number.
        /// </summary>
        search_print_job_log_by_job_numberResponse search_print_job_log_by_job_number(search_print_job_log_by_job_numberRequest search_print_job_log_by_job_numberRequest);

        /// <summary>
        /// Create and destroy enumeration calls bracket the list fetch within each group; any
        /// required pairing lives with the implementation and the device, not in this interface.
        /// </summary>
        create_print_job_log_enumerationResponse create_print_job_log_enumeration(create_print_job_log_enumerationRequest create_print_job_log_enumerationRequest);

        get_print_job_log_listResponse get_print_job_log_list(get_print_job_log_listRequest get_print_job_log_listRequest);

        destroy_print_job_log_enumerationResponse destroy_print_job_log_enumeration(destroy_print_job_log_enumerationRequest destroy_print_job_log_enumerationRequest);

        get_send_job_log_countResponse get_send_job_log_count(get_send_job_log_countRequest get_send_job_log_countRequest);

        search_send_job_log_by_job_numberResponse search_send_job_log_by_job_number(search_send_job_log_by_job_numberRequest search_send_job_log_by_job_numberRequest);

        create_send_job_log_enumerationResponse create_send_job_log_enumeration(create_send_job_log_enumerationRequest create_send_job_log_enumerationRequest);

        get_send_job_log_listResponse get_send_job_log_list(get_send_job_log_listRequest get_send_job_log_listRequest);

        destroy_send_job_log_enumerationResponse destroy_send_job_log_enumeration(destroy_send_job_log_enumerationRequest destroy_send_job_log_enumerationRequest);

        get_store_job_log_countResponse get_store_job_log_count(get_store_job_log_countRequest get_store_job_log_countRequest);

        search_store_job_log_by_job_numberResponse search_store_job_log_by_job_number(search_store_job_log_by_job_numberRequest search_store_job_log_by_job_numberRequest);

        create_store_job_log_enumerationResponse create_store_job_log_enumeration(create_store_job_log_enumerationRequest create_store_job_log_enumerationRequest);

        get_store_job_log_listResponse get_store_job_log_list(get_store_job_log_listRequest get_store_job_log_listRequest);

        destroy_store_job_log_enumerationResponse destroy_store_job_log_enumeration(destroy_store_job_log_enumerationRequest destroy_store_job_log_enumerationRequest);

        /// <summary>
        /// Stands between the store job log group and the ssfc group and is not tied to a single
        /// log kind by its signature.
        /// </summary>
        search_job_log_by_reference_idResponse search_job_log_by_reference_id(search_job_log_by_reference_idRequest search_job_log_by_reference_idRequest);

        /// <summary>
        /// The ssfc and the three inspection log groups below have only the count, create, list and
        /// destroy calls, with no search.
        /// </summary>
        get_ssfc_log_countResponse get_ssfc_log_count(get_ssfc_log_countRequest get_ssfc_log_countRequest);

        create_ssfc_log_enumerationResponse create_ssfc_log_enumeration(create_ssfc_log_enumerationRequest create_ssfc_log_enumerationRequest);

        get_ssfc_log_listResponse get_ssfc_log_list(get_ssfc_log_listRequest get_ssfc_log_listRequest);

        destroy_ssfc_log_enumerationResponse destroy_ssfc_log_enumeration(destroy_ssfc_log_enumerationRequest destroy_ssfc_log_enumerationRequest);

        get_access_inspection_log_countResponse get_access_inspection_log_count(get_access_inspection_log_countRequest get_access_inspection_log_countRequest);

        create_access_inspection_log_enumerationResponse create_access_inspection_log_enumeration(create_access_inspection_log_enumerationRequest create_access_inspection_log_enumerationRequest);

        get_access_inspection_log_listResponse get_access_inspection_log_list(get_access_inspection_log_listRequest get_access_inspection_log_listRequest);

        destroy_access_inspection_log_enumerationResponse destroy_access_inspection_log_enumeration(destroy_access_inspection_log_enumerationRequest destroy_access_inspection_log_enumerationRequest);

        get_operation_inspection_log_countResponse get_operation_inspection_log_count(get_operation_inspection_log_countRequest get_operation_inspection_log_countRequest);

        create_operation_inspection_log_enumerationResponse create_operation_inspection_log_enumeration(create_operation_inspection_log_enumerationRequest create_operation_inspection_log_enumerationRequest);

        get_operation_inspection_log_listResponse get_operation_inspection_log_list(get_operation_inspection_log_listRequest get_operation_inspection_log_listRequest);

        destroy_operation_inspection_log_enumerationResponse destroy_operation_inspection_log_enumeration(destroy_operation_inspection_log_enumerationRequest destroy_operation_inspection_log_enumerationRequest);

        /// <summary>
        /// The last group has the same four calls as the others, so code written for one group's
        /// call sequence carries over to this one.
        /// </summary>
        get_security_communication_inspection_log_countResponse get_security_communication_inspection_log_count(get_security_communication_inspection_log_countRequest get_security_communication_inspection_log_countRequest);

        create_security_communication_inspection_log_enumerationResponse create_security_communication_inspection_log_enumeration(create_security_communication_inspection_log_enumerationRequest create_security_communication_inspection_log_enumerationRequest);

        get_security_communication_inspection_log_listResponse get_security_communication_inspection_log_list(get_security_communication_inspection_log_listRequest get_security_communication_inspection_log_listRequest);

        destroy_security_communication_inspection_log_enumerationResponse destroy_security_communication_inspection_log_enumeration(destroy_security_communication_inspection_log_enumerationRequest destroy_security_communication_inspection_log_enumerationRequest);
    }
}
