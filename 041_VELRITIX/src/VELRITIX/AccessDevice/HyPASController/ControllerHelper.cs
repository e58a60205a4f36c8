/*
 * Holds string keys that name controller results and errors as text. Helper.ExceptionHandler
 * compares exception messages with the literal texts of RESULT_TIMEOUT, RESULT_AUTH_FAILED and
 * RESULT_FAILED_TO_SEND_HTTPS, so changing those values here breaks that match.
 */
namespace VELRITIX.AccessDevice.HyPASController;

internal static class ControllerHelper
{
    internal const string
        RESULT_USER_EXISTS = "exc_ctrl_user_exists";

    internal const string RESULT_UNEXPECTED = "exc_unexpected",
        RESULT_TIMEOUT = "exc_timeout",
        RESULT_MAX_USERS_ON_DEVICE = "users_max_users_on_device",
        RESULT_USER_NOT_FOUND = "exc_ctrl_edit_fail_user_not_found",
        RESULT_AUTH_FAILED = "auth_fail",
        RESULT_LOCKED = "exc_ctrl_table_locked",

        RESULT_MODIFIED_BY_OTHER = "exc_ctrl_modified_by_other",
        RESULT_CANNOT_REMOVE_DEFAULT_USER = "exc_cannot_remove_default_user",
        RESULT_CANNOT_REMOVE_CURRENT_LOGIN_USER = "exc_cannot_remove_current_login_user",
        RESULT_USER_WITH_LOGIN_EXISTS = "exc_ctrl_edit_fail_new_login_already_exists",
        RESULT_FAILED_TO_SEND_HTTPS = "hypas_result_failed_to_send_data_with_https";
}
