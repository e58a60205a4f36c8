/*
 * Builds SQL conditions for the device-status column by reusing the generic enum rule, with
 * Offline as the one special value. Equals Offline becomes a chain of LIKE tests over six status
 * codes, and does-not-equal Offline becomes a single LIKE test on the Unavailable code. Every
 * other value goes to the base rule unchanged.
 */
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.DataAccess.Data.Device.QueryBuilders.ConstraintBuildRules.SpecialColumnRules
{
    internal sealed class DeviceStatusBuildRule : EnumColumnBuildRule<DeviceStatus>
    {
        public DeviceStatusBuildRule()
            :base(ColumnsTypes.DeviceStatus)
        {
        }

        protected override string CreateEqualsQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            // The base class turns the filter text into a number, which is compared with Offline's
            // integer value. The status codes are written into the SQL text as integer literals,
            // not as parameters.
            if (GetSearchParameterValue(value) == (int)DeviceStatus.Offline)
            {
                return $@"{columnName} LIKE {(int)DeviceStatus.Active} OR
                          {columnName} LIKE {(int)DeviceStatus.Inactive} OR
                          {columnName} LIKE {(int)DeviceStatus.Disabled} OR
                          {columnName} LIKE {(int)DeviceStatus.DhcpLeaseFailed} OR
                          {columnName} LIKE {(int)DeviceStatus.DhcpLeaseExpired} OR
                          {columnName} LIKE {(int)DeviceStatus.Missing}";
            }

            return base.CreateEqualsQueryPart(context, columnName, value);
        }

        protected override string CreateDoesNotEqualQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            // Does-not-equal Offline keeps only rows whose status matches the Unavailable code.
            if (GetSearchParameterValue(value) == (int)DeviceStatus.Offline)
            {
                return $@"{columnName} LIKE {(int)DeviceStatus.Unavailable}";
            }

            return base.CreateDoesNotEqualQueryPart(context, columnName, value);
        }
    }
}
