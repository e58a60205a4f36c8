/*
 * Defines fixed string keys for error conditions as internal constants, so code in this assembly
 * refers to each condition by name and a changed value reaches every use on rebuild.
 */
namespace Common
{
    internal static class ErrorMessageKeys
    {
        internal const string UnexpectedError           = "exc_unexpected";
        internal const string Timeout                   = "exc_timeout";
        internal const string MaxUsersOnDevice          = "users_max_users_on_device";
        internal const string EditFailUserNotFound      = "exc_ctrl_edit_fail_user_not_found";
        internal const string TableLocked               = "exc_ctrl_table_locked";
        internal const string UserExists                = "exc_ctrl_user_exists";
        internal const string ModifiedByOther           = "exc_ctrl_modified_by_other";
        internal const string AuthFail                  = "auth_fail";
        /// <summary>
        /// Its value carries a hypas_result_ prefix rather than exc_, so it must stay spelled
        /// exactly as is wherever the string itself is matched.
        /// </summary>
        internal const string FailedToSendDataWithHttps = "hypas_result_failed_to_send_data_with_https";
        internal const string CannotRemoveDefaultUser   = "exc_cannot_remove_default_user";
        internal const string CannotRemoveCurrentLoginUser = "exc_cannot_remove_current_login_user";
        internal const string EditFailNewLoginAlreadyExists = "exc_ctrl_edit_fail_new_login_already_exists";
    }
}
