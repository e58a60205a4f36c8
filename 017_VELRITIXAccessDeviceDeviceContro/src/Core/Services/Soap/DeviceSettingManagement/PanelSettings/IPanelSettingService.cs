/*
 * Defines the contract callers use for the panel setting web service, with one method per
 * operation, each taking a request object or an entry array and returning its own response type.
 * The members fall into families: panel configuration, one-touch keys (shared and per individual
 * address), panel programs, workflow information, quick setup, shortcuts, digital notes, home menu
 * items, function key assignment, and backup and restore. No method takes a user token or chain
 * id, so `UserToken` and `ChainId` are the only per-instance state. Any value set on them is
 * visible to every later call made through the same instance.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// The panel setting web service (PanelSettingService), as its users see it.
    /// </summary>
    public interface IPanelSettingService
    {
        /// <summary>
        /// The type comes from the AuthenticationAuthorization namespace imported above. No
        /// operation takes a token as a parameter, so a token reaches an implementation only
        /// through this property, and it persists on the instance between calls until reassigned.
        /// </summary>
        USERTOKEN_ENTRY UserToken { get; set; }

        /// <summary>
        /// Like `UserToken`, this settable integer is instance state that no method receives as a
        /// parameter.
        /// </summary>
        int ChainId { get; set; }

        /// <summary>
        /// Unlike the feature families below, this operation is not tied to any one kind of setting
        /// entry.
        /// </summary>
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);

        set_panel_configurationResponse set_panel_configuration(set_panel_configurationRequest set_panel_configurationRequest);

        get_panel_configurationResponse get_panel_configuration(get_panel_configurationRequest get_panel_configurationRequest);

        /// <summary>
        /// The add and update operations for one-touch keys take a bare `ONE_TOUCH_KEY_ENTRY` array
        /// rather than a request wrapper, so a single call carries any number of entries.
        /// </summary>
        add_one_touch_keyResponse add_one_touch_key(ONE_TOUCH_KEY_ENTRY[] add_one_touch_keyRequest);

        update_one_touch_keyResponse update_one_touch_key(ONE_TOUCH_KEY_ENTRY[] update_one_touch_keyRequest);

        /// <summary>
        /// Deletion identifies keys by integer ids only, not by the full entries that add and
        /// update send.
        /// </summary>
        delete_one_touch_keyResponse delete_one_touch_key(int[] delete_one_touch_keyRequest);

        search_one_touch_key_by_idResponse search_one_touch_key_by_id(search_one_touch_key_by_idRequest search_one_touch_key_by_idRequest);

        get_one_touch_key_countResponse get_one_touch_key_count(get_one_touch_key_countRequest get_one_touch_key_countRequest);

        /// <summary>
        /// Counting, creating an enumeration, fetching a list and destroying the enumeration are
        /// separate calls, each with its own request and response types. Anything that links them
        /// must travel in those objects, because this interface holds no enumeration state.
        /// </summary>
        create_one_touch_key_enumerationResponse create_one_touch_key_enumeration(create_one_touch_key_enumerationRequest create_one_touch_key_enumerationRequest);

        get_one_touch_key_listResponse get_one_touch_key_list(get_one_touch_key_listRequest get_one_touch_key_listRequest);

        destroy_one_touch_key_enumerationResponse destroy_one_touch_key_enumeration(destroy_one_touch_key_enumerationRequest destroy_one_touch_key_enumerationRequest);

        /// <summary>
        /// The per-individual variants pass the individual id as a separate integer beside the
        /// entry array. The same key entry type therefore serves both the shared and the individual
        /// one-touch key operations.
        /// </summary>
        add_individual_address_one_touch_keyResponse add_individual_address_one_touch_key(ONE_TOUCH_KEY_ENTRY[] add_individual_address_one_touch_keyRequest, int individual_id);

        update_individual_address_one_touch_keyResponse update_individual_address_one_touch_key(ONE_TOUCH_KEY_ENTRY[] update_individual_address_one_touch_keyRequest, int individual_id);

        delete_individual_address_one_touch_keyResponse delete_individual_address_one_touch_key(int[] delete_individual_address_one_touch_keyRequest, int individual_id);

        /// <summary>
        /// Search, count, list and enumeration for individual addresses carry no separate id
        /// parameter, so any selection of the individual must be inside their request objects.
        /// </summary>
        search_individual_address_one_touch_key_by_idResponse search_individual_address_one_touch_key_by_id(search_individual_address_one_touch_key_by_idRequest search_individual_address_one_touch_key_by_idRequest);

        get_individual_address_one_touch_key_countResponse get_individual_address_one_touch_key_count(get_individual_address_one_touch_key_countRequest get_individual_address_one_touch_key_countRequest);

        get_individual_address_one_touch_key_listResponse get_individual_address_one_touch_key_list(get_individual_address_one_touch_key_listRequest get_individual_address_one_touch_key_listRequest);

        create_individual_address_one_touch_key_enumerationResponse create_individual_address_one_touch_key_enumeration(create_individual_address_one_touch_key_enumerationRequest create_individual_address_one_touch_key_enumerationRequest);

        destroy_individual_address_one_touch_key_enumerationResponse destroy_individual_address_one_touch_key_enumeration(destroy_individual_address_one_touch_key_enumerationRequest destroy_individual_address_one_touch_key_enumerationRequest);

        /// <summary>
        /// Import uses its own `INDIVIDUAL_ADDRESS_ONE_TOUCH_KEY_ENTRY` array and, unlike the add,
        /// update and delete calls above, takes no `individual_id` argument.
        /// </summary>
        import_individual_one_touch_key_listResponse import_individual_one_touch_key_list(INDIVIDUAL_ADDRESS_ONE_TOUCH_KEY_ENTRY[] import_individual_one_touch_key_listRequest);

        export_individual_one_touch_key_listResponse export_individual_one_touch_key_list(export_individual_one_touch_key_listRequest export_individual_one_touch_key_listRequest);

        /// <summary>
        /// Panel program add and update go through request wrappers, while delete still takes a
        /// plain integer id array, matching the one-touch key delete.
        /// </summary>
        add_panel_programResponse add_panel_program(add_panel_programRequest add_panel_programRequest);

        update_panel_programResponse update_panel_program(update_panel_programRequest update_panel_programRequest);

        delete_panel_programResponse delete_panel_program(int[] delete_panel_programRequest);

        search_panel_program_by_idResponse search_panel_program_by_id(search_panel_program_by_idRequest search_panel_program_by_idRequest);

        get_panel_program_countResponse get_panel_program_count(get_panel_program_countRequest get_panel_program_countRequest);

        create_panel_program_enumerationResponse create_panel_program_enumeration(create_panel_program_enumerationRequest create_panel_program_enumerationRequest);

        get_panel_program_listResponse get_panel_program_list(get_panel_program_listRequest get_panel_program_listRequest);

        destroy_panel_program_enumerationResponse destroy_panel_program_enumeration(destroy_panel_program_enumerationRequest destroy_panel_program_enumerationRequest);

        /// <summary>
        /// Workflow information offers the same count, create, list and destroy family as the other
        /// collections.
        /// </summary>
        get_workflow_information_countResponse get_workflow_information_count(get_workflow_information_countRequest get_workflow_information_countRequest);

        create_workflow_information_enumerationResponse create_workflow_information_enumeration(create_workflow_information_enumerationRequest create_workflow_information_enumerationRequest);

        get_workflow_information_listResponse get_workflow_information_list(get_workflow_information_listRequest get_workflow_information_listRequest);

        destroy_workflow_information_enumerationResponse destroy_workflow_information_enumeration(destroy_workflow_information_enumerationRequest destroy_workflow_information_enumerationRequest);

        /// <summary>
        /// Detail lookup and delete both take `WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY` arrays,
        /// so workflows are addressed by identification entries here rather than by integer ids.
        /// </summary>
        get_detail_workflow_informationResponse get_detail_workflow_information(WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] get_detail_workflow_informationRequest);

        add_workflow_informationResponse add_workflow_information(add_workflow_informationRequest add_workflow_informationRequest);

        /// <summary>
        /// Update takes a distinct `WORKFLOW_UPDATE_INFORMATION_ENTRY` type, not the identification
        /// entry used by detail and delete.
        /// </summary>
        update_workflow_informationResponse update_workflow_information(WORKFLOW_UPDATE_INFORMATION_ENTRY[] update_workflow_informationRequest);

        delete_workflow_informationResponse delete_workflow_information(WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY[] delete_workflow_informationRequest);

        /// <summary>
        /// Clears all workflow information through a request object, with no entry list.
        /// </summary>
        delete_all_workflow_informationResponse delete_all_workflow_information(delete_all_workflow_informationRequest delete_all_workflow_informationRequest);

        /// <summary>
        /// Workflows can be searched by name as well as by id, each through its own request type.
        /// </summary>
        search_workflow_information_by_nameResponse search_workflow_information_by_name(search_workflow_information_by_nameRequest search_workflow_information_by_nameRequest);

        search_workflow_information_by_idResponse search_workflow_information_by_id(search_workflow_information_by_idRequest search_workflow_information_by_idRequest);

        get_job_default_configurationResponse get_job_default_configuration(get_job_default_configurationRequest get_job_default_configurationRequest);

        /// <summary>
        /// Quick setup registration and shortcut settings are each a set and get pair, with no add,
        /// delete or enumeration operations.
        /// </summary>
        set_panel_quick_setup_registrationResponse set_panel_quick_setup_registration(set_panel_quick_setup_registrationRequest set_panel_quick_setup_registrationRequest);

        get_panel_quick_setup_registrationResponse get_panel_quick_setup_registration(get_panel_quick_setup_registrationRequest get_panel_quick_setup_registrationRequest);

        set_panel_shortcut_settingResponse set_panel_shortcut_setting(set_panel_shortcut_settingRequest set_panel_shortcut_settingRequest);

        get_panel_shortcut_settingResponse get_panel_shortcut_setting(get_panel_shortcut_settingRequest get_panel_shortcut_settingRequest);

        /// <summary>
        /// Digital notes follow the one-touch key pattern: entry arrays for add and update, and
        /// integer ids for delete.
        /// </summary>
        add_digital_noteResponse add_digital_note(DIGITAL_NOTE_INFORMATION_ENTRY[] add_digital_noteRequest);

        update_digital_noteResponse update_digital_note(DIGITAL_NOTE_INFORMATION_ENTRY[] update_digital_noteRequest);

        delete_digital_noteResponse delete_digital_note(int[] delete_digital_noteRequest);

        search_digital_note_by_idResponse search_digital_note_by_id(search_digital_note_by_idRequest search_digital_note_by_idRequest);

        /// <summary>
        /// Digital notes alone among these collections have an operation to change priority.
        /// </summary>
        change_priority_digital_noteResponse change_priority_digital_note(change_priority_digital_noteRequest change_priority_digital_noteRequest);

        get_digital_note_countResponse get_digital_note_count(get_digital_note_countRequest get_digital_note_countRequest);

        create_digital_note_enumerationResponse create_digital_note_enumeration(create_digital_note_enumerationRequest create_digital_note_enumerationRequest);

        get_digital_note_listResponse get_digital_note_list(get_digital_note_listRequest get_digital_note_listRequest);

        destroy_digital_note_enumerationResponse destroy_digital_note_enumeration(destroy_digital_note_enumerationRequest destroy_digital_note_enumerationRequest);

        /// <summary>
        /// Home menu items, home menu settings and function key assignment each pair a capability
        /// query with a set and a get, so a caller can read what a device offers before writing a
        /// value.
        /// </summary>
        get_panel_home_menu_item_capabilityResponse get_panel_home_menu_item_capability(get_panel_home_menu_item_capabilityRequest get_panel_home_menu_item_capabilityRequest);

        set_panel_home_menu_itemResponse set_panel_home_menu_item(set_panel_home_menu_itemRequest set_panel_home_menu_itemRequest);

        get_panel_home_menu_itemResponse get_panel_home_menu_item(get_panel_home_menu_itemRequest get_panel_home_menu_itemRequest);

        get_panel_home_menu_setting_capabilityResponse get_panel_home_menu_setting_capability(get_panel_home_menu_setting_capabilityRequest get_panel_home_menu_setting_capabilityRequest);

        set_panel_home_menu_settingResponse set_panel_home_menu_setting(set_panel_home_menu_settingRequest set_panel_home_menu_settingRequest);

        get_panel_home_menu_settingResponse get_panel_home_menu_setting(get_panel_home_menu_settingRequest get_panel_home_menu_settingRequest);

        /// <summary>
        /// The item values themselves include the `FUNCTION_KEY_ASSIGN_ITEM_TYPE` kinds declared in
        /// this namespace.
        /// </summary>
        get_panel_function_key_assign_item_capabilityResponse get_panel_function_key_assign_item_capability(get_panel_function_key_assign_item_capabilityRequest get_panel_function_key_assign_item_capabilityRequest);

        set_panel_function_key_assign_itemResponse set_panel_function_key_assign_item(set_panel_function_key_assign_itemRequest set_panel_function_key_assign_itemRequest);

        get_panel_function_key_assign_itemResponse get_panel_function_key_assign_item(get_panel_function_key_assign_itemRequest get_panel_function_key_assign_itemRequest);

        /// <summary>
        /// Backup can be started and cancelled. Restore is split into listing targets with
        /// `get_restore_target` and then executing the restore, each through its own request
        /// object.
        /// </summary>
        execute_backup_dataResponse execute_backup_data(execute_backup_dataRequest execute_backup_dataRequest);

        cancel_backup_dataResponse cancel_backup_data(cancel_backup_dataRequest cancel_backup_dataRequest);

        get_restore_targetResponse get_restore_target(get_restore_targetRequest get_restore_targetRequest);

        execute_restore_dataResponse execute_restore_data(execute_restore_dataRequest execute_restore_dataRequest);
    }
}
