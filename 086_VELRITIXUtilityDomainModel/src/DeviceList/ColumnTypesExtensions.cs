/*
 * Attaches per-column behaviour to the ColumnsTypes enum as extension methods. The methods
 * translate a column into its search-expression counterpart, check whether a filter value given as
 * text fits the column's kind of data, and prune a column list to the columns a feature set
 * supports. Feature support comes from ColumnSupportedAttribute placed on enum members: the static
 * constructor reads these attributes once by reflection into a private dictionary, which
 * RemoveUnsupported then only reads. The other two methods are plain switches and use no shared
 * state, and no method needs another to be called first.
 */
using System.Reflection;
using OBROVIK.Utility.DomainModel.FeatureSupport;

namespace VELRITIX.Utility.DomainModel.DeviceList;

using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Search;

/// <summary>
/// Because the class is static and non-generic, its methods can be called as extensions, such as
/// column.IsValid(value) or columns.RemoveUnsupported(set).
/// </summary>
public static class ColumnTypesExtensions
{
    /// <summary>
    /// Maps each enum member that carries a ColumnSupportedAttribute to that attribute's feature
    /// sets. A member with no attribute has no key, and RemoveUnsupported treats a missing key as
    /// supported for every feature set.
    /// </summary>
    private static readonly Dictionary<ColumnsTypes, FeatureSet[]> columnSupportedFeatures;

    /// <summary>
    /// The runtime runs this once, before the first use of any member of the class, so the
    /// dictionary is complete before RemoveUnsupported reads it. If it throws, every later use of
    /// the class fails with a TypeInitializationException.
    /// </summary>
    static ColumnTypesExtensions()
    {
        columnSupportedFeatures = new Dictionary<ColumnsTypes, FeatureSet[]>();

        // For an enum, GetFields returns one public static field per member. It also returns the
        // public instance field that holds the underlying value. That instance field carries no
        // attribute, so the length check below skips it before GetValue(null), which only works on
        // a static field.
        var columnsTypesInfo = typeof(ColumnsTypes).GetFields();

        foreach (var columnsTypeInfo in columnsTypesInfo)
        {
            // With inherit false, only attributes placed directly on the member are read.
            object[] attributes = columnsTypeInfo.GetCustomAttributes(
                typeof(ColumnSupportedAttribute), false);

            // With AllowMultiple set to false the array holds zero or one attribute, so this test
            // keeps exactly the members that are marked.
            if (attributes == null || attributes.Length != 1) continue;

            // GetValue(null) reads the member's boxed enum value. Two members with the same
            // numeric value would produce the same key.
            var columnType = (ColumnsTypes)columnsTypeInfo.GetValue(null);
            var set = ((ColumnSupportedAttribute)attributes[0]).FeatureSet;

            // The indexer assigns rather than adds, so a repeated key overwrites the earlier entry
            // instead of throwing. Which entry wins then depends on the order GetFields returns,
            // and that order is not fixed.
            columnSupportedFeatures[columnType] = set;
        }
    }

    /// <summary>
    /// Translates a device-list column into the search layer's column enum by matching member names
    /// one to one. Columns with no case here, such as IdManufacturer and Brand, fall to the default
    /// and throw, even though Map gives them a stored name. A new column needs a case here, as well
    /// as a Map entry, before it can be turned into a search column.
    /// </summary>
    public static SearchColumnTypes GetSearchExpressionColumn(this ColumnsTypes searchColumn)
    {
        switch (searchColumn)
        {
            case ColumnsTypes.Addressbook:
                return SearchColumnTypes.Addressbook;
            case ColumnsTypes.AssetNumber:
                return SearchColumnTypes.AssetNumber;
            case ColumnsTypes.BlackAndWhiteprintedpages:
                return SearchColumnTypes.BlackAndWhiteprintedpages;
            case ColumnsTypes.Browserfirmware:
                return SearchColumnTypes.Browserfirmware;
            case ColumnsTypes.ColorBlackAndWhite:
                return SearchColumnTypes.ColorBlackAndWhite;
            case ColumnsTypes.Copierprintedpages:
                return SearchColumnTypes.Copierprintedpages;
            case ColumnsTypes.Copierscannedpages:
                return SearchColumnTypes.Copierscannedpages;
            case ColumnsTypes.Description:
                return SearchColumnTypes.Description;
            case ColumnsTypes.Documentbox:
                return SearchColumnTypes.Documentbox;
            case ColumnsTypes.Duplex:
                return SearchColumnTypes.Duplex;
            case ColumnsTypes.FAX:
                return SearchColumnTypes.FAX;
            case ColumnsTypes.FAXfirmwarePort1:
                return SearchColumnTypes.FAXfirmwarePort1;
            case ColumnsTypes.FAXfirmwarePort2:
                return SearchColumnTypes.FAXfirmwarePort2;
            case ColumnsTypes.FAXscannedpages:
                return SearchColumnTypes.FAXscannedpages;
            case ColumnsTypes.FAXiFAXprintedpages:
                return SearchColumnTypes.FAXiFAXprintedpages;
            case ColumnsTypes.Fullcolorprintedpages:
                return SearchColumnTypes.Fullcolorprintedpages;
            case ColumnsTypes.FullcolorprintedpagesLevel1:
                return SearchColumnTypes.FullcolorprintedpagesLevel1;
            case ColumnsTypes.FullcolorprintedpagesLevel2:
                return SearchColumnTypes.FullcolorprintedpagesLevel2;
            case ColumnsTypes.FullcolorprintedpagesLevel3:
                return SearchColumnTypes.FullcolorprintedpagesLevel3;
			case ColumnsTypes.HDDSSD:
                return SearchColumnTypes.HDDSSD;
            case ColumnsTypes.Hostname:
                return SearchColumnTypes.Hostname;
            case ColumnsTypes.HYPASEMDAPI:
                return SearchColumnTypes.HYPASEMDAPI;
            case ColumnsTypes.IPAddress:
                return SearchColumnTypes.IPAddress;
            case ColumnsTypes.Joblog:
                return SearchColumnTypes.Joblog;
            case ColumnsTypes.Location:
                return SearchColumnTypes.Location;
            case ColumnsTypes.MACaddress:
                return SearchColumnTypes.MACaddress;
            case ColumnsTypes.Modelname:
                return SearchColumnTypes.Modelname;
            case ColumnsTypes.NICfirmware:
                return SearchColumnTypes.NICfirmware;
            case ColumnsTypes.Otherscannedpages:
                return SearchColumnTypes.Otherscannedpages;
            case ColumnsTypes.Panelfirmware:
                return SearchColumnTypes.Panelfirmware;
            case ColumnsTypes.Printspeed:
                return SearchColumnTypes.Printspeed;
            case ColumnsTypes.Printerprintedpages:
                return SearchColumnTypes.Printerprintedpages;
            case ColumnsTypes.Punch:
                return SearchColumnTypes.Punch;
            case ColumnsTypes.Scan:
                return SearchColumnTypes.Scan;
            case ColumnsTypes.Scannerfirmware:
                return SearchColumnTypes.Scannerfirmware;
            case ColumnsTypes.SerialNumber:
                return SearchColumnTypes.SerialNumber;
            case ColumnsTypes.SingleColorprintedpages:
                return SearchColumnTypes.SingleColorprintedpages;
            case ColumnsTypes.Staple:
                return SearchColumnTypes.Staple;
            case ColumnsTypes.Status:
                return SearchColumnTypes.Status;
            case ColumnsTypes.Systemfirmware:
                return SearchColumnTypes.Systemfirmware;
            case ColumnsTypes.TonerlevelBlack:
                return SearchColumnTypes.TonerlevelBlack;
            case ColumnsTypes.TonerlevelCyan:
                return SearchColumnTypes.TonerlevelCyan;
            case ColumnsTypes.TonerlevelYellow:
                return SearchColumnTypes.TonerlevelYellow;
            case ColumnsTypes.TonerlevelMagenta:
                return SearchColumnTypes.TonerlevelMagenta;
            case ColumnsTypes.TonerlevelBlack2:
                return SearchColumnTypes.TonerlevelBlack2;
            case ColumnsTypes.TonerlevelCyan2:
                return SearchColumnTypes.TonerlevelCyan2;
            case ColumnsTypes.TonerlevelYellow2:
                return SearchColumnTypes.TonerlevelYellow2;
            case ColumnsTypes.TonerlevelMagenta2:
                return SearchColumnTypes.TonerlevelMagenta2;
            case ColumnsTypes.TotalMemory:
                return SearchColumnTypes.TotalMemory;
            case ColumnsTypes.Totalprintedpages:
                return SearchColumnTypes.Totalprintedpages;
            case ColumnsTypes.Totalscannedpages:
                return SearchColumnTypes.Totalscannedpages;
            case ColumnsTypes.Userlist:
                return SearchColumnTypes.Userlist;
            case ColumnsTypes.DiscoveredOn:
                return SearchColumnTypes.DiscoveredOn;
            case ColumnsTypes.TonerPrediction:
                return SearchColumnTypes.TonerPrediction;
            case ColumnsTypes.Toner2Prediction:
                return SearchColumnTypes.Toner2Prediction;
            case ColumnsTypes.Tags:
                return SearchColumnTypes.Tags;
            case ColumnsTypes.EngineFirmware:
                return SearchColumnTypes.EngineFirmware;
            case ColumnsTypes.ServerUrl:
                return SearchColumnTypes.ServerUrl;
            case ColumnsTypes.ManagementStatus:
                return SearchColumnTypes.ManagementStatus;
            case ColumnsTypes.BrandName:
                return SearchColumnTypes.BrandName;
            case ColumnsTypes.BlackTonerRemainingDays:
                return SearchColumnTypes.BlackTonerRemainingDays;
            case ColumnsTypes.CyanTonerRemainingDays:
                return SearchColumnTypes.CyanTonerRemainingDays;
            case ColumnsTypes.YellowTonerRemainingDays:
                return SearchColumnTypes.YellowTonerRemainingDays;
            case ColumnsTypes.MagentaTonerRemainingDays:
                return SearchColumnTypes.MagentaTonerRemainingDays;
            case ColumnsTypes.Black2TonerRemainingDays:
                return SearchColumnTypes.Black2TonerRemainingDays;
            case ColumnsTypes.Cyan2TonerRemainingDays:
                return SearchColumnTypes.Cyan2TonerRemainingDays;
            case ColumnsTypes.Yellow2TonerRemainingDays:
                return SearchColumnTypes.Yellow2TonerRemainingDays;
            case ColumnsTypes.Magenta2TonerRemainingDays:
                return SearchColumnTypes.Magenta2TonerRemainingDays;
            case ColumnsTypes.CertificateEnrolled:
                return SearchColumnTypes.CertificateEnrolled;
            case ColumnsTypes.LastSeen:
                return SearchColumnTypes.LastSeen;
            case ColumnsTypes.SecurityKit:
                return SearchColumnTypes.SecurityKit;
            case ColumnsTypes.DocumentGuardKit:
                return SearchColumnTypes.DocumentGuardKit;
            case ColumnsTypes.InternetFaxKit:
                return SearchColumnTypes.InternetFaxKit;
            case ColumnsTypes.IcCardAuthenticationKit:
                return SearchColumnTypes.IcCardAuthenticationKit;
            case ColumnsTypes.ThinprintKit:
                return SearchColumnTypes.ThinprintKit;
            case ColumnsTypes.PrinterEmulationKit:
                return SearchColumnTypes.PrinterEmulationKit;
            case ColumnsTypes.SecurityKitF:
                return SearchColumnTypes.SecurityKitF;
            case ColumnsTypes.SearchablePdfKit:
                return SearchColumnTypes.SearchablePdfKit;
            case ColumnsTypes.Fips1402IpSecKit:
                return SearchColumnTypes.Fips1402IpSecKit;
            case ColumnsTypes.ManagedDevice:
                return SearchColumnTypes.ManagedDevice;
            case ColumnsTypes.PrintTotal:
                return SearchColumnTypes.PrintTotal;
            case ColumnsTypes.PrintFullColor:
                return SearchColumnTypes.PrintFullColor;
            case ColumnsTypes.PrintFullColorLevel1:
                return SearchColumnTypes.PrintFullColorLevel1;
            case ColumnsTypes.PrintFullColorLevel2:
                return SearchColumnTypes.PrintFullColorLevel2;
            case ColumnsTypes.PrintFullColorLevel3:
                return SearchColumnTypes.PrintFullColorLevel3;
            case ColumnsTypes.PrintSingleColor:
                return SearchColumnTypes.PrintSingleColor;
            case ColumnsTypes.PrintMonoColor:
                return SearchColumnTypes.PrintMonoColor;
            case ColumnsTypes.CopyTotal:
                return SearchColumnTypes.CopyTotal;
            case ColumnsTypes.CopyFullColor:
                return SearchColumnTypes.CopyFullColor;
            case ColumnsTypes.CopyFullColorLevel1:
                return SearchColumnTypes.CopyFullColorLevel1;
            case ColumnsTypes.CopyFullColorLevel2:
                return SearchColumnTypes.CopyFullColorLevel2;
            case ColumnsTypes.CopyFullColorLevel3:
                return SearchColumnTypes.CopyFullColorLevel3;
            case ColumnsTypes.CopySingleColor:
                return SearchColumnTypes.CopySingleColor;
            case ColumnsTypes.CopyMonoColor:
                return SearchColumnTypes.CopyMonoColor;
            case ColumnsTypes.FaxReceive:
                return SearchColumnTypes.FaxReceive;
            case ColumnsTypes.ScanTotal:
                return SearchColumnTypes.ScanTotal;
            case ColumnsTypes.ScanCopy:
                return SearchColumnTypes.ScanCopy;
            case ColumnsTypes.ScanFax:
                return SearchColumnTypes.ScanFax;
            case ColumnsTypes.ScanOther:
                return SearchColumnTypes.ScanOther;
            case ColumnsTypes.FaxTransmissionPages:
                return SearchColumnTypes.FaxTransmissionPages;
            case ColumnsTypes.FaxTransmissionTime:
                return SearchColumnTypes.FaxTransmissionTime;

            // The exception carries the rejected column as its actual value, so the message names
            // the member that has no case.
            default:
                throw new ArgumentOutOfRangeException(nameof(searchColumn), searchColumn, null);
        }
    }

    /// <summary>
    /// Checks a filter value given as text against the kind of data stored for the column, choosing
    /// a FilterValueValidator routine by column group. In each group that has a range form, the
    /// single-value check runs first and the range check runs only if that fails, because ||
    /// short-circuits. Any column not listed returns true, so text columns such as Modelname or
    /// IPAddress accept every value here.
    /// </summary>
    public static bool IsValid(this ColumnsTypes property, string value)
    {
        switch (property)
        {
            // Flag columns: a value is accepted only by the boolean check. This group includes
            // ManagedDevice but not IsLocalDeviceAgent, which falls to the default and accepts any
            // text.
            case ColumnsTypes.Addressbook:
            case ColumnsTypes.ColorBlackAndWhite:
            case ColumnsTypes.Documentbox:
            case ColumnsTypes.Duplex:
            case ColumnsTypes.FAX:
            case ColumnsTypes.HDDSSD:
            case ColumnsTypes.Joblog:
            case ColumnsTypes.Punch:
            case ColumnsTypes.Scan:
            case ColumnsTypes.Staple:
            case ColumnsTypes.Userlist:
            case ColumnsTypes.ManagedDevice:
                return FilterValueValidator.IsValidBool(value);

            // Level, speed and memory columns take either one int value or an int range. The two
            // average toner columns are checked here as well.
            case ColumnsTypes.Printspeed:
            case ColumnsTypes.TonerlevelBlack:
            case ColumnsTypes.TonerlevelCyan:
            case ColumnsTypes.TonerlevelYellow:
            case ColumnsTypes.TonerlevelMagenta:
            case ColumnsTypes.TotalMemory:
            case ColumnsTypes.AverageTonerLevel:
            case ColumnsTypes.TonerlevelBlack2:
            case ColumnsTypes.TonerlevelCyan2:
            case ColumnsTypes.TonerlevelYellow2:
            case ColumnsTypes.TonerlevelMagenta2:
            case ColumnsTypes.AverageToner2Level:
                return FilterValueValidator.IsValidInt(value) || FilterValueValidator.IsValidIntRange(value);

            // Page and fax counter columns use the long single-value and long range checks instead
            // of the int checks used for the levels above.
            case ColumnsTypes.BlackAndWhiteprintedpages:
            case ColumnsTypes.Copierprintedpages:
            case ColumnsTypes.Copierscannedpages:
            case ColumnsTypes.FAXscannedpages:
            case ColumnsTypes.FAXiFAXprintedpages:
            case ColumnsTypes.Fullcolorprintedpages:
            case ColumnsTypes.FullcolorprintedpagesLevel1:
            case ColumnsTypes.FullcolorprintedpagesLevel2:
            case ColumnsTypes.FullcolorprintedpagesLevel3:
            case ColumnsTypes.Otherscannedpages:
            case ColumnsTypes.Printerprintedpages:
            case ColumnsTypes.SingleColorprintedpages:
            case ColumnsTypes.Totalprintedpages:
            case ColumnsTypes.Totalscannedpages:
            case ColumnsTypes.PrintTotal:
            case ColumnsTypes.PrintFullColor:
            case ColumnsTypes.PrintFullColorLevel1:
            case ColumnsTypes.PrintFullColorLevel2:
            case ColumnsTypes.PrintFullColorLevel3:
            case ColumnsTypes.PrintSingleColor:
            case ColumnsTypes.PrintMonoColor:
            case ColumnsTypes.CopyTotal:
            case ColumnsTypes.CopyFullColor:
            case ColumnsTypes.CopyFullColorLevel1:
            case ColumnsTypes.CopyFullColorLevel2:
            case ColumnsTypes.CopyFullColorLevel3:
            case ColumnsTypes.CopySingleColor:
            case ColumnsTypes.CopyMonoColor:
            case ColumnsTypes.FaxReceive:
            case ColumnsTypes.ScanTotal:
            case ColumnsTypes.ScanCopy:
            case ColumnsTypes.ScanFax:
            case ColumnsTypes.ScanOther:
            case ColumnsTypes.FaxTransmissionPages:
            case ColumnsTypes.FaxTransmissionTime:
                return FilterValueValidator.IsValidLong(value) || FilterValueValidator.IsValidLongRange(value);

            // Only the two date columns use the date-time check. There is no range alternative, so
            // any value must pass IsValidDateTime itself.
            case ColumnsTypes.DiscoveredOn:
            case ColumnsTypes.LastSeen:
                return FilterValueValidator.IsValidDateTime(value);

            // Toner prediction and remaining-days columns, for both the first and the second toner
            // sets, share one validator pair: a single prediction or a prediction range.
            case ColumnsTypes.TonerPrediction:
            case ColumnsTypes.BlackTonerRemainingDays:
            case ColumnsTypes.CyanTonerRemainingDays:
            case ColumnsTypes.YellowTonerRemainingDays:
            case ColumnsTypes.MagentaTonerRemainingDays:
            case ColumnsTypes.Black2TonerRemainingDays:
            case ColumnsTypes.Cyan2TonerRemainingDays:
            case ColumnsTypes.Yellow2TonerRemainingDays:
            case ColumnsTypes.Magenta2TonerRemainingDays:
            case ColumnsTypes.Toner2Prediction:
                return FilterValueValidator.IsValidTonerPrediction(value) || FilterValueValidator.IsValidTonerPredictionRange(value);

            // This covers the string columns, Status, Tags, the certificate columns and any member
            // added to the enum without a case here. A new numeric column therefore accepts any
            // text until it is listed in a group above.
            default:
                return true;
        }
    }

    /// <summary>
    /// Removes, in place, every column that is marked with ColumnSupportedAttribute and whose list
    /// lacks featureSet. Unmarked columns always stay, and RemoveAll drops every copy of a removed
    /// column. For example, a column marked with two feature sets is kept when either of those is
    /// passed and removed when a third is passed.
    /// </summary>
    public static void RemoveUnsupported(this List<ColumnsTypes> columns, FeatureSet featureSet)
    {
        columns.RemoveAll(a =>
        {
            FeatureSet[] featureSetColumnSupportedFeatures;

            // Array.IndexOf compares with Equals and returns -1 when the value is absent. A column
            // whose attribute was given no arguments has an empty array, so it is removed for
            // every featureSet.
            return columnSupportedFeatures.TryGetValue(a, out featureSetColumnSupportedFeatures) &&
                   Array.IndexOf(featureSetColumnSupportedFeatures, featureSet) < 0;
        });
    }
}

/// <summary>
/// Allowed once per enum member, which matches the static constructor's test for exactly one
/// attribute.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public class ColumnSupportedAttribute : Attribute
{
    private readonly FeatureSet[] _featureSet;

    public FeatureSet[] FeatureSet => _featureSet;

    /// <summary>
    /// With params, a member can be marked with any number of feature sets. Giving none produces an
    /// empty array. Passing an explicit null stores null, and RemoveUnsupported would then throw
    /// from Array.IndexOf for that column.
    /// </summary>
    public ColumnSupportedAttribute(params FeatureSet[] featureSet)
    {
        // Stores the array reference as given, without a copy. The static constructor keeps the
        // array from the attribute instance it read, so changes made through that array would show
        // in RemoveUnsupported.
        _featureSet = featureSet;
    }
}
