/*
 * Turns a filter on the certificate-enrolled column into an SQL comparison against a parameter
 * holding 0. The value "Enrolled", in any letter case, yields column > parameter, and any other
 * value yields column = parameter.
 */
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;
using System;

namespace VELRITIX.DataAccess.Data.Device.QueryBuilders.ConstraintBuildRules.SpecialColumnRules
{
    internal sealed class CertificateEnrolledBuildRule : ConstraintBuildRule
    {
        public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
            => filter.Property.GetColumn() == ColumnsTypes.CertificateEnrolled;

        public override string CreateQueryPart(QueryBuilderContext context, string columnName, Filter<SearchColumnTypes> filter)
        {
            var id = context.GetOrCreateParameter(0);

            if (string.Equals(filter.Value, "Enrolled", StringComparison.OrdinalIgnoreCase))
            {
                return $"{columnName} > {id}";
            }
            else
            {
                // Any other text lands here, including null or empty, because string.Equals then
                // returns false.
                return $"{columnName} = {id}";
            }
        }
    }
}
