/*
 * Declares the calls a client uses to manage document boxes on a device through a SOAP service. It
 * covers box settings, documents in ordinary boxes, polling-box, easy-box and confirmation-box
 * documents, and thumbnails and previews for each kind. Most operations take one request object
 * and return the response type of the same name. A few take a bare array of entry objects instead.
 * The three properties sit on the implementing instance beside the calls, so one object carries
 * the token, address and time limit for every operation made through it.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// The BoxInformationService web service, as its users see it.
    /// </summary>
    public interface IBoxInformationService
    {
        /// <summary>
        /// No operation below takes a token as a direct argument, so the token lives on the
        /// instance and is shared by every call made through that object.
        /// </summary>
        USERTOKEN_ENTRY UserToken { get; set; }

        /// <summary>
        /// Url and Timeout are plain settable members. The interface gives neither a default nor a
        /// unit for Timeout, so how it is read is left to the implementing class.
        /// </summary>
        string Url { get; set; }

        int Timeout { get; set; }

        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);

        get_available_box_typeResponse get_available_box_type(get_available_box_typeRequest get_available_box_typeRequest);

        get_box_configurationResponse get_box_configuration(get_box_configurationRequest get_box_configurationRequest);

        set_box_configurationResponse set_box_configuration(set_box_configurationRequest set_box_configurationRequest);

        /// <summary>
        /// Box settings built with BOX_INFORMATION_ENTRY follow XmlSerializer's Specified rule: a
        /// value field with a matching ...Specified flag is written only when that flag is true.
        /// For example, quota_size = 500 with quota_sizeSpecified left false sends no quota element
        /// at all.
        /// </summary>
        add_boxResponse add_box(add_boxRequest add_boxRequest);

        /// <summary>
        /// Takes the identification entries directly rather than a request wrapper, so one call can
        /// name several boxes. Each entry's FILE_INDICATOR_ENTRY.Item is written as box_number when
        /// it holds an int and as path when it holds a string; any other runtime type cannot be
        /// serialized. BOX_ID_ERROR_INFORMATION_ENTRY is the shape that pairs one such
        /// identification with a result code.
        /// </summary>
        delete_boxResponse delete_box(BOX_IDENTIFICATION_INFORMATION_ENTRY[] delete_boxRequest);

        delete_all_boxResponse delete_all_box(delete_all_boxRequest delete_all_boxRequest);

        /// <summary>
        /// Uses the same bare-array form as delete_box, with BOX_UPDATE_INFORMATION_ENTRY items in
        /// place of identification entries.
        /// </summary>
        update_box_informationResponse update_box_information(BOX_UPDATE_INFORMATION_ENTRY[] update_box_informationRequest);

        search_box_by_nameResponse search_box_by_name(search_box_by_nameRequest search_box_by_nameRequest);

        /// <summary>
        /// Takes the same identification entries as delete_box, so details for several boxes are
        /// asked for in one call rather than one box per call.
        /// </summary>
        get_detail_box_informationResponse get_detail_box_information(BOX_IDENTIFICATION_INFORMATION_ENTRY[] get_detail_box_informationRequest);

        /// <summary>
        /// Count, create-enumeration, get-information and destroy-enumeration form the box-level
        /// set. The same four-part naming repeats for documents, polling-box documents, easy-box
        /// documents, thumbnails, polling-box thumbnails and confirmation boxes.
        /// </summary>
        get_box_countResponse get_box_count(get_box_countRequest get_box_countRequest);

        create_box_enumerationResponse create_box_enumeration(create_box_enumerationRequest create_box_enumerationRequest);

        get_box_informationResponse get_box_information(get_box_informationRequest get_box_informationRequest);

        destroy_box_enumerationResponse destroy_box_enumeration(destroy_box_enumerationRequest destroy_box_enumerationRequest);

        get_user_box_maximum_quota_sizeResponse get_user_box_maximum_quota_size(get_user_box_maximum_quota_sizeRequest get_user_box_maximum_quota_sizeRequest);

        delete_documentResponse delete_document(delete_documentRequest delete_documentRequest);

        delete_all_documentResponse delete_all_document(delete_all_documentRequest delete_all_documentRequest);

        update_document_informationResponse update_document_information(update_document_informationRequest update_document_informationRequest);

        search_document_by_nameResponse search_document_by_name(search_document_by_nameRequest search_document_by_nameRequest);

        get_document_countResponse get_document_count(get_document_countRequest get_document_countRequest);

        create_document_enumerationResponse create_document_enumeration(create_document_enumerationRequest create_document_enumerationRequest);

        get_document_informationResponse get_document_information(get_document_informationRequest get_document_informationRequest);

        destroy_document_enumerationResponse destroy_document_enumeration(destroy_document_enumerationRequest destroy_document_enumerationRequest);

        /// <summary>
        /// get_document_thumbnail and get_document_preview are single operations, separate from the
        /// thumbnail count and enumeration set further down.
        /// </summary>
        get_document_thumbnailResponse get_document_thumbnail(get_document_thumbnailRequest get_document_thumbnailRequest);

        get_document_previewResponse get_document_preview(get_document_previewRequest get_document_previewRequest);

        update_pollingbox_informationResponse update_pollingbox_information(update_pollingbox_informationRequest update_pollingbox_informationRequest);

        get_pollingbox_informationResponse get_pollingbox_information(get_pollingbox_informationRequest get_pollingbox_informationRequest);

        /// <summary>
        /// Takes a plain string array with no wrapper. Per-document results elsewhere in this
        /// document, in DOCUMENT_ERROR_INFORMATION_ENTRY, likewise name a document only by its
        /// document_name string.
        /// </summary>
        delete_pollingbox_documentResponse delete_pollingbox_document(string[] delete_pollingbox_documentRequest);

        delete_all_pollingbox_documentResponse delete_all_pollingbox_document(delete_all_pollingbox_documentRequest delete_all_pollingbox_documentRequest);

        /// <summary>
        /// Uses the array form, with BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY items, matching
        /// update_box_information for boxes. The non-polling update_document_information takes a
        /// request wrapper instead.
        /// </summary>
        update_pollingbox_document_informationResponse update_pollingbox_document_information(BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY[] update_pollingbox_document_informationRequest);

        search_pollingbox_document_by_nameResponse search_pollingbox_document_by_name(search_pollingbox_document_by_nameRequest search_pollingbox_document_by_nameRequest);

        get_pollingbox_document_countResponse get_pollingbox_document_count(get_pollingbox_document_countRequest get_pollingbox_document_countRequest);

        create_pollingbox_document_enumerationResponse create_pollingbox_document_enumeration(create_pollingbox_document_enumerationRequest create_pollingbox_document_enumerationRequest);

        get_pollingbox_document_informationResponse get_pollingbox_document_information(get_pollingbox_document_informationRequest get_pollingbox_document_informationRequest);

        destroy_pollingbox_document_enumerationResponse destroy_pollingbox_document_enumeration(destroy_pollingbox_document_enumerationRequest destroy_pollingbox_document_enumerationRequest);

        get_pollingbox_document_thumbnailResponse get_pollingbox_document_thumbnail(get_pollingbox_document_thumbnailRequest get_pollingbox_document_thumbnailRequest);

        get_pollingbox_document_previewResponse get_pollingbox_document_preview(get_pollingbox_document_previewRequest get_pollingbox_document_previewRequest);

        /// <summary>
        /// The easy box has only search, count and the enumeration set here. This interface
        /// declares no delete, update, thumbnail or preview operation for it.
        /// </summary>
        search_easybox_document_by_nameResponse search_easybox_document_by_name(search_easybox_document_by_nameRequest search_easybox_document_by_nameRequest);

        get_easybox_document_countResponse get_easybox_document_count(get_easybox_document_countRequest get_easybox_document_countRequest);

        create_easybox_document_enumerationResponse create_easybox_document_enumeration(create_easybox_document_enumerationRequest create_easybox_document_enumerationRequest);

        get_easybox_document_informationResponse get_easybox_document_information(get_easybox_document_informationRequest get_easybox_document_informationRequest);

        destroy_easybox_document_enumerationResponse destroy_easybox_document_enumeration(destroy_easybox_document_enumerationRequest destroy_easybox_document_enumerationRequest);

        /// <summary>
        /// Move, duplicate, prepare_uploading_data and combine each take their own request wrapper;
        /// none of them uses the bare-array form.
        /// </summary>
        move_documentResponse move_document(move_documentRequest move_documentRequest);

        duplicate_documentResponse duplicate_document(duplicate_documentRequest duplicate_documentRequest);

        /// <summary>
        /// The operation name differs from its request and response types, which carry the
        /// add_document names. Callers build an add_documentRequest to invoke
        /// prepare_uploading_data.
        /// </summary>
        add_documentResponse prepare_uploading_data(add_documentRequest prepare_uploading_dataRequest);

        combine_documentResponse combine_document(combine_documentRequest combine_documentRequest);

        /// <summary>
        /// These thumbnail members carry no box-kind prefix and follow the same count, create, get
        /// and destroy naming as the other enumeration sets.
        /// </summary>
        get_thumbnail_countResponse get_thumbnail_count(get_thumbnail_countRequest get_thumbnail_countRequest);

        create_thumbnail_enumerationResponse create_thumbnail_enumeration(create_thumbnail_enumerationRequest create_thumbnail_enumerationRequest);

        get_thumbnail_imageResponse get_thumbnail_image(get_thumbnail_imageRequest get_thumbnail_imageRequest);

        destroy_thumbnail_enumerationResponse destroy_thumbnail_enumeration(destroy_thumbnail_enumerationRequest destroy_thumbnail_enumerationRequest);

        /// <summary>
        /// Polling-box thumbnails repeat the four-part thumbnail set under their own names, so they
        /// are reached through separate calls from ordinary thumbnails.
        /// </summary>
        get_pollingbox_thumbnail_countResponse get_pollingbox_thumbnail_count(get_pollingbox_thumbnail_countRequest get_pollingbox_thumbnail_countRequest);

        create_pollingbox_thumbnail_enumerationResponse create_pollingbox_thumbnail_enumeration(create_pollingbox_thumbnail_enumerationRequest create_pollingbox_thumbnail_enumerationRequest);

        get_pollingbox_thumbnail_imageResponse get_pollingbox_thumbnail_image(get_pollingbox_thumbnail_imageRequest get_pollingbox_thumbnail_imageRequest);

        destroy_pollingbox_thumbnail_enumerationResponse destroy_pollingbox_thumbnail_enumeration(destroy_pollingbox_thumbnail_enumerationRequest destroy_pollingbox_thumbnail_enumerationRequest);

        /// <summary>
        /// The confirmation-box members are declared from destroy back to count, the reverse of the
        /// other groups. Declaration order has no effect on implementing or calling the interface.
        /// </summary>
        destroy_confirmationbox_thumbnail_enumerationResponse destroy_confirmationbox_thumbnail_enumeration(destroy_confirmationbox_thumbnail_enumerationRequest destroy_confirmationbox_thumbnail_enumerationRequest);

        get_confirmationbox_thumbnail_imageResponse get_confirmationbox_thumbnail_image(get_confirmationbox_thumbnail_imageRequest get_confirmationbox_thumbnail_imageRequest);

        create_confirmationbox_thumbnail_enumerationResponse create_confirmationbox_thumbnail_enumeration(create_confirmationbox_thumbnail_enumerationRequest create_confirmationbox_thumbnail_enumerationRequest);

        get_confirmationbox_thumbnail_countResponse get_confirmationbox_thumbnail_count(get_confirmationbox_thumbnail_countRequest get_confirmationbox_thumbnail_countRequest);

        /// <summary>
        /// Preview and thumbnail for a single confirmation-box document sit beside the thumbnail
        /// enumeration set, as get_document_preview does for ordinary boxes.
        /// </summary>
        get_confirmationbox_document_previewResponse get_confirmationbox_document_preview(get_confirmationbox_document_previewRequest get_confirmationbox_document_previewRequest);

        get_confirmationbox_document_thumbnailResponse get_confirmationbox_document_thumbnail(get_confirmationbox_document_thumbnailRequest get_confirmationbox_document_thumbnailRequest);

        destroy_confirmationbox_document_enumerationResponse destroy_confirmationbox_document_enumeration(destroy_confirmationbox_document_enumerationRequest destroy_confirmationbox_document_enumerationRequest);

        get_confirmationbox_document_informationResponse get_confirmationbox_document_information(get_confirmationbox_document_informationRequest get_confirmationbox_document_informationRequest);

        create_confirmationbox_document_enumerationResponse create_confirmationbox_document_enumeration(create_confirmationbox_document_enumerationRequest create_confirmationbox_document_enumerationRequest);

        get_confirmationbox_document_countResponse get_confirmationbox_document_count(get_confirmationbox_document_countRequest get_confirmationbox_document_countRequest);

        /// <summary>
        /// Search by name exists for ordinary, polling, easy and confirmation boxes alike, each
        /// with its own request and response types.
        /// </summary>
        search_confirmationbox_document_by_nameResponse search_confirmationbox_document_by_name(search_confirmationbox_document_by_nameRequest search_confirmationbox_document_by_nameRequest);

        delete_all_confirmationbox_documentResponse delete_all_confirmationbox_document(delete_all_confirmationbox_documentRequest delete_all_confirmationbox_documentRequest);

        /// <summary>
        /// Takes a request wrapper, unlike delete_pollingbox_document, which takes a bare string
        /// array.
        /// </summary>
        delete_confirmationbox_documentResponse delete_confirmationbox_document(delete_confirmationbox_documentRequest delete_confirmationbox_documentRequest);
    }
}
