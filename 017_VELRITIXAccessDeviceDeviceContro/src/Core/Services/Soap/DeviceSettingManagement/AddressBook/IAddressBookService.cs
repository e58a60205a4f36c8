/*
 * Client side of the address-book SOAP service. It has four read/write settings (user token, chain
 * id, URL and timeout) that an implementation keeps per instance, plus one method per operation,
 * each returning its own response type. Batch writes take arrays of entries and deletes take
 * arrays of int ids, while the other operations take a single request object. The shared address
 * book and the individual books have parallel add, update, delete, search, count and enumeration
 * methods, and the individual ones name the target book with a separate individual_id argument.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// The AddressBookService web service, as its users see it.
    /// </summary>
    public interface IAddressBookService
    {
        /// <summary>
        /// The token type comes from the AuthenticationAuthorization namespace imported above. No
        /// method takes it as a parameter, so operations can reach it only through the instance.
        /// </summary>
        USERTOKEN_ENTRY UserToken { get; set; }

        /// <summary>
        /// A plain int with no range rule here; like the other settings it can be reassigned
        /// between calls.
        /// </summary>
        int ChainId { get; set; }

        /// <summary>
        /// Endpoint address as a string; nothing in this interface checks its form.
        /// </summary>
        string Url { get; set; }

        /// <summary>
        /// An int with no unit stated in this interface, so check the implementation before
        /// changing it.
        /// </summary>
        int Timeout { get; set; }

        /// <summary>
        /// This response type is not the AccountingManagement class of the same name, because that
        /// namespace is neither enclosing nor imported here.
        /// </summary>
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);

        /// <summary>
        /// Takes a bare array of entries rather than a wrapper request object, so one call adds a
        /// batch; the group, update and individual add methods below have the same shape.
        /// </summary>
        add_personal_addressResponse add_personal_address(PERSONAL_ADDRESS_ENTRY[] add_personal_addressRequest);

        add_group_addressResponse add_group_address(GROUP_ADDRESS_ENTRY[] add_group_addressRequest);

        update_personal_addressResponse update_personal_address(PERSONAL_ADDRESS_ENTRY[] update_personal_addressRequest);

        update_group_addressResponse update_group_address(GROUP_ADDRESS_ENTRY[] update_group_addressRequest);

        /// <summary>
        /// Deletes by int id rather than by entry object, so one call can remove several entries;
        /// delete_group_address works the same way.
        /// </summary>
        delete_personal_addressResponse delete_personal_address(int[] delete_personal_addressRequest);

        delete_group_addressResponse delete_group_address(int[] delete_group_addressRequest);

        /// <summary>
        /// Each address kind has a by-id and a by-name search, each with its own request type.
        /// </summary>
        search_personal_address_by_idResponse search_personal_address_by_id(search_personal_address_by_idRequest search_personal_address_by_idRequest);

        search_personal_address_by_nameResponse search_personal_address_by_name(search_personal_address_by_nameRequest search_personal_address_by_nameRequest);

        search_group_address_by_idResponse search_group_address_by_id(search_group_address_by_idRequest search_group_address_by_idRequest);

        search_group_address_by_nameResponse search_group_address_by_name(search_group_address_by_nameRequest search_group_address_by_nameRequest);

        /// <summary>
        /// Counts are separate operations from the list calls, each with its own request and
        /// response types.
        /// </summary>
        get_personal_address_countResponse get_personal_address_count(get_personal_address_countRequest get_personal_address_countRequest);

        get_group_address_countResponse get_group_address_count(get_group_address_countRequest get_group_address_countRequest);

        /// <summary>
        /// Enumeration is split into create, get list and destroy operations for personal and group
        /// addresses, and again below for external books and the individual book kinds. Each is a
        /// separate call with its own request and response types.
        /// </summary>
        create_personal_address_enumerationResponse create_personal_address_enumeration(create_personal_address_enumerationRequest create_personal_address_enumerationRequest);

        create_group_address_enumerationResponse create_group_address_enumeration(create_group_address_enumerationRequest create_group_address_enumerationRequest);

        get_personal_address_listResponse get_personal_address_list(get_personal_address_listRequest get_personal_address_listRequest);

        get_group_address_listResponse get_group_address_list(get_group_address_listRequest get_group_address_listRequest);

        destroy_personal_address_enumerationResponse destroy_personal_address_enumeration(destroy_personal_address_enumerationRequest destroy_personal_address_enumerationRequest);

        destroy_group_address_enumerationResponse destroy_group_address_enumeration(destroy_group_address_enumerationRequest destroy_group_address_enumerationRequest);

        /// <summary>
        /// External address books have information, count and enumeration operations, but this
        /// interface has no add, update or delete for them.
        /// </summary>
        get_external_address_book_informationResponse get_external_address_book_information(get_external_address_book_informationRequest get_external_address_book_informationRequest);

        get_external_address_book_list_countResponse get_external_address_book_list_count(get_external_address_book_list_countRequest get_external_address_book_list_countRequest);

        create_external_address_book_enumerationResponse create_external_address_book_enumeration(create_external_address_book_enumerationRequest create_external_address_book_enumerationRequest);

        get_external_address_book_listResponse get_external_address_book_list(get_external_address_book_listRequest get_external_address_book_listRequest);

        destroy_external_address_book_enumerationResponse destroy_external_address_book_enumeration(destroy_external_address_book_enumerationRequest destroy_external_address_book_enumerationRequest);

        /// <summary>
        /// Certificate information has only a get and an update operation.
        /// </summary>
        get_certificate_informationResponse get_certificate_information(get_certificate_informationRequest get_certificate_informationRequest);

        update_certificate_informationResponse update_certificate_information(update_certificate_informationRequest update_certificate_informationRequest);

        /// <summary>
        /// Account entries for individual books are passed as an array with no individual_id
        /// argument, unlike the individual address methods that follow.
        /// </summary>
        add_individual_address_book_account_informationResponse add_individual_address_book_account_information(INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] add_individual_address_book_account_informationRequest);

        /// <summary>
        /// individual_id applies to the whole batch, so entries for different individual books need
        /// separate calls.
        /// </summary>
        add_individual_personal_addressResponse add_individual_personal_address(PERSONAL_ADDRESS_ENTRY[] add_individual_personal_addressRequest, int individual_id);

        add_individual_group_addressResponse add_individual_group_address(GROUP_ADDRESS_ENTRY[] add_individual_group_addressRequest, int individual_id);

        update_individual_address_book_account_informationResponse update_individual_address_book_account_information(INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] update_individual_address_book_account_informationRequest);

        update_individual_personal_addressResponse update_individual_personal_address(PERSONAL_ADDRESS_ENTRY[] update_individual_personal_addressRequest, int individual_id);

        update_individual_group_addressResponse update_individual_group_address(GROUP_ADDRESS_ENTRY[] update_individual_group_addressRequest, int individual_id);

        /// <summary>
        /// Unlike delete_individual_address_book_account_information just below, which takes an int
        /// array of ids, this delete takes a single request object and no ids.
        /// </summary>
        delete_all_individual_address_book_account_informationResponse delete_all_individual_address_book_account_information(delete_all_individual_address_book_account_informationRequest delete_all_individual_address_book_account_informationRequest);

        delete_individual_address_book_account_informationResponse delete_individual_address_book_account_information(int[] delete_individual_address_book_account_informationRequest);

        /// <summary>
        /// The id array is paired with one individual_id, so every id in a single call goes with
        /// the same individual book.
        /// </summary>
        delete_individual_personal_addressResponse delete_individual_personal_address(int[] delete_individual_personal_addressRequest, int individual_id);

        delete_individual_group_addressResponse delete_individual_group_address(int[] delete_individual_group_addressRequest, int individual_id);

        search_individual_address_book_account_information_by_idResponse search_individual_address_book_account_information_by_id(search_individual_address_book_account_information_by_idRequest search_individual_address_book_account_information_by_idRequest);

        search_individual_address_book_account_information_by_nameResponse search_individual_address_book_account_information_by_name(search_individual_address_book_account_information_by_nameRequest search_individual_address_book_account_information_by_nameRequest);

        search_individual_personal_address_by_idResponse search_individual_personal_address_by_id(search_individual_personal_address_by_idRequest search_individual_personal_address_by_idRequest);

        search_individual_personal_address_by_nameResponse search_individual_personal_address_by_name(search_individual_personal_address_by_nameRequest search_individual_personal_address_by_nameRequest);

        search_individual_group_address_by_idResponse search_individual_group_address_by_id(search_individual_group_address_by_idRequest search_individual_group_address_by_idRequest);

        search_individual_group_address_by_nameResponse search_individual_group_address_by_name(search_individual_group_address_by_nameRequest search_individual_group_address_by_nameRequest);

        /// <summary>
        /// Individual books have count and list pairs for account information, personal addresses
        /// and group addresses, each with its own request type.
        /// </summary>
        get_individual_address_book_account_information_countResponse get_individual_address_book_account_information_count(get_individual_address_book_account_information_countRequest get_individual_address_book_account_information_countRequest);

        get_individual_address_book_account_information_listResponse get_individual_address_book_account_information_list(get_individual_address_book_account_information_listRequest get_individual_address_book_account_information_listRequest);

        get_individual_personal_address_countResponse get_individual_personal_address_count(get_individual_personal_address_countRequest get_individual_personal_address_countRequest);

        get_individual_personal_address_listResponse get_individual_personal_address_list(get_individual_personal_address_listRequest get_individual_personal_address_listRequest);

        get_individual_group_address_countResponse get_individual_group_address_count(get_individual_group_address_countRequest get_individual_group_address_countRequest);

        get_individual_group_address_listResponse get_individual_group_address_list(get_individual_group_address_listRequest get_individual_group_address_listRequest);

        /// <summary>
        /// Create and destroy operations exist for all three individual enumeration kinds,
        /// mirroring the shared-book pattern above.
        /// </summary>
        create_individual_address_book_account_information_enumerationResponse create_individual_address_book_account_information_enumeration(create_individual_address_book_account_information_enumerationRequest create_individual_address_book_account_information_enumerationRequest);

        create_individual_personal_address_enumerationResponse create_individual_personal_address_enumeration(create_individual_personal_address_enumerationRequest create_individual_personal_address_enumerationRequest);

        create_individual_group_address_enumerationResponse create_individual_group_address_enumeration(create_individual_group_address_enumerationRequest create_individual_group_address_enumerationRequest);

        destroy_individual_address_book_account_information_enumerationResponse destroy_individual_address_book_account_information_enumeration(destroy_individual_address_book_account_information_enumerationRequest destroy_individual_address_book_account_information_enumerationRequest);

        destroy_individual_personal_address_enumerationResponse destroy_individual_personal_address_enumeration(destroy_individual_personal_address_enumerationRequest destroy_individual_personal_address_enumerationRequest);

        destroy_individual_group_address_enumerationResponse destroy_individual_group_address_enumeration(destroy_individual_group_address_enumerationRequest destroy_individual_group_address_enumerationRequest);
    }
}
