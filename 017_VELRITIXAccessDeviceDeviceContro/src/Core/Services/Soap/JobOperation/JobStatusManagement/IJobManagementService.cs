/*
 * Declares the calls a client makes to the device's job management SOAP service. Callers set
 * UserToken, Url and Timeout before calling any operation. Each operation takes one request object
 * and returns one response object. Print, send, store and reservation jobs each get the same five
 * operations: a count, creating an enumeration, reading a list, destroying the enumeration, and a
 * search by job id. The remaining operations act on individual jobs or on sending addresses.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// The JobManagementService web service, as its users see it.
    /// </summary>
    public interface IJobManagementService
    {
        /// <summary>
        /// The token type comes from the AuthenticationAuthorization namespace imported above; it
        /// is the only member here that ties these calls to a signed-in user.
        /// </summary>
        USERTOKEN_ENTRY UserToken { get; set; }

        /// <summary>
        /// Together with UserToken and Timeout, this property is state held by the implementing
        /// object, so every call on one instance shares the same endpoint and settings.
        /// </summary>
        string Url { get; set; }

        /// <summary>
        /// The interface does not fix a unit or a range for this value; read the implementing class
        /// before changing it.
        /// </summary>
        int Timeout { get; set; }

        /// <summary>
        /// The request and response types here are not the HyPasApplicationManagement classes of
        /// the same name, because this file does not import that namespace.
        /// </summary>
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);

        get_print_job_status_countResponse get_print_job_status_count(get_print_job_status_countRequest get_print_job_status_countRequest);

        /// <summary>
        /// The request carries an int number, and the response carries a RESULT_CODE_TYPE result
        /// and an int enumeration. RESULT_CODE_TYPE lists SUCCESS first, so a response whose result
        /// was never set reads as SUCCESS.
        /// </summary>
        create_print_job_status_enumerationResponse create_print_job_status_enumeration(create_print_job_status_enumerationRequest create_print_job_status_enumerationRequest);

        /// <summary>
        /// This is the list step of the print family. It sits between
        /// create_print_job_status_enumeration and destroy_print_job_status_enumeration, and each
        /// of the other job families has the same three steps.
        /// </summary>
        get_print_job_status_listResponse get_print_job_status_list(get_print_job_status_listRequest get_print_job_status_listRequest);

        destroy_print_job_status_enumerationResponse destroy_print_job_status_enumeration(destroy_print_job_status_enumerationRequest destroy_print_job_status_enumerationRequest);

        /// <summary>
        /// This looks up a single job directly, without the create, list and destroy steps that the
        /// enumeration calls use.
        /// </summary>
        search_print_job_status_information_by_job_idResponse search_print_job_status_information_by_job_id(search_print_job_status_information_by_job_idRequest search_print_job_status_information_by_job_idRequest);

        get_send_job_status_countResponse get_send_job_status_count(get_send_job_status_countRequest get_send_job_status_countRequest);

        create_send_job_status_enumerationResponse create_send_job_status_enumeration(create_send_job_status_enumerationRequest create_send_job_status_enumerationRequest);

        get_send_job_status_listResponse get_send_job_status_list(get_send_job_status_listRequest get_send_job_status_listRequest);

        destroy_send_job_status_enumerationResponse destroy_send_job_status_enumeration(destroy_send_job_status_enumerationRequest destroy_send_job_status_enumerationRequest);

        search_send_job_status_information_by_job_idResponse search_send_job_status_information_by_job_id(search_send_job_status_information_by_job_idRequest search_send_job_status_information_by_job_idRequest);

        get_store_job_status_countResponse get_store_job_status_count(get_store_job_status_countRequest get_store_job_status_countRequest);

        create_store_job_status_enumerationResponse create_store_job_status_enumeration(create_store_job_status_enumerationRequest create_store_job_status_enumerationRequest);

        get_store_job_status_listResponse get_store_job_status_list(get_store_job_status_listRequest get_store_job_status_listRequest);

        destroy_store_job_status_enumerationResponse destroy_store_job_status_enumeration(destroy_store_job_status_enumerationRequest destroy_store_job_status_enumerationRequest);

        search_store_job_status_information_by_job_idResponse search_store_job_status_information_by_job_id(search_store_job_status_information_by_job_idRequest search_store_job_status_information_by_job_idRequest);

        get_reservation_job_status_countResponse get_reservation_job_status_count(get_reservation_job_status_countRequest get_reservation_job_status_countRequest);

        create_reservation_job_status_enumerationResponse create_reservation_job_status_enumeration(create_reservation_job_status_enumerationRequest create_reservation_job_status_enumerationRequest);

        get_reservation_job_status_listResponse get_reservation_job_status_list(get_reservation_job_status_listRequest get_reservation_job_status_listRequest);

        destroy_reservation_job_status_enumerationResponse destroy_reservation_job_status_enumeration(destroy_reservation_job_status_enumerationRequest destroy_reservation_job_status_enumerationRequest);

        search_reservation_job_status_information_by_job_idResponse search_reservation_job_status_information_by_job_id(search_reservation_job_status_information_by_job_idRequest search_reservation_job_status_information_by_job_idRequest);

        cancel_jobResponse cancel_job(cancel_jobRequest cancel_jobRequest);

        execute_reservation_jobResponse execute_reservation_job(execute_reservation_jobRequest execute_reservation_jobRequest);

        get_sending_addressResponse get_sending_address(get_sending_addressRequest get_sending_addressRequest);

        change_sending_addressResponse change_sending_address(change_sending_addressRequest change_sending_addressRequest);

        change_number_of_copiesResponse change_number_of_copies(change_number_of_copiesRequest change_number_of_copiesRequest);

        increase_job_priorityResponse increase_job_priority(increase_job_priorityRequest increase_job_priorityRequest);

        interrupt_print_jobResponse interrupt_print_job(interrupt_print_jobRequest interrupt_print_jobRequest);

        delete_destination_historyResponse delete_destination_history(delete_destination_historyRequest delete_destination_historyRequest);
    }
}
