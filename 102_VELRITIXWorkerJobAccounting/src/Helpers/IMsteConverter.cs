/*
 * Declares conversions of job-accounting data into streams. Account lists are written as XML or
 * CSV, device counters and information are rendered through a localizer, and settings are written
 * for one device.
 */
using VELRITIX.Utility.DomainModel.JobAccounting.Data;
using OBROVIK.Utility.Common.Email.Abstract;

namespace VELRITIX.Worker.JobAccounting.Helpers;

public interface IMsteConverter
{
    Stream ExportPropertiesAsXml(List<Account> accounts);
    Stream ExportPropertiesAsCsv(List<Account> accounts);

    /// <summary>
    /// Settings arrive as an int-keyed string map, and only this export also takes the device id.
    /// </summary>
    Stream ExportSettings(Dictionary<int, string> settings, string deviceId);
    Stream ExportCountersAsXml(AccountingDevice counters, ILanguageLocalizer localizer);
    Stream ExportCountersAsCsv(AccountingDevice counters, ILanguageLocalizer localizer);
    Stream ExportInformationAsXml(AccountingDevice information, ILanguageLocalizer localizer);
    Stream ExportInformationAsCsv(AccountingDevice information, ILanguageLocalizer language);
    Stream ExportAccountsAsCsv(List<Account> ids);

}
