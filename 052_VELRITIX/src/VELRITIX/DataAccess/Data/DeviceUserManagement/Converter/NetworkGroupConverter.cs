/*
 * Maps network group rows to NetworkGroup objects and gives them a 1-based Index. The group with
 * id 0, when present, gets 1 and the rest are numbered in read order. The list is then returned
 * sorted by GroupId, so list position and Index can differ.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Erros;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement.Converter
{
    internal sealed class NetworkGroupConverter
    {
        #region Get Network Group

        internal static IList<NetworkGroup> GetNetworkGroups(IDataReader dataReader)
        {
            List<NetworkGroup> networkGroupList = DbEntityConverter.ModelsFrom(dataReader, GetNetworkGroup);

            // Find returns only the first group with id 0. A second group with id 0 would be
            // numbered along with the others.
            NetworkGroup defaultNetworkGroup = networkGroupList.Find(group => group.GroupId == 0);
            int idx = 1;
            if (defaultNetworkGroup != null)
            {
                networkGroupList.Remove(defaultNetworkGroup);
                // Worked example: rows read in the order 5, 0, 3 give group 0 Index 1, then group
                // 5 Index 2 and group 3 Index 3.
                defaultNetworkGroup.Index = idx++;
            }
            foreach (NetworkGroup networkGroup in networkGroupList)
            {
                networkGroup.Index = idx++;
            }

            if (defaultNetworkGroup != null)
            {
                // The default group is put back so it is not lost from the result. The sort below
                // also places it first, because 0 is the smallest uint.
                networkGroupList.Insert(0, defaultNetworkGroup);
            }

            // For the example above the result is 0, 3, 5 with Indexes 1, 3, 2.
            networkGroupList.Sort((n1, n2) => n1.GroupId.CompareTo(n2.GroupId));

            return networkGroupList;
        }

        private static NetworkGroup GetNetworkGroup(IDataReader reader)
        {
            // Each column is read by name, so column order in the query does not matter, but every
            // column listed must exist or GetOrdinal throws. access_level true maps to Detailed
            // and false to Simplified. The nested JobAuthorizationSettings initializer has no new,
            // so it sets properties on the object the new NetworkGroup already holds and throws if
            // that property is null.
            return new NetworkGroup
            {
                GroupId = (uint)reader.GetInt32(reader.GetOrdinal("network_group_id")),
                Name = reader.GetString(reader.GetOrdinal("name")),
                AccessLevel = reader.GetBoolean(reader.GetOrdinal("access_level")) ? AccessLevel.Detailed : AccessLevel.Simplified,
                JobAuthorizationSettings =
                {
                    IsMonoPrintPermitted = reader.GetBoolean(reader.GetOrdinal("is_mono_print_permitted")),
                    IsColorPrintPermitted = reader.GetBoolean(reader.GetOrdinal("is_color_print_permitted")),
                    IsMonoCopyPermitted = reader.GetBoolean(reader.GetOrdinal("is_mono_copy_permitted")),
                    IsSingleColorCopyPermitted = reader.GetBoolean(reader.GetOrdinal("is_single_color_copy_permitted")),
                    IsFullColorCopyPermitted = reader.GetBoolean(reader.GetOrdinal("is_full_color_copy_permitted")),
                    IsSendPermitted = reader.GetBoolean(reader.GetOrdinal("is_send_permitted")),
                    IsFaxTxPermitted = reader.GetBoolean(reader.GetOrdinal("is_fax_tx_permitted")),
                    IsStoringInBoxPermitted = reader.GetBoolean(reader.GetOrdinal("is_storing_in_box_permitted")),
                    IsStoringInMemoryPermitted = reader.GetBoolean(reader.GetOrdinal("is_storing_in_memory_permitted")),
                    DuplexRestriction = reader.GetEnum<DuplexRestriction>("duplex_restriction"),
                    CombineRestriction = reader.GetEnum<CombineRestriction>("combine_restriction"),
                    EcoPrintRestriction = reader.GetEnum<EcoPrintRestriction>("eco_print_restriction")
                }
            };
        }
        #endregion Get Network Group
    }
}
