namespace VELRITIX.AccessDevice.NetworkGroupsController.Assets
{
    using DeviceController;
    using Models.Enums;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Utility.DomainModel.DeviceUsersManagement.Enum;

    /// <summary>
    /// Provides methods for getting password types.
    /// </summary>
    public static class PasswordTypesUtil
    {
        /// <summary>
        /// Gets the available password types.
        /// </summary>
        /// <param name="modelName">The model name.</param>
        /// <param name="allowPinLogin">Whether to retrieve pin login or not.</param>
        /// <returns>Available password types.</returns>
        public static IEnumerable<PasswordLoginType> GetAvailablePasswordTypes(string modelName, bool allowPinLogin)
        {
            // The names come from the device controller for the model, so the result depends on
            // what that device reports and may be empty.
            return ToPasswordTypes(GetPasswordTypeNames(modelName), allowPinLogin);
        }

        /// <summary>
        /// Gets password types from the string list.
        /// </summary>
        /// <param name="names">The password type names.</param>
		/// <param name="allowPinLogin">Whether to retrieve pin login or not.</param>
        /// <returns>Password types.</returns>
        private static IEnumerable<PasswordLoginType> ToPasswordTypes(IEnumerable<string> names, bool allowPinLogin)
        {
            List<PasswordLoginType> types = new List<PasswordLoginType>();

            foreach (string name in names)
            {
                // "Use PIN" is dropped unless PIN login is allowed; every other name is always
                // kept.
                if (!name.Equals("Use PIN") || allowPinLogin)
                {
                    // A name missing from PasswordTypeMap throws KeyNotFoundException here, so the
                    // device must report only the four mapped strings, apart from the filtered
                    // STUB entries.
                    types.Add(PasswordTypeMap[name]);
                }
            }

            return types;
        }

        /// <summary>
        /// Gets available password types from the device.
        /// </summary>
        /// <param name="modelName">The model name.</param>
        /// <returns>A list of password types.</returns>
        private static List<string> GetPasswordTypeNames(string modelName)
        {
            List<string> names = new List<string>();

            RequestResult result = (RequestResult)DeviceController.GetController(modelName).GetProperty(PropertyType.PAC_PasswordType);
            // A null or empty vector leaves the list empty, and the caller then returns no types.
            if (result.VectorValue != null && result.VectorValue.Count > 0)
            {
                foreach (string value in result.VectorValue)
                {
                    // Entries containing "STUB" anywhere in the text are skipped and never reach
                    // the map lookup.
                    if (!value.Contains("STUB"))
                    {
                        names.Add(value);
                    }
                }
            }

            return names;
        }

        /// <summary>
        /// Mapping of string -> type
        /// </summary>
        private static Dictionary<string, PasswordLoginType> PasswordTypeMap = new Dictionary<string, PasswordLoginType>
        {
            { "Off", PasswordLoginType.OFF },
            { "On", PasswordLoginType.ON },
            { "Use password", PasswordLoginType.USE_PASSWORD },
            { "Use PIN", PasswordLoginType.USE_PIN }
        };
    }
}
