/*
 * Translates the deprecated search column enum into device list columns and into the search column
 * enum used by search expressions. GetColumns expands either a single choice or AllColumns into an
 * array by calling GetColumn on each member, so the two methods must cover the same members.
 */
#region Using Directives

using System;
using System.Linq;

#endregion

namespace VELRITIX.Utility.DomainModel.DeviceList.Deprecated
{
    /// <summary>
    /// Search column types extension methods.
    /// </summary>
    public static class SearchColumnTypesExtensions
    {

        /// <summary>
        /// Gets the columns associated with the given search column to type.
        /// </summary>
        /// <param name="searchColumn">The search column.</param>
        /// <returns>An array of columns.</returns>
        public static ColumnsTypes[] GetColumns(this SearchColumnTypes searchColumn)
        {
            // A specific column yields a one-element array, e.g. Hostname gives
            // [ColumnsTypes.Hostname]. AllColumns yields every other enum member mapped through
            // GetColumn, in the order Enum.GetValues returns them, which is sorted by underlying
            // value. AllColumns itself is filtered out because GetColumn has no case for it and
            // would throw.
            return searchColumn != SearchColumnTypes.AllColumns
                ? new[] {searchColumn.GetColumn()}
                : Enum.GetValues(typeof(SearchColumnTypes))
                    .Cast<SearchColumnTypes>()
                    .Where(c => c != SearchColumnTypes.AllColumns)
                    .Select(c => c.GetColumn())
                    .ToArray();
        }

        /// <summary>
        /// Gets the column associated with the given search column type.
        /// </summary>
        /// <param name="searchColumn">The search column.</param>
        /// <returns>A column.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">searchColumn</exception>
        public static ColumnsTypes GetColumn(this SearchColumnTypes searchColumn)
        {
            // Each case maps to the ColumnsTypes member with the same or a differently cased name,
            // such as SystemFirmware to Systemfirmware, so the members cannot be matched by name
            // string.
            switch (searchColumn)
            {
                case SearchColumnTypes.AssetNumber:
                    return ColumnsTypes.AssetNumber;
                case SearchColumnTypes.Description:
                    return ColumnsTypes.Description;
                case SearchColumnTypes.Hostname:
                    return ColumnsTypes.Hostname;
                case SearchColumnTypes.IPAddress:
                    return ColumnsTypes.IPAddress;
                case SearchColumnTypes.Location:
                    return ColumnsTypes.Location;
                case SearchColumnTypes.Modelname:
                    return ColumnsTypes.Modelname;
                case SearchColumnTypes.SerialNumber:
                    return ColumnsTypes.SerialNumber;
                case SearchColumnTypes.Tags:
                    return ColumnsTypes.Tags;
                case SearchColumnTypes.SystemFirmware:
                    return ColumnsTypes.Systemfirmware;
                case SearchColumnTypes.EngineFirmware:
                    return ColumnsTypes.EngineFirmware;
                case SearchColumnTypes.ScannerFirmware:
                    return ColumnsTypes.Scannerfirmware;
                case SearchColumnTypes.PanelFirmware:
                    return ColumnsTypes.Panelfirmware;
                // AllColumns, and any member added to the enum without a case here, throws
                // ArgumentOutOfRangeException. Such a new member also makes GetColumns(AllColumns)
                // throw.
                default:
                    throw new ArgumentOutOfRangeException(nameof(searchColumn), searchColumn, null);
            }
        }

        /// <summary>
        /// Gets the column associated with the given search column type.
        /// </summary>
        /// <param name="searchColumn">The search column.</param>
        /// <returns>A column.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">searchColumn</exception>
        public static VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes GetSearchExpressionColumn(this SearchColumnTypes searchColumn)
        {
            // Unlike GetColumn, this mapping keeps AllColumns. The return type is written with its
            // full namespace to name the enum in VELRITIX.Utility.DomainModel.DeviceList.
            switch (searchColumn)
            {
                case SearchColumnTypes.AllColumns:
                    return VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes.AllColumns;
                case SearchColumnTypes.AssetNumber:
                    return VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes.AssetNumber;
                case SearchColumnTypes.Description:
                    return VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes.Description;
                case SearchColumnTypes.Hostname:
                    return VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes.Hostname;
                case SearchColumnTypes.IPAddress:
                    return VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes.IPAddress;
                case SearchColumnTypes.Location:
                    return VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes.Location;
                case SearchColumnTypes.Modelname:
                    return VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes.Modelname;
                case SearchColumnTypes.SerialNumber:
                    return VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes.SerialNumber;
                case SearchColumnTypes.Tags:
                    return VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes.Tags;
                case SearchColumnTypes.SystemFirmware:
                    // As in GetColumn, the firmware targets are lowercase after the first word,
                    // e.g. SystemFirmware maps to Systemfirmware.
                    return VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes.Systemfirmware;
                case SearchColumnTypes.EngineFirmware:
                    return VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes.EngineFirmware;
                case SearchColumnTypes.ScannerFirmware:
                    return VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes.Scannerfirmware;
                case SearchColumnTypes.PanelFirmware:
                    return VELRITIX.Utility.DomainModel.DeviceList.SearchColumnTypes.Panelfirmware;
                // An undefined value, such as an integer cast to the enum, throws
                // ArgumentOutOfRangeException carrying that value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(searchColumn), searchColumn, null);
            }
        }
    }
}
