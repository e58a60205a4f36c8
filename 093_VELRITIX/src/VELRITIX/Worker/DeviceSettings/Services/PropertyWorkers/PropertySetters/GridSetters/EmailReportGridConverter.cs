/*
 * Turns the rows of the email report grid into the one controller property the grid maps to. Each
 * row is a `DeviceSettingsValues` dictionary keyed by column id. Columns that are present fill a
 * `ReportEmailSetting` and its `EventReportItems` flags; absent columns leave the defaults. All
 * rows end up in one list stored under the recipient address id, which is also the only id
 * `DeviceControllerPropertyIds` reports.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.GridSetters
{
    internal class EmailReportGridConverter : IGridSettingsConverter
    {
        public DeviceSettingsGridId GridPropertyId => DeviceSettingsGridId.EmailReport;

        /// <summary>
        /// Yields only the id that `Convert` uses as its single result key.
        /// </summary>
        public IEnumerable<int> DeviceControllerPropertyIds
        {
            get
            {
                yield return EmailReportIds.RecipientEmailAddress;
            }
        }

        public Dictionary<int, object> Convert(KeyValuePair<int, object> settings)
        {
            var items = settings.Value as IEnumerable<DeviceSettingsValues>;

            // A value that is not a row sequence, or a sequence with no rows, gives null instead
            // of an empty dictionary, so no property is produced.
            if (items == null || !items.Any())
            {
                return null;
            }

            var result = new Dictionary<int, object>();
            var newItem = new List<ReportEmailSetting>();
            foreach (var item in items)
            {
                var reportEmailSettings = new ReportEmailSetting();

                if (item.ContainsKey(EmailReportIds.RecipientEmailAddress))
                {
                    // `as string` turns a non-string cell into null instead of throwing.
                    reportEmailSettings.RecipientEmailAddress = item[EmailReportIds.RecipientEmailAddress] as string;
                }

                if (item.ContainsKey(EmailReportIds.ReportSubject))
                {
                    reportEmailSettings.Subject = item[EmailReportIds.ReportSubject] as string;
                }

                if (item.ContainsKey(EmailReportIds.ReportEmailTime))
                {
                    // For example, "30" becomes 30u. Null, non-numeric, negative or too-large text
                    // throws, which aborts the conversion for every row.
                    reportEmailSettings.EventReportInterval = uint.Parse(item[EmailReportIds.ReportEmailTime] as string);
                }

                var eventReportItems = new EventReportItems();

                var addPaperId = (int)DeviceSettingsGridColumnId.ReportEmailAddPaper;
                if (item.ContainsKey(addPaperId))
                {
                    // The flag is true only when the cell equals `Constants.DeviceSettings.On`;
                    // null or any other string gives false. A non-string cell throws
                    // `InvalidCastException` because of the direct cast; the seven flags below
                    // follow the same rule.
                    eventReportItems.AddPaper = (string)item[addPaperId] == Constants.DeviceSettings.On;
                }

                var lowTonerId = (int)DeviceSettingsGridColumnId.ReportEmailLowToner;
                if (item.ContainsKey(lowTonerId))
                {
                    eventReportItems.LowToner = (string)item[lowTonerId] == Constants.DeviceSettings.On;
                }

                var addTonerId = (int)DeviceSettingsGridColumnId.ReportEmailAddToner;
                if (item.ContainsKey(addTonerId))
                {
                    eventReportItems.AddToner = (string)item[addTonerId] == Constants.DeviceSettings.On;
                }

                var coverOpenId = (int)DeviceSettingsGridColumnId.ReportEmailCoverOpen;
                if (item.ContainsKey(coverOpenId))
                {
                    eventReportItems.CoverOpen = (string)item[coverOpenId] == Constants.DeviceSettings.On;
                }

                var paperJamId = (int)DeviceSettingsGridColumnId.ReportEmailPaperJam;
                if (item.ContainsKey(paperJamId))
                {
                    eventReportItems.PaperJam = (string)item[paperJamId] == Constants.DeviceSettings.On;
                }

                var allOtherErrorsId = (int)DeviceSettingsGridColumnId.ReportEmailAllOtherErrors;
                if (item.ContainsKey(allOtherErrorsId))
                {
                    eventReportItems.AllOtherErrors = (string)item[allOtherErrorsId] == Constants.DeviceSettings.On;
                }

                var almostFullWasteTonerBoxId = (int)DeviceSettingsGridColumnId.ReportEmailAlmostFullWasteTonerBox;
                if (item.ContainsKey(almostFullWasteTonerBoxId))
                {
                    eventReportItems.AlmostFullWasteTonerBox = (string)item[almostFullWasteTonerBoxId] == Constants.DeviceSettings.On;
                }

                var fullWasteTonerBoxId = (int)DeviceSettingsGridColumnId.ReportEmailFullWasteTonerBox;
                if (item.ContainsKey(fullWasteTonerBoxId))
                {
                    eventReportItems.FullWasteTonerBox = (string)item[fullWasteTonerBoxId] == Constants.DeviceSettings.On;
                }

                // Assigned even when no flag column is present, so every setting carries a
                // non-null `EventReportItems` with default flags.
                reportEmailSettings.EventReportItems = eventReportItems;
                newItem.Add(reportEmailSettings);
            }

            // The whole list, one entry per row in input order, goes under
            // `RecipientEmailAddress`.
            result.Add(EmailReportIds.RecipientEmailAddress, newItem);
            return result;
        }
    }
}
