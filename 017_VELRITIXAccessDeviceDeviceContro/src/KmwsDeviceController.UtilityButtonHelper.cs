/*
 * Filters the utility button names held in property values so that only buttons whose property
 * keys are present remain. CorrectUtilityButtons collects the entries whose key is one of the
 * listed codes. It reads the names from the first collected entry and removes names whose codes
 * are absent from the dictionary. It then overwrites every collected entry's list with the result.
 * The values are changed in place, and the dictionary's keys stay as they are.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.AccessDevice.DeviceController
{
    internal sealed class UtilityButtonHelper
    {
        /// <summary>
        /// No single name is removed for 30307 or 30316; together they decide whether "PROGRAM" is
        /// removed.
        /// </summary>
        private static readonly int[] UTILITY_BUTTONS = {
                                                        30303,
                                                        30304,
                                                        30305,
                                                        30306,
                                                        30307,
                                                        30308,
                                                        30309,
                                                        30310,
                                                        30316 };

        public static void CorrectUtilityButtons(Dictionary<KmwsDeviceController.KmwsProperty, Object> propertyRef)
        {
            var properties = new List<KeyValuePair<KmwsDeviceController.KmwsProperty, Object>>();
            var keys = new List<int>();
            foreach (var entity in propertyRef)
            {
                if (UTILITY_BUTTONS.Contains(entity.Key.getPropertyKey()))
                {
                    properties.Add(entity);
                    keys.Add(entity.Key.getPropertyKey());
                }
            }
            // If no utility key is present, the dictionary is left untouched.
            if(properties.Count > 0)
            {
                List<string> utilButtons = GetCurrentUtilityButtons(properties);
                RemoveUnavailableItems(utilButtons, keys);
                AssignCorrectedUtilityButtons(properties, utilButtons);
            }
        }

        private static List<string> GetCurrentUtilityButtons(IList<KeyValuePair<KmwsDeviceController.KmwsProperty, Object>> properties)
        {
            List<string> utilButtons = new List<string>();

            // The names come from whichever matching entry the dictionary enumerates first. A
            // value that is not an ICollection yields an empty list, which then empties every
            // list. A non-string element makes Cast throw InvalidCastException.
            var value = properties[0].Value as ICollection;
            if (value != null)
            {
                utilButtons.AddRange(value.Cast<string>());
            }

            return utilButtons;
        }

        private static void RemoveUnavailableItems(ICollection<string> utilButtons, IEnumerable<int> keys)
        {
            // The disable list holds the codes that are absent. Example: keys {30303, 30307} leave
            // 30316 in it but not 30307, so "PROGRAM" stays and "STATUS" stays, while "HELP",
            // "LANGUAGE" and others are removed.
            var disable = UTILITY_BUTTONS.Except(keys).ToList();
            if (disable.Contains(30307) && 
                disable.Contains(30316))
            {
                utilButtons.Remove("PROGRAM");
            }
            
            foreach (var disableKey in disable)
            {
                switch (disableKey)
                {
                    case 30303:
                        // Remove drops only the first matching name, so a duplicated name keeps
                        // its later copies.
                        utilButtons.Remove("STATUS");
                        break;
                    case 30304:
                        utilButtons.Remove("HELP");
                        break;
                    case 30305:
                        utilButtons.Remove("LANGUAGE");
                        break;
                    case 30306:
                        utilButtons.Remove("ACCESSIBILITY");
                        break;
                    case 30308:
                        utilButtons.Remove("DIGITAL_NOTE");
                        break;
                    case 30309:
                        utilButtons.Remove("SYSTEM");
                        break;
                    case 30310:
                        utilButtons.Remove("REFERENCE");
                        break;
                }
            }
        }

        private static void AssignCorrectedUtilityButtons(IEnumerable<KeyValuePair<KmwsDeviceController.KmwsProperty, Object>> properties, 
                                                          List<string> utilButtons)
        {
            foreach (var property in properties)
            {
                var list = property.Value as IList;
                if (list != null)
                {
                    // Clearing is safe even for the entry the names were read from, because
                    // utilButtons is a separate list. Values that are not an IList are skipped.
                    list.Clear();
                    foreach (var item in utilButtons)
                    {
                        list.Add(item);
                    }
                }
            }
        }
    }
}
