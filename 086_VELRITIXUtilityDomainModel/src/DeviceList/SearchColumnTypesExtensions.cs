/*
 * Helpers for search columns: two fixed column sets for descriptive searches, a name-for-name
 * translation from SearchColumnTypes to ColumnsTypes, and a per-column check of filter text. The
 * sets are static fields filled once by their initializers. GetColumn and IsValid are independent
 * switches over the same enum. A new SearchColumnTypes member needs a case in GetColumn, or that
 * call throws for it, and a case in IsValid, or any value is accepted for it. IsValid leaves the
 * actual parsing to FilterValueValidator and only picks which check applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceList;

public static class SearchColumnTypesExtensions
{
    /// <summary>
    /// Fifteen columns offered for descriptive searches. The list is private and only leaves the
    /// class as a copy through GetDescriptiveSearchColumns, so code outside the class cannot change
    /// its content or order.
    /// </summary>
    private static readonly IList <SearchColumnTypes> columns = new List <SearchColumnTypes>
    {
        SearchColumnTypes.AssetNumber,
        SearchColumnTypes.Description,
        SearchColumnTypes.Hostname,
        SearchColumnTypes.IPAddress,
        SearchColumnTypes.Location,
        SearchColumnTypes.Modelname,
        SearchColumnTypes.SerialNumber,
        SearchColumnTypes.Tags,
        SearchColumnTypes.Systemfirmware,
        SearchColumnTypes.EngineFirmware,
        SearchColumnTypes.Scannerfirmware,
        SearchColumnTypes.Panelfirmware,
        SearchColumnTypes.Status,
        SearchColumnTypes.ManagementStatus,
        SearchColumnTypes.ServerUrl
    };

    /// <summary>
    /// Every entry here also appears in the fifteen-column list, in a different order, with
    /// SerialNumber ahead of Modelname. It is a plain public static array field, so all callers
    /// read this one shared instance rather than a copy.
    /// </summary>
    public static SearchColumnTypes[] DescriptiveColumnsForDeletedDeviceView = new[]
    {
        SearchColumnTypes.Description,
        SearchColumnTypes.Hostname,
        SearchColumnTypes.IPAddress,
        SearchColumnTypes.SerialNumber,
        SearchColumnTypes.Modelname
    };

    /// <summary>
    /// Returns a new array on each call, built by ToArray from the private list. Callers may sort
    /// or overwrite it without affecting later calls, and each result holds the same fifteen
    /// entries in declaration order.
    /// </summary>
    public static SearchColumnTypes[] GetDescriptiveSearchColumns()
    {
        return columns.ToArray();
    }

    /// <summary>
    /// Translates by member name, so Hostname becomes Hostname and AssetNumber becomes AssetNumber,
    /// instead of casting the underlying number. The result does not depend on the two enums using
    /// matching numeric values. A member with no case, or an integer cast to the enum that no case
    /// names, reaches the throw below.
    /// </summary>
    public static ColumnsTypes GetColumn(this SearchColumnTypes searchColumn)
    {
        switch (searchColumn)
        {
            // The order of the cases does not matter, because each one returns at once; listing a
            // member twice would not compile.
            case SearchColumnTypes.Addressbook:
                return ColumnsTypes.Addressbook;
            case SearchColumnTypes.AssetNumber:
                return ColumnsTypes.AssetNumber;
            case SearchColumnTypes.BlackAndWhiteprintedpages:
                return ColumnsTypes.BlackAndWhiteprintedpages;
            case SearchColumnTypes.Browserfirmware:
                return ColumnsTypes.Browserfirmware;
            case SearchColumnTypes.ColorBlackAndWhite:
                return ColumnsTypes.ColorBlackAndWhite;
            case SearchColumnTypes.Copierprintedpages:
                return ColumnsTypes.Copierprintedpages;
            case SearchColumnTypes.Copierscannedpages:
                return ColumnsTypes.Copierscannedpages;
            case SearchColumnTypes.Description:
                return ColumnsTypes.Description;
            case SearchColumnTypes.Documentbox:
                return ColumnsTypes.Documentbox;
            case SearchColumnTypes.Duplex:
                return ColumnsTypes.Duplex;
            case SearchColumnTypes.FAX:
                return ColumnsTypes.FAX;
            case SearchColumnTypes.FAXfirmwarePort1:
                return ColumnsTypes.FAXfirmwarePort1;
            case SearchColumnTypes.FAXfirmwarePort2:
                return ColumnsTypes.FAXfirmwarePort2;
            case SearchColumnTypes.FAXscannedpages:
                return ColumnsTypes.FAXscannedpages;
            case SearchColumnTypes.FAXiFAXprintedpages:
                return ColumnsTypes.FAXiFAXprintedpages;
            case SearchColumnTypes.Fullcolorprintedpages:
                return ColumnsTypes.Fullcolorprintedpages;
            case SearchColumnTypes.FullcolorprintedpagesLevel1:
                return ColumnsTypes.FullcolorprintedpagesLevel1;
            case SearchColumnTypes.FullcolorprintedpagesLevel2:
                return ColumnsTypes.FullcolorprintedpagesLevel2;
            case SearchColumnTypes.FullcolorprintedpagesLevel3:
                return ColumnsTypes.FullcolorprintedpagesLevel3;
            case SearchColumnTypes.HDDSSD:
                return ColumnsTypes.HDDSSD;
            case SearchColumnTypes.Hostname:
                return ColumnsTypes.Hostname;
            case SearchColumnTypes.HYPASEMDAPI:
                return ColumnsTypes.HYPASEMDAPI;
            case SearchColumnTypes.IPAddress:
                return ColumnsTypes.IPAddress;
            case SearchColumnTypes.Joblog:
                return ColumnsTypes.Joblog;
            case SearchColumnTypes.Location:
                return ColumnsTypes.Location;
            case SearchColumnTypes.MACaddress:
                return ColumnsTypes.MACaddress;
            case SearchColumnTypes.Modelname:
                return ColumnsTypes.Modelname;
            case SearchColumnTypes.NICfirmware:
                return ColumnsTypes.NICfirmware;
            case SearchColumnTypes.Otherscannedpages:
                return ColumnsTypes.Otherscannedpages;
            case SearchColumnTypes.Panelfirmware:
                return ColumnsTypes.Panelfirmware;
            case SearchColumnTypes.Printspeed:
                return ColumnsTypes.Printspeed;
            case SearchColumnTypes.Printerprintedpages:
                return ColumnsTypes.Printerprintedpages;
            case SearchColumnTypes.Punch:
                return ColumnsTypes.Punch;
            case SearchColumnTypes.Scan:
                return ColumnsTypes.Scan;
            case SearchColumnTypes.Scannerfirmware:
                return ColumnsTypes.Scannerfirmware;
            case SearchColumnTypes.SerialNumber:
                return ColumnsTypes.SerialNumber;
            case SearchColumnTypes.SingleColorprintedpages:
                return ColumnsTypes.SingleColorprintedpages;
            case SearchColumnTypes.Staple:
                return ColumnsTypes.Staple;
            case SearchColumnTypes.Status:
                return ColumnsTypes.Status;
            case SearchColumnTypes.Systemfirmware:
                return ColumnsTypes.Systemfirmware;
            case SearchColumnTypes.TonerlevelBlack:
                return ColumnsTypes.TonerlevelBlack;
            case SearchColumnTypes.TonerlevelCyan:
                return ColumnsTypes.TonerlevelCyan;
            case SearchColumnTypes.TonerlevelYellow:
                return ColumnsTypes.TonerlevelYellow;
            case SearchColumnTypes.TonerlevelMagenta:
                return ColumnsTypes.TonerlevelMagenta;
            case SearchColumnTypes.TonerlevelBlack2:
                return ColumnsTypes.TonerlevelBlack2;
            case SearchColumnTypes.TonerlevelCyan2:
                return ColumnsTypes.TonerlevelCyan2;
            case SearchColumnTypes.TonerlevelYellow2:
                return ColumnsTypes.TonerlevelYellow2;
            case SearchColumnTypes.TonerlevelMagenta2:
                return ColumnsTypes.TonerlevelMagenta2;
            case SearchColumnTypes.TotalMemory:
                return ColumnsTypes.TotalMemory;
            case SearchColumnTypes.Totalprintedpages:
                return ColumnsTypes.Totalprintedpages;
            case SearchColumnTypes.Totalscannedpages:
                return ColumnsTypes.Totalscannedpages;
            case SearchColumnTypes.Userlist:
                return ColumnsTypes.Userlist;
            case SearchColumnTypes.DiscoveredOn:
                return ColumnsTypes.DiscoveredOn;
            case SearchColumnTypes.TonerPrediction:
                return ColumnsTypes.TonerPrediction;
            case SearchColumnTypes.Toner2Prediction:
                return ColumnsTypes.Toner2Prediction;
            case SearchColumnTypes.Tags:
                return ColumnsTypes.Tags;
            case SearchColumnTypes.EngineFirmware:
                return ColumnsTypes.EngineFirmware;
            case SearchColumnTypes.ServerUrl:
                return ColumnsTypes.ServerUrl;
            case SearchColumnTypes.ManagementStatus:
                return ColumnsTypes.ManagementStatus;
            case SearchColumnTypes.BrandName:
                return ColumnsTypes.BrandName;
            case SearchColumnTypes.BlackTonerRemainingDays:
                return ColumnsTypes.BlackTonerRemainingDays;
            case SearchColumnTypes.CyanTonerRemainingDays:
                return ColumnsTypes.CyanTonerRemainingDays;
            case SearchColumnTypes.YellowTonerRemainingDays:
                return ColumnsTypes.YellowTonerRemainingDays;
            case SearchColumnTypes.MagentaTonerRemainingDays:
                return ColumnsTypes.MagentaTonerRemainingDays;
            case SearchColumnTypes.Black2TonerRemainingDays:
                return ColumnsTypes.Black2TonerRemainingDays;
            case SearchColumnTypes.Cyan2TonerRemainingDays:
                return ColumnsTypes.Cyan2TonerRemainingDays;
            case SearchColumnTypes.Yellow2TonerRemainingDays:
                return ColumnsTypes.Yellow2TonerRemainingDays;
            case SearchColumnTypes.Magenta2TonerRemainingDays:
                return ColumnsTypes.Magenta2TonerRemainingDays;
            case SearchColumnTypes.CertificateEnrolled:
                return ColumnsTypes.CertificateEnrolled;
            case SearchColumnTypes.LastSeen:
                return ColumnsTypes.LastSeen;
            case SearchColumnTypes.SecurityKit:
                return ColumnsTypes.SecurityKit;
            case SearchColumnTypes.DocumentGuardKit:
                return ColumnsTypes.DocumentGuardKit;
            case SearchColumnTypes.InternetFaxKit:
                return ColumnsTypes.InternetFaxKit;
            case SearchColumnTypes.IcCardAuthenticationKit:
                return ColumnsTypes.IcCardAuthenticationKit;
            case SearchColumnTypes.ThinprintKit:
                return ColumnsTypes.ThinprintKit;
            case SearchColumnTypes.PrinterEmulationKit:
                return ColumnsTypes.PrinterEmulationKit;
            case SearchColumnTypes.SecurityKitF:
                return ColumnsTypes.SecurityKitF;
            case SearchColumnTypes.SearchablePdfKit:
                return ColumnsTypes.SearchablePdfKit;
            case SearchColumnTypes.Fips1402IpSecKit:
                return ColumnsTypes.Fips1402IpSecKit;
            case SearchColumnTypes.ManagedDevice:
                return ColumnsTypes.ManagedDevice;
            // The Print, Copy, Scan and Fax counter members below are separate members from the
            // page-count ones above, so each needs its own case even where the names look alike.
            case SearchColumnTypes.PrintTotal:
                return ColumnsTypes.PrintTotal;
            case SearchColumnTypes.PrintFullColor:
                return ColumnsTypes.PrintFullColor;
            case SearchColumnTypes.PrintFullColorLevel1:
                return ColumnsTypes.PrintFullColorLevel1;
            case SearchColumnTypes.PrintFullColorLevel2:
                return ColumnsTypes.PrintFullColorLevel2;
            case SearchColumnTypes.PrintFullColorLevel3:
                return ColumnsTypes.PrintFullColorLevel3;
            case SearchColumnTypes.PrintSingleColor:
                return ColumnsTypes.PrintSingleColor;
            case SearchColumnTypes.PrintMonoColor:
                return ColumnsTypes.PrintMonoColor;
            case SearchColumnTypes.CopyTotal:
                return ColumnsTypes.CopyTotal;
            case SearchColumnTypes.CopyFullColor:
                return ColumnsTypes.CopyFullColor;
            case SearchColumnTypes.CopyFullColorLevel1:
                return ColumnsTypes.CopyFullColorLevel1;
            case SearchColumnTypes.CopyFullColorLevel2:
                return ColumnsTypes.CopyFullColorLevel2;
            case SearchColumnTypes.CopyFullColorLevel3:
                return ColumnsTypes.CopyFullColorLevel3;
            case SearchColumnTypes.CopySingleColor:
                return ColumnsTypes.CopySingleColor;
            case SearchColumnTypes.CopyMonoColor:
                return ColumnsTypes.CopyMonoColor;
            case SearchColumnTypes.FaxReceive:
                return ColumnsTypes.FaxReceive;
            case SearchColumnTypes.ScanTotal:
                return ColumnsTypes.ScanTotal;
            case SearchColumnTypes.ScanCopy:
                return ColumnsTypes.ScanCopy;
            case SearchColumnTypes.ScanFax:
                return ColumnsTypes.ScanFax;
            case SearchColumnTypes.ScanOther:
                return ColumnsTypes.ScanOther;
            case SearchColumnTypes.FaxTransmissionPages:
                return ColumnsTypes.FaxTransmissionPages;
            case SearchColumnTypes.FaxTransmissionTime:
                return ColumnsTypes.FaxTransmissionTime;
        }
        // Reached only when no case matched, for example a member added to SearchColumnTypes but
        // not to this switch. The exception carries the parameter name and the offending value so
        // the caller can see which member was missing.
        throw new ArgumentOutOfRangeException(nameof(searchColumn), searchColumn, null);
    }

    /// <summary>
    /// Checks if the filter value is valid for the given search column type.
    /// </summary>
    /// <param name="property">The search column type.</param>
    /// <param name="value">The filter value to validate.</param>
    /// <returns>True if the value is valid for the column type, false otherwise.</returns>
    public static bool IsValid(this SearchColumnTypes property, string value)
    {
        // Chooses a validator family from the column and returns its answer directly; the raw
        // string is passed on unchanged, with no trimming or case folding here. For the integer,
        // page-count and prediction families, a value passes if the single-value check or the
        // range check accepts it. The two are joined by short-circuit OR, so the range check runs
        // only when the single check fails.
        switch (property)
        {
            // Boolean columns
            case SearchColumnTypes.Addressbook:
            // Twelve yes/no columns share one check. For example,
            // IsValid(SearchColumnTypes.Duplex, v) returns exactly
            // FilterValueValidator.IsValidBool(v), and no range form is tried.
            case SearchColumnTypes.ColorBlackAndWhite:
            case SearchColumnTypes.Documentbox:
            case SearchColumnTypes.Duplex:
            case SearchColumnTypes.FAX:
            case SearchColumnTypes.HDDSSD:
            case SearchColumnTypes.Joblog:
            case SearchColumnTypes.Punch:
            case SearchColumnTypes.Scan:
            case SearchColumnTypes.Staple:
            case SearchColumnTypes.Userlist:
            case SearchColumnTypes.ManagedDevice:
                return FilterValueValidator.IsValidBool(value);

            // Integer columns
            case SearchColumnTypes.Printspeed:
            // Six columns use the int checks: Printspeed, TotalMemory and the four
            // TonerlevelBlack, Cyan, Yellow and Magenta members. The TonerlevelBlack2 to
            // TonerlevelMagenta2 members are not in this group and fall through to the default.
            case SearchColumnTypes.TonerlevelBlack:
            case SearchColumnTypes.TonerlevelCyan:
            case SearchColumnTypes.TonerlevelYellow:
            case SearchColumnTypes.TonerlevelMagenta:
            case SearchColumnTypes.TotalMemory:
                // Example: for TotalMemory, a value rejected by IsValidInt is handed to
                // IsValidIntRange, and the column accepts it when that call returns true.
                return FilterValueValidator.IsValidInt(value) || FilterValueValidator.IsValidIntRange(value);

            // Long (page count) columns
            case SearchColumnTypes.BlackAndWhiteprintedpages:
            // Thirty-five columns, covering both the pages members and the Print, Copy, Scan and
            // Fax totals, go to the long checks instead of the int ones.
            case SearchColumnTypes.Copierprintedpages:
            case SearchColumnTypes.Copierscannedpages:
            case SearchColumnTypes.FAXscannedpages:
            case SearchColumnTypes.FAXiFAXprintedpages:
            case SearchColumnTypes.Fullcolorprintedpages:
            case SearchColumnTypes.FullcolorprintedpagesLevel1:
            case SearchColumnTypes.FullcolorprintedpagesLevel2:
            case SearchColumnTypes.FullcolorprintedpagesLevel3:
            case SearchColumnTypes.Otherscannedpages:
            case SearchColumnTypes.Printerprintedpages:
            case SearchColumnTypes.SingleColorprintedpages:
            case SearchColumnTypes.Totalprintedpages:
            case SearchColumnTypes.Totalscannedpages:
            case SearchColumnTypes.PrintTotal:
            case SearchColumnTypes.PrintFullColor:
            case SearchColumnTypes.PrintFullColorLevel1:
            case SearchColumnTypes.PrintFullColorLevel2:
            case SearchColumnTypes.PrintFullColorLevel3:
            case SearchColumnTypes.PrintSingleColor:
            case SearchColumnTypes.PrintMonoColor:
            case SearchColumnTypes.CopyTotal:
            case SearchColumnTypes.CopyFullColor:
            case SearchColumnTypes.CopyFullColorLevel1:
            case SearchColumnTypes.CopyFullColorLevel2:
            case SearchColumnTypes.CopyFullColorLevel3:
            case SearchColumnTypes.CopySingleColor:
            case SearchColumnTypes.CopyMonoColor:
            case SearchColumnTypes.FaxReceive:
            case SearchColumnTypes.ScanTotal:
            case SearchColumnTypes.ScanCopy:
            case SearchColumnTypes.ScanFax:
            case SearchColumnTypes.ScanOther:
            case SearchColumnTypes.FaxTransmissionPages:
            case SearchColumnTypes.FaxTransmissionTime:
                return FilterValueValidator.IsValidLong(value) || FilterValueValidator.IsValidLongRange(value);

            // DateTime columns
            case SearchColumnTypes.DiscoveredOn:
            // The two date columns accept only the single date check; unlike the numeric groups,
            // no range alternative is tried.
            case SearchColumnTypes.LastSeen:
                return FilterValueValidator.IsValidDateTime(value);

            // TonerPrediction columns
            case SearchColumnTypes.TonerPrediction:
            // Five columns use the prediction pair: TonerPrediction and the Black, Cyan, Yellow
            // and Magenta remaining-days members. Toner2Prediction and the remaining-days members
            // with a 2 are not listed and land in the default branch.
            case SearchColumnTypes.BlackTonerRemainingDays:
            case SearchColumnTypes.CyanTonerRemainingDays:
            case SearchColumnTypes.YellowTonerRemainingDays:
            case SearchColumnTypes.MagentaTonerRemainingDays:
                return FilterValueValidator.IsValidTonerPrediction(value) || FilterValueValidator.IsValidTonerPredictionRange(value);

            // All other columns accept any value
            default:
                // Every member not listed above, such as Hostname, Tags or Status, and any integer
                // cast to the enum that no case names, is accepted without looking at the value,
                // so even null returns true here.
                return true;
        }
    }
}
