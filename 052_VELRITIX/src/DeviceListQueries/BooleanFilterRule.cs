/*
 * Turns YES/NO filter values on device capability columns into SQL comparisons against the stored
 * integers 1 and 0, with NULL counted as not supported. CanCreateQueryPart accepts only the listed
 * capability columns and does not consult the base check. The equality overrides then map the text
 * through isSupport.
 */
using VELRITIX.DataAccess.Data.Device.QueryBuilders;
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;
using DeviceQueries3;

namespace DeviceListQueries
{
    internal sealed class BooleanFilterRule : WildcardConstraintRule
    {
        public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
        {
            return 
                filter.Property.GetColumn() == ColumnsTypes.DEVICELIST_INFRARED_CAPABILITIES ||
                filter.Property.GetColumn() == ColumnsTypes.LAN_TAB_INFRARED_CAPABILITIES ||
                filter.Property.GetColumn() == ColumnsTypes.LAN_LIST_TAB_V2_INFRARED_CAPABILITIES ||
                
                filter.Property.GetColumn() == ColumnsTypes.DEVICELIST_DIRECT_PRINT_CAPABILITIES ||
                filter.Property.GetColumn() == ColumnsTypes.LAN_TAB_DIRECT_PRINT_CAPABILITIES ||
                filter.Property.GetColumn() == ColumnsTypes.LAN_LIST_TAB_V2_DIRECT_PRINT_CAPABILITIES ||

                filter.Property.GetColumn() == ColumnsTypes.DEVICELIST_PC_SCAN_CAPABILITIES ||
                filter.Property.GetColumn() == ColumnsTypes.LAN_TAB_PC_SCAN_CAPABILITIES ||
                filter.Property.GetColumn() == ColumnsTypes.LAN_LIST_TAB_V2_PC_SCAN_CAPABILITIES ||
                
                filter.Property.GetColumn() == ColumnsTypes.DEVICELIST_APP_LAUNCH_CAPABILITIES ||
                filter.Property.GetColumn() == ColumnsTypes.LAN_TAB_APP_LAUNCH_CAPABILITIES
                
                ;
        }

        protected override string EqualsPattern(QueryBuilderContext context, string columnName, string value)
        {
            // Anything other than yes, including no, empty or unknown text, is matched as the
            // not-supported case, which is NULL or 0.
            if (!isSupport(value))
                return $" {columnName} IS NULL OR {columnName} = {NO} ";

            return $" {columnName} = {YES} ";
        }

        protected override string NotEqualsPattern(QueryBuilderContext context, string columnName, string value)
        {
            // The negation of not supported leaves only rows stored as 1, because a NULL column
            // also counts as not supported.
            if (!isSupport(value))
                return $" {columnName} = {YES} ";

            return $" {columnName} = {NO} OR {columnName} IS NULL ";
        }

        private bool isSupport(string value)
        {
            // Enum.IsDefined is case-sensitive for strings, so the text is upper-cased first.
            // "yes" and "Yes" give true, while "no" and "maybe" give false.
            if ( !string.IsNullOrEmpty(value) && System.Enum.IsDefined(typeof(Supported), value.ToUpper()))
                return Supported.YES.ToString().Equals(value.ToUpper());

            return false;
        }

        enum Supported
        {
            NO,
            YES
        }

        /// <summary>
        /// These integers are written straight into the SQL text, not bound as parameters.
        /// </summary>
        const int NO = 0;
        const int YES = 1;
    }
}
