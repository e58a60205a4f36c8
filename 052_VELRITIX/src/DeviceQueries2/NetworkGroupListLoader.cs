/*
 * Turns the rows of a data reader into a list of network groups, each mapped field by field from
 * named columns, and numbers them with a one-based Index. When a group with id 0 is present it
 * always gets Index 1. The rest are numbered in the order the reader returned them, and only
 * afterwards is the list sorted by GroupId. So Index keeps reader order while list position
 * follows id order.
 */
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using OBROVIK.DataAccess.DbController.Extensions;
using System;
using System.Collections.Generic;
using System.Data;

namespace DeviceQueries2
{
    /// <summary>
    /// Loads the list of network groups
    /// </summary>
    internal sealed class NetworkGroupListLoader
    {
        /// <summary>
        /// Example: rows with ids 5, 0, 3 give id 0 Index 1, id 5 Index 2 and id 3 Index 3; the
        /// returned list is ordered 0, 3, 5 with Index values 1, 3, 2.
        /// </summary>
        internal static IList<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups.NetworkGroup> LoadNetworkGroups(IDataReader dataReader)
        {
            // The mapper is passed as a method group, so each row goes through
            // CreateNetworkGroupSettings.
            List<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups.NetworkGroup> networkGroups = DataReaderMapper.ReadAll(dataReader, CreateNetworkGroupSettings);

            // Find returns only the first group with id 0, or null when there is none.
            VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups.NetworkGroup everyoneGroup = networkGroups.Find(o => o.GroupId == 0);

            int index = 1;
            if (everyoneGroup != null)
            {
                // Removing it first keeps the loop below from numbering it a second time.
                networkGroups.Remove(everyoneGroup);
                everyoneGroup.Index = index++;
            }

            // Numbering continues from 2 when group 0 was found and from 1 otherwise.
            foreach (VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups.NetworkGroup networkGroup in networkGroups)
            {
                networkGroup.Index = index++;
            }

            if (everyoneGroup != null)
            {
                // The sort below overrides this position; GroupId is unsigned, so 0 is the
                // smallest key and comes first either way.
                networkGroups.Insert(0, everyoneGroup);
            }

            // Index values are not renumbered to match the new order. List.Sort is not stable, so
            // groups sharing a GroupId may come out in any order.
            networkGroups.Sort((ng, otherSettings) => ng.GroupId.CompareTo(otherSettings.GroupId));
            return networkGroups;
        }

        /// <summary>
        /// Create Network Group object.
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>Network Group settings object</returns>
        private static VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups.NetworkGroup CreateNetworkGroupSettings(IDataReader dataReader)
        {
            // access_level true maps to Open and false to Restrict. The nested
            // JobAuthorizationSettings block has no new, so it sets properties on the instance the
            // NetworkGroup already holds.
            return new VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups.NetworkGroup()
            {
                GroupId = (uint)dataReader.GetInt32(dataReader.GetOrdinal("network_group_id")),
                Name = dataReader.GetString(dataReader.GetOrdinal("name")),
                AccessLevel = dataReader.GetBoolean(dataReader.GetOrdinal("access_level")) ? AccessLevel.Open : AccessLevel.Restrict,
                JobAuthorizationSettings =
                {
                    IsMonoPrintPermitted = dataReader.GetBoolean(dataReader.GetOrdinal("is_mono_print_permitted")),
                    IsColorPrintPermitted = dataReader.GetBoolean(dataReader.GetOrdinal("is_color_print_permitted")),
                    IsMonoCopyPermitted = dataReader.GetBoolean(dataReader.GetOrdinal("is_mono_copy_permitted")),
                    IsSingleColorCopyPermitted = dataReader.GetBoolean(dataReader.GetOrdinal("is_single_color_copy_permitted")),
                    IsFullColorCopyPermitted = dataReader.GetBoolean(dataReader.GetOrdinal("is_full_color_copy_permitted")),
                    IsSendPermitted = dataReader.GetBoolean(dataReader.GetOrdinal("is_send_permitted")),
                    IsFaxTxPermitted = dataReader.GetBoolean(dataReader.GetOrdinal("is_fax_tx_permitted")),
                    IsStoringInBoxPermitted = dataReader.GetBoolean(dataReader.GetOrdinal("is_storing_in_box_permitted")),
                    IsStoringInMemoryPermitted = dataReader.GetBoolean(dataReader.GetOrdinal("is_storing_in_memory_permitted")),
                    DuplexRestriction = dataReader.GetEnum<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.DuplexRestriction>("duplex_restriction"),
                    CombineRestriction = dataReader.GetEnum<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.CombineRestriction>("combine_restriction"),
                    EcoPrintRestriction = dataReader.GetEnum<VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums.EcoPrintRestriction>("eco_print_restriction")
                }
            };
        }
    }
}
