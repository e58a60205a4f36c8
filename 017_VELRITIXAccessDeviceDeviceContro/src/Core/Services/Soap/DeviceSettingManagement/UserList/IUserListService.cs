/*
 * Declares the calls a client makes to the device's user list service: adding, changing, deleting
 * and finding user records, counting and listing them, and handling a user's panel shortcuts,
 * password and account lock. UserToken, Url and Timeout are state kept on the service object and
 * shared by every operation, rather than arguments passed with each call.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// The UserListService web service, as its users see it.
    /// </summary>
    public interface IUserListService
    {
        /// <summary>
        /// Session token held on the service object for all operations, not passed per call.
        /// </summary>
        USERTOKEN_ENTRY UserToken { get; set; }

        string Url { get; set; }

        int Timeout { get; set; }

        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);

        /// <summary>
        /// Unlike most operations, add and update take the USER_INFORMATION_ENTRY array directly
        /// instead of a request wrapper, so one call can carry several users.
        /// </summary>
        add_user_informationResponse add_user_information(USER_INFORMATION_ENTRY[] add_user_informationRequest);

        update_user_informationResponse update_user_information(USER_INFORMATION_ENTRY[] update_user_informationRequest);

        /// <summary>
        /// Deletion takes only an array of integers, one per record, not whole entries.
        /// </summary>
        delete_user_informationResponse delete_user_information(int[] delete_user_informationRequest);

        search_user_information_by_login_user_nameResponse search_user_information_by_login_user_name(search_user_information_by_login_user_nameRequest search_user_information_by_login_user_nameRequest);

        search_user_information_by_user_nameResponse search_user_information_by_user_name(search_user_information_by_user_nameRequest search_user_information_by_user_nameRequest);

        get_user_information_countResponse get_user_information_count(get_user_information_countRequest get_user_information_countRequest);

        /// <summary>
        /// Listing uses three operations, create, get list and destroy, next to the single-call
        /// count.
        /// </summary>
        create_user_information_enumerationResponse create_user_information_enumeration(create_user_information_enumerationRequest create_user_information_enumerationRequest);

        get_user_information_listResponse get_user_information_list(get_user_information_listRequest get_user_information_listRequest);

        destroy_user_information_enumerationResponse destroy_user_information_enumeration(destroy_user_information_enumerationRequest destroy_user_information_enumerationRequest);

        set_panel_shortcut_settingResponse set_panel_shortcut_setting(set_panel_shortcut_settingRequest set_panel_shortcut_settingRequest);

        get_panel_shortcut_settingResponse get_panel_shortcut_setting(get_panel_shortcut_settingRequest get_panel_shortcut_settingRequest);

        /// <summary>
        /// The request holds only the current and new password and no user name, unlike
        /// unlock_account and the shortcut calls, which name the user by login_user_name.
        /// </summary>
        update_passwordResponse update_password(update_passwordRequest update_passwordRequest);

        unlock_accountResponse unlock_account(unlock_accountRequest unlock_accountRequest);
    }
}
