/*
 * Extension helpers that add a device property to a set map only when the nullable value is
 * present, so unset fields are never sent.
 */
using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Helper
{
    public static class SetAuthenticationSettingsHelper
    {
        public static void AddBoolProperty(this Dictionary<int, object> setDictionary, int propertyId, bool? value)
        {
            if (value.HasValue)
            {
                // Booleans go to the device as the text "On" or "Off"; a repeated id makes
                // Dictionary.Add throw.
                setDictionary.Add(propertyId, value.Value ? "On" : "Off");
            }
        }

        public static void AddIntProperty(this Dictionary<int, object> setDictionary, int propertyId, int? value)
        {
            if (value.HasValue)
            {
                setDictionary.Add(propertyId, value.Value);
            }
        }
    }
}
