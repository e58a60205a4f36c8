/*
 * Maps an operation status to its localization key and loads embedded text resources from a type's
 * assembly.
 */
using System.Reflection;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.Notifications.Helpers
{
    public static class MessageUtils
    {
        /// <summary>
        /// Failed, and any value not listed, including an undefined enum value, falls through to
        /// MAILNOTIFY_FAILED.
        /// </summary>
        public static string GetResultKey(this OperationStatus status)
        {
            switch (status)
            {
                case OperationStatus.Success:
                    return "MAILNOTIFY_SUCCESS";
                case OperationStatus.SkippedProcessing:
                    return "MAILNOTIFY_SUCCESS_SKIPPED";
                case OperationStatus.Cancelled:
                    return "MAILNOTIFY_CANCELLED";
                case OperationStatus.Failed:
                default:
                    return "MAILNOTIFY_FAILED";
            }
        }

        /// <summary>
        /// T selects only the assembly to search. The name is resolved by the common resource
        /// loader.
        /// </summary>
        public static string LoadResource<T>(string name)
        {
            return Utils.LoadResource(GetAssembly<T>(), name);
        }

        private static Assembly GetAssembly<TType>()
        {
            return typeof(TType).GetTypeInfo().Assembly;
        }
    }
}
