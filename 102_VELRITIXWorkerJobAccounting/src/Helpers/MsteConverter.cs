/*
 * Turns job-accounting data into downloadable streams in three formats: XML files with a checksum
 * for account properties and device settings, comma-separated text, and Excel SpreadsheetML
 * workbooks for counters and account information. Each public export method logs an error and
 * returns null when its input has no accounts or the device or model cannot be resolved. The text
 * formats are built in a StringBuilder and handed to ToStream, which adds a UTF-8 byte order mark.
 * Header lists and per-row write order are kept in step only by position, so a column added to one
 * must be added to the other at the same index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.JobAccounting.Data;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;
using VELRITIX.Worker.JobAccounting.Helper;
using VELRITIX.AccessDevice.AccountController.ModelHandling;
using OBROVIK.Utility.Common.AutomaticConfiguration;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Worker.JobAccounting.Helpers
{
  public class MsteConverter : IMsteConverter
  {
    /// <summary>
    /// Root element name of the account-properties XML; each account becomes an AccountValue child
    /// beneath it.
    /// </summary>
    private const string DEVICE_ACCOUNTS_LIST_V52_KEY = "DeviceAccountsList_v5_2";
    /// <summary>
    /// Root element name of the device-settings XML that ExportSettings builds.
    /// </summary>
    private const string ACCOUNTING_DEVICE_VALUE_V52_KEY = "AccountingDeviceValue_v5.2";
    private const string ACCOUNT_VALUE_KEY = "AccountValue";
    /// <summary>
    /// Prefix joined to each header key to form the localizer lookup key, e.g.
    /// "LBL_DEVICE_ACCOUNT_SETTINGS_PROPERTY_MEDIA_1" for the MEDIA_1 column.
    /// </summary>
    private const string LABEL_KEY = "LBL_DEVICE_ACCOUNT_SETTINGS_PROPERTY_";
    /// <summary>
    /// Attribute name that AddXElement stores every value under, so each XML field reads as an
    /// element with a single value attribute.
    /// </summary>
    private const string VALUE_KEY = "value";
    /// <summary>
    /// Holds a single double-quote character; ExportAccountsAsCsv wraps both fields of each line
    /// with it.
    /// </summary>
    private const string COMMA = "\"";
    /// <summary>
    /// Twelve headers for ExportPropertiesAsCsv, in the same order as the twelve values written per
    /// account there; the same key strings serve as element names in ExportPropertiesAsXml.
    /// </summary>
    private readonly IEnumerable<string> _accountPropertyHeaders = new List<string>
    {
      AccountIDKey,
      AccountNameKey,
      PrintTotalRKey,
      PrintFullColorRKey,
      PrintSingleColorRKey,
      CopyTotalRKey,
      CopyFullColorRKey,
      CopySinglecolorRKey,
      ScanTotalRKey,
      ScanOtherRKey,
      FAXTransmissionRKey,
      FAXTransmissionPortRKey
    };
    /// <summary>
    /// Thirty-eight header keys for the counter exports. The CSV loop and AddXmlDataRows with its
    /// default argument each write 38 cells in this order; the five MEDIA entries sit at the
    /// positions where PS1 to PS5 are written.
    /// </summary>
    private readonly IEnumerable<string> _counterHeaders = new List<string>
    {
      LabelJobIdentifierKeys.LABEL_MODEL_NAME_KEY,
      LabelJobIdentifierKeys.LABEL_IP_ADDRESS_KEY,
      LabelJobIdentifierKeys.LABEL_HOSTNAME_KEY,
      LabelAccountIdentifierKeys.ACCOUNT_ID_KEY.ToString(),
      LabelAccountIdentifierKeys.ACCOUNT_NAME_KEY.ToString(),
      LabelCountersKeys.PRINT_TOTAL_KEY.ToString(),
      LabelCountersKeys.COPY_TOTAL_KEY.ToString(),
      LabelCountersKeys.SCAN_TOTAL_KEY.ToString(),
      LabelCountersKeys.PRINT_FULL_COLOR_KEY.ToString(),
      LabelCountersKeys.PRINT_FULL_COLOR_LEVEL1_KEY.ToString(),
      LabelCountersKeys.PRINT_FULL_COLOR_LEVEL2_KEY.ToString(),
      LabelCountersKeys.PRINT_FULL_COLOR_LEVEL3_KEY.ToString(),
      LabelCountersKeys.PRINTSINGLECOLOR_KEY.ToString(),
      LabelCountersKeys.PRINTMONOCOLOR_KEY.ToString(),
      LabelCountersKeys.COPY_FULL_COLOR_KEY.ToString(),
      LabelCountersKeys.COPY_FULL_COLOR_LEVEL1_KEY.ToString(),
      LabelCountersKeys.COPY_FULL_COLOR_LEVEL2_KEY.ToString(),
      LabelCountersKeys.COPY_FULL_COLOR_LEVEL3_KEY.ToString(),
      LabelCountersKeys.COPY_SINGLECOLOR_KEY.ToString(),
      LabelCountersKeys.COPY_MONOCOLOR_KEY.ToString(),
      LabelCountersKeys.FAXRECEIVE_KEY.ToString(),
      LabelCountersKeys.SCANCOPY_KEY.ToString(),
      LabelCountersKeys.SCANFAX_KEY.ToString(),
      LabelCountersKeys.SCANOTHER_KEY.ToString(),
      LabelCountersKeys.FAXTRANSMISSIONPAGES_KEY.ToString(),
      LabelCountersKeys.FAXTRANSMISSIONR_KEY.ToString(),
      "MEDIA_1",
      "MEDIA_2",
      "MEDIA_3",
      "MEDIA_4",
      "MEDIA_5",
      LabelCountersKeys.PSOTHER_KEY.ToString(),
      LabelCountersKeys.DUPLEX2SIDED_KEY.ToString(),
      LabelCountersKeys.DUPLEX1SIDED_KEY.ToString(),
      LabelCountersKeys.COMBINE2IN1_KEY.ToString(),
      LabelCountersKeys.COMBINE4IN1_KEY.ToString(),
      LabelCountersKeys.COMBINENONE_KEY.ToString(),
      LabelCountersKeys.UPDATED_KEY.ToString()
    };
    /// <summary>
    /// Twenty-one header keys for the information exports, the counter headers without the colour
    /// levels, media, duplex and combine columns; ExportInformationAsCsv and AddXmlDataRows with
    /// false write 21 cells per row to match.
    /// </summary>
    private readonly IEnumerable<string> _informationHeaders = new List<string>
    {
      LabelJobIdentifierKeys.LABEL_MODEL_NAME_KEY,
      LabelJobIdentifierKeys.LABEL_IP_ADDRESS_KEY,
      LabelJobIdentifierKeys.LABEL_HOSTNAME_KEY,
      LabelAccountIdentifierKeys.ACCOUNT_ID_KEY.ToString(),
      LabelAccountIdentifierKeys.ACCOUNT_NAME_KEY.ToString(),
      LabelCountersKeys.PRINT_TOTAL_KEY.ToString(),
      LabelCountersKeys.COPY_TOTAL_KEY.ToString(),
      LabelCountersKeys.SCAN_TOTAL_KEY.ToString(),
      LabelCountersKeys.PRINT_FULL_COLOR_KEY.ToString(),
      LabelCountersKeys.PRINTSINGLECOLOR_KEY.ToString(),
      LabelCountersKeys.PRINTMONOCOLOR_KEY.ToString(),
      LabelCountersKeys.COPY_FULL_COLOR_KEY.ToString(),
      LabelCountersKeys.COPY_SINGLECOLOR_KEY.ToString(),
      LabelCountersKeys.COPY_MONOCOLOR_KEY.ToString(),
      LabelCountersKeys.FAXRECEIVE_KEY.ToString(),
      LabelCountersKeys.SCANCOPY_KEY.ToString(),
      LabelCountersKeys.SCANFAX_KEY.ToString(),
      LabelCountersKeys.SCANOTHER_KEY.ToString(),
      LabelCountersKeys.FAXTRANSMISSIONPAGES_KEY.ToString(),
      LabelCountersKeys.FAXTRANSMISSIONR_KEY.ToString(),
      LabelCountersKeys.UPDATED_KEY.ToString()
    };
    /// <summary>
    /// The logger is resolved from the IoC container on first use of Logger, not when the converter
    /// is constructed.
    /// </summary>
    private readonly Lazy<ILogger<MsteConverter>> _logger = IoC.Instance().GetLazy<ILogger<MsteConverter>>();
    private ILogger<MsteConverter> Logger
    {
      get => _logger.Value;
    }

    #region IMsteConverter Members

    /// <summary>
    ///   Generates an XML account properties file based on the accounts contained in the list
    /// </summary>
    /// <param name = "accounts">The accounts.</param>
    public Stream ExportPropertiesAsXml(List<Account> accounts)
    {
      // An empty list yields null instead of a document with only a root, so callers must handle a
      // null stream; a null list throws here.
      if (accounts.Count == 0)
      {
        Logger.LogError("ExportPropertiesAsXml(): Accounts list to export for account properties contains no records.");
        return null;
      }

      // Builds a document shaped as root, then one AccountValue per account, then one child per
      // property carrying a value attribute.
      var mstDoc = new XDocument(new XElement(DEVICE_ACCOUNTS_LIST_V52_KEY));
      XElement accountNode = null;

      foreach (Account account in accounts)
      {
        // A fresh node per account; reusing one would put every account's properties under a
        // single element.
        accountNode = new XElement(ACCOUNT_VALUE_KEY);

        // Set account properties
        AddXElement(AccountIDKey, account.AccountID, accountNode);
        AddXElement(AccountNameKey, account.AccountName, accountNode);
        AddXElement(PrintTotalRKey, account.PrintTotalR, accountNode);
        AddXElement(PrintFullColorRKey, account.PrintFullColorR, accountNode);
        AddXElement(PrintSingleColorRKey, account.PrintSingleColorR, accountNode);
        AddXElement(CopyTotalRKey, account.CopyTotalR, accountNode);
        AddXElement(CopyFullColorRKey, account.CopyFullColorR, accountNode);
        AddXElement(CopySinglecolorRKey, account.CopySinglecolorR, accountNode);
        AddXElement(ScanTotalRKey, account.ScanTotalR, accountNode);
        AddXElement(ScanOtherRKey, account.ScanOtherR, accountNode);
        AddXElement(FAXTransmissionRKey, account.FAXTransmissionR, accountNode);
        AddXElement(FAXTransmissionPortRKey, account.FAXTransmissionPortR, accountNode);

        // Accounts are appended in list order, so the file keeps the caller's ordering.
        mstDoc.Root.Add(accountNode);
      }

      // The finished document goes to XmlChecksumUtility.ToStreamIncludingChecksum, whose stream
      // is returned as is.
      return XmlChecksumUtility.ToStreamIncludingChecksum(mstDoc);
    }

    public Stream ExportPropertiesAsCsv(List<Account> accounts)
    {
      // Same empty-input rule as the XML export: log and return null.
      if (accounts.Count == 0)
      {
        Logger.LogError("ExportPropertiesAsCsv(): Accounts list to export for account properties contains no records.");
        return null;
      }

      var csvOutput = new StringBuilder();

      // Create the header row
      foreach (string header in _accountPropertyHeaders)
        AddValueToCsvBuilder(csvOutput, header);

      // Ends the header row; each header, like each value, is followed by a comma from
      // AddValueToCsvBuilder.
      csvOutput.AppendLine();

      //Insert Accounts
      foreach (Account account in accounts)
      {
        // The twelve values per row must stay in the order of _accountPropertyHeaders, since
        // nothing else ties a value to its column.
        AddValueToCsvBuilder(csvOutput, account.AccountID);
        AddValueToCsvBuilder(csvOutput, account.AccountName);
        AddValueToCsvBuilder(csvOutput, account.PrintTotalR);
        AddValueToCsvBuilder(csvOutput, account.PrintFullColorR);
        AddValueToCsvBuilder(csvOutput, account.PrintSingleColorR);
        AddValueToCsvBuilder(csvOutput, account.CopyTotalR);
        AddValueToCsvBuilder(csvOutput, account.CopyFullColorR);
        AddValueToCsvBuilder(csvOutput, account.CopySinglecolorR);
        AddValueToCsvBuilder(csvOutput, account.ScanTotalR);
        AddValueToCsvBuilder(csvOutput, account.ScanOtherR);
        AddValueToCsvBuilder(csvOutput, account.FAXTransmissionR);
        AddValueToCsvBuilder(csvOutput, account.FAXTransmissionPortR);

        csvOutput.AppendLine();
      }

      // Converted to a UTF-8 stream with a byte order mark by ToStream.
      return ToStream(csvOutput);
    }

    public Stream ExportSettings(Dictionary<int, string> settings, string deviceId)
    {
      // Looks up the device by id to get its base model name; an unknown id gives null and the
      // export stops with null.
      DeviceBaseInfo baseInfo = IoC.Instance().Get<IDeviceDataAccess>().GetDeviceBaseInfo(deviceId);
      if (baseInfo == null)
      {
        Logger.LogError("ExportSettings(): Failed to retrieve device info.");
        return null;
      }

      string modelString = baseInfo.BaseModelName;
      AccountModel accountModel = null;

      try
      {
        // Resolves the model name to an AccountModel; any exception is logged and swallowed so the
        // null check below handles it the same as a missing model.
        accountModel = ModelHandler.GetModelHandler().GetAccountModelGroupHandler().GetAcconutModel(modelString);
      }
      catch (Exception ex)
      {
        Logger.LogError($"ExportSettings(): Failed to initialize account model for '{modelString}'. Exception: {ex}");
      }

      if (accountModel == null)
      {
        Logger.LogError("ExportSettings(): Failed to initialize account model. Device id: " + deviceId);
        return null;
      }

      // The settings object is built for this device's model, which
      // DeviceAccountSettingsProperties uses to read the settings dictionary.
      var device = new DeviceAccountSettingsProperties(accountModel);

      AccountsDeviceValue accountsValue = new AccountsDeviceValue();
      // Maps the integer-keyed settings dictionary to a typed AccountsDeviceValue whose enum
      // fields are written below.
      accountsValue = device.GetAccountsDeviceValue(settings);
      // Settings go under a separate root, so this document is not interchangeable with the
      // account-properties XML.
      var mstDoc = new XDocument(new XElement(ACCOUNTING_DEVICE_VALUE_V52_KEY));

      // Each scalar setting is written as its enum's integer value, e.g. an AccountMode whose
      // underlying value is 2 becomes an AccountMode element with value "2".
      AddXElement(AccountModeMainKey,
        ((int)accountsValue.AccountModeMain).ToString(),
        mstDoc.Root);

      AddXElement(ManagementTypeKey,
        ((int)accountsValue.ManagementType).ToString(),
        mstDoc.Root);

      AddXElement(AccountModeKey,
        ((int)accountsValue.AccountMode).ToString(),
        mstDoc.Root);

      AddXElement(ErrorReportKey,
        ((int)accountsValue.ErrorReport).ToString(),
        mstDoc.Root);

      AddXElement(ErrorCancelKey,
        ((int)accountsValue.ErrorCancel).ToString(),
        mstDoc.Root);

      AddXElement(PrintPermittionKey,
        ((int)accountsValue.PrintPermission).ToString(),
        mstDoc.Root);

      AddXElement(BalancePatternKey,
        ((int)accountsValue.BalancePattern).ToString(),
        mstDoc.Root);

      // Lists are skipped entirely when null or empty, so the MediaType container only exists when
      // at least one entry does.
      if (accountsValue.MediaType != null && accountsValue.MediaType.Count > 0)
      {
        // Adds an empty container; the loop then nests MediaType children inside it, each holding
        // one list entry.
        mstDoc.Root.Add(new XElement(MediaTypeKey));

        foreach (string val in accountsValue.MediaType)
        {
          // Element(MediaTypeKey) finds the first MediaType child of the root, which is the
          // container just added because no other element there has that name; null entries are
          // written as "Unknown".
          AddXElement(MediaTypeKey,
            val ?? UnknownValue,
            mstDoc.Root.Element(MediaTypeKey)
          );
        }
      }

      if (accountsValue.MediaSize != null && accountsValue.MediaSize.Count > 0)
      {
        // Same container-and-children layout as MediaType, for the MediaSize list.
        mstDoc.Root.Add(new XElement(MediaSizeKey));

        foreach (string val in accountsValue.MediaSize)
        {
          AddXElement(MediaSizeKey,
            val ?? UnknownValue,
            mstDoc.Root.Element(MediaSizeKey)
          );
        }
      }

      return XmlChecksumUtility.ToStreamIncludingChecksum(mstDoc);
    }

    public Stream ExportCountersAsCsv(AccountingDevice counters, ILanguageLocalizer localizer)
    {
      // Checks the account list inside the device data; device-level fields are not enough to
      // produce output on their own.
      if (counters.AccountsCounters.Count == 0)
      {
        Logger.LogError("ExportCountersAsCsv(): Accounts list to export for account counters contains no records.");
        return null;
      }

      var csvOutput = new StringBuilder();

      // Create the header row
      foreach (string header in _counterHeaders)
        AddValueToCsvBuilder(csvOutput, localizer.Localize(LABEL_KEY + header));

      csvOutput.AppendLine();

      //Insert Accounts
      foreach (Account account in counters.AccountsCounters)
      {
        // Model name, IP address and host name come from the device and repeat on every account
        // row, so each row can stand alone.
        AddValueToCsvBuilder(csvOutput, counters.ModelName);
        AddValueToCsvBuilder(csvOutput, counters.IPAddress);
        AddValueToCsvBuilder(csvOutput, counters.HostName);
        AddValueToCsvBuilder(csvOutput, account.AccountID);
        AddValueToCsvBuilder(csvOutput, account.AccountName);
        AddValueToCsvBuilder(csvOutput, account.PrintTotal);
        AddValueToCsvBuilder(csvOutput, account.CopyTotal);
        AddValueToCsvBuilder(csvOutput, account.ScanTotal);
        AddValueToCsvBuilder(csvOutput, account.PrintFullColor);
        AddValueToCsvBuilder(csvOutput, account.PrintFullColorLevel1);
        AddValueToCsvBuilder(csvOutput, account.PrintFullColorLevel2);
        AddValueToCsvBuilder(csvOutput, account.PrintFullColorLevel3);
        AddValueToCsvBuilder(csvOutput, account.PrintSingleColor);
        AddValueToCsvBuilder(csvOutput, account.PrintMonoColor);
        AddValueToCsvBuilder(csvOutput, account.CopyFullColor);
        AddValueToCsvBuilder(csvOutput, account.CopyFullColorLevel1);
        AddValueToCsvBuilder(csvOutput, account.CopyFullColorLevel2);
        AddValueToCsvBuilder(csvOutput, account.CopyFullColorLevel3);
        AddValueToCsvBuilder(csvOutput, account.CopySingleColor);
        AddValueToCsvBuilder(csvOutput, account.CopyMonoColor);
        AddValueToCsvBuilder(csvOutput, account.FAXReceive);
        AddValueToCsvBuilder(csvOutput, account.ScanCopy);
        AddValueToCsvBuilder(csvOutput, account.ScanFAX);
        AddValueToCsvBuilder(csvOutput, account.ScanOther);
        AddValueToCsvBuilder(csvOutput, account.FAXTransmissionPages);
        AddValueToCsvBuilder(csvOutput, account.FAXTransmissionR);
        // PS1 to PS5 fill the columns headed MEDIA_1 to MEDIA_5.
        AddValueToCsvBuilder(csvOutput, account.PS1);
        AddValueToCsvBuilder(csvOutput, account.PS2);
        AddValueToCsvBuilder(csvOutput, account.PS3);
        AddValueToCsvBuilder(csvOutput, account.PS4);
        AddValueToCsvBuilder(csvOutput, account.PS5);
        AddValueToCsvBuilder(csvOutput, account.PSOTHER);
        AddValueToCsvBuilder(csvOutput, account.Duplex2Sided);
        AddValueToCsvBuilder(csvOutput, account.Duplex1Sided);
        AddValueToCsvBuilder(csvOutput, account.Combine2In1);
        AddValueToCsvBuilder(csvOutput, account.Combine4In1);
        AddValueToCsvBuilder(csvOutput, account.CombineNone);
        AddValueToCsvBuilder(csvOutput, account.Updated);

        csvOutput.AppendLine();
      }

      return ToStream(csvOutput);
    }

    public Stream ExportCountersAsXml(AccountingDevice counters, ILanguageLocalizer localizer)
    {
      if (counters.AccountsCounters.Count == 0)
      {
        Logger.LogError("ExportCountersAsXml(): Accounts list to export for account counters contains no records.");
        return null;
      }

      // The workbook is assembled as text in a strict order: workbook header, worksheet with its
      // columns, header row, data rows, then EndXmlWorkBook, which closes the Table, Worksheet and
      // Workbook opened earlier.
      var xmlOutput = new StringBuilder();

      AddXmlWorkbookHeader(xmlOutput);

      // One Column element per header, 38 here.
      AddXmlWorkSheet(xmlOutput, _counterHeaders.Count());

      AddXmlHeaderRow(xmlOutput, localizer, _counterHeaders);

      // Uses the default flag, so all 38 cells per row are written to match _counterHeaders.
      AddXmlDataRows(xmlOutput, counters);

      EndXmlWorkBook(xmlOutput);

      return ToStream(xmlOutput);
    }

    public Stream ExportInformationAsCsv(AccountingDevice information, ILanguageLocalizer localizer)
    {
      // Same empty-input rule as the counter exports.
      if (information.AccountsCounters.Count == 0)
      {
        Logger.LogError("ExportInformationAsCsv(): Accounts list to export for account information contains no records.");
        return null;
      }

      var csvOutput = new StringBuilder();

      // Create the header row
      foreach (string header in _informationHeaders)
        AddValueToCsvBuilder(csvOutput, localizer.Localize(LABEL_KEY + header));

      csvOutput.AppendLine();

      //Insert Accounts
      foreach (Account account in information.AccountsCounters)
      {
        // Writes 21 cells per row, matching _informationHeaders; the colour levels, PS, duplex and
        // combine values are left out.
        AddValueToCsvBuilder(csvOutput, information.ModelName);
        AddValueToCsvBuilder(csvOutput, information.IPAddress);
        AddValueToCsvBuilder(csvOutput, information.HostName);
        AddValueToCsvBuilder(csvOutput, account.AccountID);
        AddValueToCsvBuilder(csvOutput, account.AccountName);
        AddValueToCsvBuilder(csvOutput, account.PrintTotal);
        AddValueToCsvBuilder(csvOutput, account.CopyTotal);
        AddValueToCsvBuilder(csvOutput, account.ScanTotal);
        AddValueToCsvBuilder(csvOutput, account.PrintFullColor);
        AddValueToCsvBuilder(csvOutput, account.PrintSingleColor);
        AddValueToCsvBuilder(csvOutput, account.PrintMonoColor);
        AddValueToCsvBuilder(csvOutput, account.CopyFullColor);
        AddValueToCsvBuilder(csvOutput, account.CopySingleColor);
        AddValueToCsvBuilder(csvOutput, account.CopyMonoColor);
        AddValueToCsvBuilder(csvOutput, account.FAXReceive);
        AddValueToCsvBuilder(csvOutput, account.ScanCopy);
        AddValueToCsvBuilder(csvOutput, account.ScanFAX);
        AddValueToCsvBuilder(csvOutput, account.ScanOther);
        AddValueToCsvBuilder(csvOutput, account.FAXTransmissionPages);
        AddValueToCsvBuilder(csvOutput, account.FAXTransmissionR);
        AddValueToCsvBuilder(csvOutput, account.Updated);

        csvOutput.AppendLine();
      }

      return ToStream(csvOutput);
    }

    public Stream ExportInformationAsXml(AccountingDevice information, ILanguageLocalizer localizer)
    {
      if (information.AccountsCounters.Count == 0)
      {
        Logger.LogError("ExportInformationAsXml(): Accounts list to export for account information contains no records.");
        return null;
      }

      var xmlOutput = new StringBuilder();

      AddXmlWorkbookHeader(xmlOutput);

      // Declares 21 columns, the count of _informationHeaders.
      AddXmlWorkSheet(xmlOutput, _informationHeaders.Count());

      AddXmlHeaderRow(xmlOutput, localizer, _informationHeaders);

      // Passing false leaves out the level, PS, duplex and combine cells, giving 21 cells per row
      // to match the 21 headers.
      AddXmlDataRows(xmlOutput, information, false);

      EndXmlWorkBook(xmlOutput);

      return ToStream(xmlOutput);
    }
    /// <summary>
    /// Writes a management-code list: a count line, a header line, then one quoted name and id pair
    /// per account.
    /// </summary>
    public Stream ExportAccountsAsCsv(List<Account> ids)
    {
      int accountCount = ids.Count;

      if (accountCount == 0)
      {
        Logger.LogError("ExportAccountsAsCsv(): Accounts to export for account id's contains no records.");
        return null;
      }

      var csvOutput = new StringBuilder();

      // Add count row
      csvOutput.Append($"{ManagementCodes},{accountCount}");
      csvOutput.AppendLine();

      // Add header
      csvOutput.Append($"{Description},{Code}");
      csvOutput.AppendLine();

      foreach (Account account in ids)
        AddValueToCsvBuilder(csvOutput, account.AccountName, account.AccountID);

      return ToStream(csvOutput);
    }

    #endregion

    #region Private Methods

    private const string AccountModeMainKey = "AccountModeMain";
    private const string ManagementTypeKey = "ManagementType";
    private const string AccountModeKey = "AccountMode";
    private const string ErrorReportKey = "ErrorReport";
    private const string ErrorCancelKey = "ErrorCancel";
    private const string PrintPermittionKey = "PrintPermittion";
    private const string BalancePatternKey = "BalancePattern";
    private const string MediaTypeKey = "MediaType";
    private const string MediaSizeKey = "MediaSize";
    private const string UnknownValue = "Unknown";
    /// <summary>
    /// Adds a child named key whose value attribute holds val; XAttribute throws
    /// ArgumentNullException when val is null, so null strings from Account fail the export.
    /// </summary>
    private static void AddXElement(string key, string val, XElement parentDoc)
    {
      parentDoc.Add(new XElement(key, new XAttribute(VALUE_KEY, val)));
    }

    private static void AddValueToCsvBuilder<T>(StringBuilder csvOutput, T val)
    {
      // Generic values are written as ToString() plus a comma. Values containing a comma, quote or
      // line break are quoted, with inner quotes doubled. A null reference-type value throws here.
      var text = val.ToString();
      // Example: the value a"b,c contains a quote and a comma, so it is written as "a""b,c"
      // followed by a comma.
      if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
        text = "\"" + text.Replace("\"", "\"\"") + "\"";
      // Every value, including the last in a row, is followed by a comma, so each row ends with a
      // comma before the line break.
      csvOutput.Append($"{text},");
    }

    private static void AddValueToCsvBuilder(StringBuilder csvOutput, string val, string val1)
    {
      // Example: name Sales and id 12 produce the line "'Sales","'12", each field wrapped in
      // quotes with a leading apostrophe; the values themselves are not escaped.
      csvOutput.AppendLine($"{COMMA}'{val}{COMMA},{COMMA}'{val1}{COMMA}");
    }

    private const string AccountIDKey = "AccountID";
    private const string AccountNameKey = "AccountName";
    private const string PrintTotalRKey = "PrintTotalR";
    private const string PrintFullColorRKey = "PrintFullColorR";
    private const string PrintSingleColorRKey = "PrintSingleColorR";
    private const string CopyTotalRKey = "CopyTotalR";
    private const string CopyFullColorRKey = "CopyFullColorR";
    private const string CopySinglecolorRKey = "CopySinglecolorR";
    private const string ScanTotalRKey = "ScanTotalR";
    private const string ScanOtherRKey = "ScanOtherR";
    private const string FAXTransmissionRKey = "FAXTransmissionR";
    private const string FAXTransmissionPortRKey = "FAXTransmissionPortR";
    private const string ManagementCodes = "Management Codes:";
    private const string Description = "Description";
    private const string Code = "Code";

    /// <summary>
    /// Builds a stream whose bytes are the three-byte UTF-8 preamble followed by the text; the
    /// stream starts at position 0 because it wraps a finished array.
    /// </summary>
    private static MemoryStream ToStream(StringBuilder stream)
    {
      //Encode Accounts
      var outputAsString = stream.ToString();
      var accEncoded = Encoding.UTF8.GetBytes(outputAsString);

      //Combine encoded UTF-8 preamble with account names
      return new MemoryStream(Encoding.UTF8.GetPreamble().Concat(accEncoded).ToArray());
    }

    #region Xml Excel Output

    /// <summary>
    /// Opens the Workbook element and writes the document properties, workbook settings and
    /// worksheet options; the Workbook stays open until EndXmlWorkBook closes it.
    /// </summary>
    private static void AddXmlWorkbookHeader(StringBuilder xmlOutput)
    {
      xmlOutput.Append("<?xml version=\"1.0\"?>\n");
      // The mso-application processing instruction marks the file as an Excel spreadsheet, so it
      // can open in Excel instead of as plain XML.
      xmlOutput.Append("<?mso-application progid=\"Excel.Sheet\"?>\n");
      xmlOutput.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" ");
      xmlOutput.Append("xmlns:o=\"urn:schemas-microsoft-com:office:office\" ");
      xmlOutput.Append("xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
      xmlOutput.Append("xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\" ");
      xmlOutput.Append("xmlns:html=\"http://www.w3.org/TR/REC-html40\">\n");
      //Document properties
      xmlOutput.Append("<DocumentProperties xmlns=\"urn:schemas-microsoft-com:office:office\">");
      xmlOutput.Append("<Author>VELRITIX</Author>");
      xmlOutput.Append("</DocumentProperties>");


      //Workbook
      xmlOutput.Append("<ExcelWorkbook xmlns=\"urn:schemas-microsoft-com:office:excel\">\n");

      //Workbook settings
      xmlOutput.Append("<ProtectStructure>False</ProtectStructure>\n");
      xmlOutput.Append("<ProtectWindows>False</ProtectWindows>\n");
      xmlOutput.Append("</ExcelWorkbook>\n\n");

      xmlOutput.Append(
        "<WorksheetOptions xmlns=\"urn:schemas-microsoft-com:office:excel\">\n<Selected/>\n</WorksheetOptions>\n\n");
    }

    private static void AddXmlWorkSheet(StringBuilder xmlOutput, int columnCount)
    {
      // Opens Worksheet and Table without closing them; rows are added after this and
      // EndXmlWorkBook writes the closing tags.
      xmlOutput.Append("<Worksheet ss:Name=\"Data\">");
      xmlOutput.Append("<Table>");

      // Add columns
      for (int i = 0; i < columnCount; i++)
      {
        // Each column gets a fixed width of 100 with the autoFitWidth attribute set; the loop runs
        // columnCount times, so it must equal the header count.
        xmlOutput.Append("<Column ss:autoFitWidth=\"1\" ss:Width=\"100\">");
        xmlOutput.Append("</Column>");
      }
    }

    /// <summary>
    /// Writes one cell per header, using the localized label for LABEL_KEY plus the header key.
    /// </summary>
    private void AddXmlHeaderRow(StringBuilder xmlOutput, ILanguageLocalizer localizer, IEnumerable<string> headers)
    {
      xmlOutput.Append("<Row  ss:AutoFitHeight=\"1\">\n");

      foreach (string header in headers)
      {
        xmlOutput.Append("<Cell><Data ss:Type=\"String\">");
        // Only "&" is escaped in labels, while data cells also escape "<" and ">".
        xmlOutput.Append(localizer.Localize(LABEL_KEY + header).Replace("&", "&amp;"));
        xmlOutput.Append("</Data></Cell>\n");
      }

      xmlOutput.Append("</Row>\n");
    }

    /// <summary>
    /// Writes one Row per account with device fields first; with hideColumns true it writes 38
    /// cells, with false 21, and the caller's header list must match that count.
    /// </summary>
    private static void AddXmlDataRows(StringBuilder xmlOutput, AccountingDevice data, bool hideColumns = true)
    {
      // Complex accounts
      foreach (Account account in data.AccountsCounters)
      {
        xmlOutput.Append("<Row ss:AutoFitHeight=\"1\" >\n");
        AddValueToXml(xmlOutput, data.ModelName);
        AddValueToXml(xmlOutput, data.IPAddress);
        AddValueToXml(xmlOutput, data.HostName);
        AddValueToXml(xmlOutput, account.AccountID);
        AddValueToXml(xmlOutput, account.AccountName);
        AddValueToXml(xmlOutput, account.PrintTotal);
        AddValueToXml(xmlOutput, account.CopyTotal);
        AddValueToXml(xmlOutput, account.ScanTotal);
        AddValueToXml(xmlOutput, account.PrintFullColor);
        // Colour-level cells are written only when hideColumns is true, the default used by
        // ExportCountersAsXml.
        if (hideColumns)
        {
          AddValueToXml(xmlOutput, account.PrintFullColorLevel1);
          AddValueToXml(xmlOutput, account.PrintFullColorLevel2);
          AddValueToXml(xmlOutput, account.PrintFullColorLevel3);
        }
        AddValueToXml(xmlOutput, account.PrintSingleColor);
        AddValueToXml(xmlOutput, account.PrintMonoColor);
        AddValueToXml(xmlOutput, account.CopyFullColor);
        if (hideColumns)
        {
          AddValueToXml(xmlOutput, account.CopyFullColorLevel1);
          AddValueToXml(xmlOutput, account.CopyFullColorLevel2);
          AddValueToXml(xmlOutput, account.CopyFullColorLevel3);
        }
        AddValueToXml(xmlOutput, account.CopySingleColor);
        AddValueToXml(xmlOutput, account.CopyMonoColor);
        AddValueToXml(xmlOutput, account.FAXReceive);
        AddValueToXml(xmlOutput, account.ScanCopy);
        AddValueToXml(xmlOutput, account.ScanFAX);
        AddValueToXml(xmlOutput, account.ScanOther);
        AddValueToXml(xmlOutput, account.FAXTransmissionPages);
        AddValueToXml(xmlOutput, account.FAXTransmissionR);
        // PS, duplex and combine cells, 11 in all, are also written only when hideColumns is true.
        if (hideColumns)
        {
          AddValueToXml(xmlOutput, account.PS1);
          AddValueToXml(xmlOutput, account.PS2);
          AddValueToXml(xmlOutput, account.PS3);
          AddValueToXml(xmlOutput, account.PS4);
          AddValueToXml(xmlOutput, account.PS5);
          AddValueToXml(xmlOutput, account.PSOTHER);
          AddValueToXml(xmlOutput, account.Duplex2Sided);
          AddValueToXml(xmlOutput, account.Duplex1Sided);
          AddValueToXml(xmlOutput, account.Combine2In1);
          AddValueToXml(xmlOutput, account.Combine4In1);
          AddValueToXml(xmlOutput, account.CombineNone);
        }
        // Updated is always the last cell, matching the last header in both header lists.
        AddValueToXml(xmlOutput, account.Updated);
        xmlOutput.Append("</Row>\n");
      }
    }

    /// <summary>
    /// Closes the Table, Worksheet and Workbook elements in the reverse of their opening order;
    /// without this the workbook XML is not well formed.
    /// </summary>
    private static void EndXmlWorkBook(StringBuilder xmlOutput)
    {
      xmlOutput.Append("</Table>");
      xmlOutput.Append("</Worksheet>");
      xmlOutput.Append("</Workbook>");
    }

    private static void AddValueToXml<T>(StringBuilder xmlOuptut, T val)
    {
      xmlOuptut.Append("<Cell><Data ss:Type=\"String\">");
      // Every cell is typed as String, numbers included. "&", "<" and ">" are escaped. A null value
      // throws on ToString.
      xmlOuptut.Append(val.ToString().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"));
      xmlOuptut.Append("</Data></Cell>\n");
    }

    #endregion

    #endregion
  }
}
