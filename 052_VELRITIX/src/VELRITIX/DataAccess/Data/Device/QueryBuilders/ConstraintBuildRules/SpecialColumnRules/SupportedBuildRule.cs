/*
 * Translates filters on a set of yes/no capability columns into SQL tests against 0 and 1,
 * treating NULL as no. The filter text is compared with the private enum's names after
 * upper-casing: YES selects 1, while NO or any unrecognised or empty text counts as NO. Only the
 * column is checked when the rule is chosen, so conditions other than equals and does-not-equal
 * reach the inherited LIKE builders.
 */
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;
using System;

namespace VELRITIX.DataAccess.Data.Device.QueryBuilders.ConstraintBuildRules.SpecialColumnRules
{
    internal sealed class SupportedBuildRule : StringColumnBuildRule
    {
        /// <summary>
        /// The enum order fixes the numbers written into the SQL: NO is 0 and YES is 1.
        /// </summary>
        private enum Supported
        {
            NO,
            YES
        }

        /// <summary>
        /// Matches on the column only; unlike the base rule, the condition is not checked.
        /// </summary>
        public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
            => filter.Property.GetColumn() == ColumnsTypes.VanillaDriverSupported ||
            filter.Property.GetColumn() == ColumnsTypes.LocalQueueSupported ||
            filter.Property.GetColumn() == ColumnsTypes.SecureFreedomPortSupported ||
            filter.Property.GetColumn() == ColumnsTypes.ShipmentTicketingSupported ||
            filter.Property.GetColumn() == ColumnsTypes.ShipmentTrackingSupported ||
            filter.Property.GetColumn() == ColumnsTypes.RemoteCertificateEnrollmentSubtaskSupported ||
            filter.Property.GetColumn() == ColumnsTypes.ReleaseProxySupported ||
            filter.Property.GetColumn() == ColumnsTypes.ToneKeySupported ||
            filter.Property.GetColumn() == ColumnsTypes.SnmpPrintEnabled ||
            filter.Property.GetColumn() == ColumnsTypes.PortMonitoringSupported ||
            filter.Property.GetColumn() == ColumnsTypes.RemoteCertTempMigrationSupported;

        protected override string CreateEqualsQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            var result = CheckSupport(value);

            if (!result)
            {
                // Not supported matches both NULL and 0, so a missing value counts as NO.
                return $@" {columnName} IS NULL OR {columnName} = {(int)Supported.NO} ";
            }

            return $@" {columnName} = {(int)Supported.YES} ";
        }

        protected override string CreateDoesNotEqualQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            var result = CheckSupport(value);

            if (!result)
            {
                return $@" {columnName} = {(int)Supported.YES} ";
            }

            // This is the reverse of the YES branch of equals: NULL rows are included, keeping
            // NULL treated as NO.
            return $@" {columnName} = {(int)Supported.NO} OR {columnName} IS NULL ";
        }

        private bool CheckSupport(string value)
        {
            // Enum.IsDefined with a name is case-sensitive, hence ToUpper. For example, "yes"
            // becomes "YES", is defined and gives true, while "maybe" is not defined and gives
            // false.
            if (!string.IsNullOrEmpty(value) && Enum.IsDefined(typeof(Supported), value.ToUpper()))
            {
                return Supported.YES.ToString().Equals(value.ToUpper());
            }

            return false;
        }
    }
}
