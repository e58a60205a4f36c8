/*
 * Maps event-report settings between two shapes: nullable booleans on EventReportItems and
 * ON_OFF_TYPE values on the SOAP type DeviceSettings.EVENT_MAIL_SETTING_ENTRY. Each PropertyMapper
 * bundles one setting's integer property id with getter and setter delegates for three things: the
 * UI-side value, the SOAP-side value and the SOAP-side Specified flag. The static
 * EVENT_REPORT_ITEM_PROPERTIES table holds one mapper per setting. A conversion can loop over that
 * table and move every setting through the same delegates instead of naming each field.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using DeviceSettings = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Types;
namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Keeps no per-object state beyond its delegates, so one instance works on any
    /// EventReportItems or EVENT_MAIL_SETTING_ENTRY passed to them, and the one static table can
    /// serve every conversion.
    /// </summary>
    public class PropertyMapper
    {
        /// <summary>
        /// Integer key tying this mapper to one supported parameter. Each entry in the table below
        /// uses a different value, so this id can pick out a single mapper.
        /// </summary>
        public int                                                                      SupportedParametersPropertyId { get; set; }
        /// <summary>
        /// The UI side is bool? rather than bool, so a getter can report that a setting holds no
        /// value at all.
        /// </summary>
        public Func<EventReportItems, bool?>                                            UIValueGetter                 { get; set; }
        public Action<EventReportItems, bool?>                                          UIValueSetter                 { get; set; }
        /// <summary>
        /// Reads and writes the SOAP-side ON_OFF_TYPE field. Any translation between it and the
        /// UI-side bool? is done by the caller, not by these delegates.
        /// </summary>
        public Func<DeviceSettings.EVENT_MAIL_SETTING_ENTRY, DeviceSettings.ON_OFF_TYPE> VOValueGetter                { get; set; }
        public Action<DeviceSettings.EVENT_MAIL_SETTING_ENTRY, DeviceSettings.ON_OFF_TYPE> VOValueSetter              { get; set; }
        /// <summary>
        /// On XmlSerializer-based SOAP types, a bool named after a value field plus Specified
        /// decides whether that value is written. When the flag is false the ON_OFF_TYPE field is
        /// left out whatever it holds, so calling VOValueSetter alone does not make a value travel.
        /// </summary>
        public Func<DeviceSettings.EVENT_MAIL_SETTING_ENTRY, bool>                      IsSpecifiedGetter             { get; set; }
        public Action<DeviceSettings.EVENT_MAIL_SETTING_ENTRY, bool>                    IsSpecifiedSetter             { get; set; }
        /// <summary>
        /// Stores the delegates exactly as given, with no checks. A null delegate is accepted here
        /// and only fails when it is invoked.
        /// </summary>
        public PropertyMapper(int supportedParametersPropertyId, Func<EventReportItems, bool?> uiValueGetter, Action<EventReportItems, bool?> uiValueSetter, Func<DeviceSettings.EVENT_MAIL_SETTING_ENTRY, DeviceSettings.ON_OFF_TYPE> voValueGetter, Action<DeviceSettings.EVENT_MAIL_SETTING_ENTRY, DeviceSettings.ON_OFF_TYPE> voValueSetter, Func<DeviceSettings.EVENT_MAIL_SETTING_ENTRY, bool> isSpecifiedGetter, Action<DeviceSettings.EVENT_MAIL_SETTING_ENTRY, bool> isSpecifiedSetter)
        {
            this.SupportedParametersPropertyId = supportedParametersPropertyId;
            this.UIValueGetter                 = uiValueGetter;
            this.UIValueSetter                 = uiValueSetter;
            this.VOValueGetter                 = voValueGetter;
            this.VOValueSetter                 = voValueSetter;
            this.IsSpecifiedGetter             = isSpecifiedGetter;
            this.IsSpecifiedSetter             = isSpecifiedSetter;
        }
        /// <summary>
        /// Thirteen entries, one per event-report setting, each wiring a matching trio of members.
        /// For example, the first entry, under id 2107396, reads and writes AddPaper on the UI side
        /// and paper_empty_setting with paper_empty_settingSpecified on the SOAP side. Entries are
        /// not sorted by id, so code that iterates the array sees them in this listed order. Adding
        /// a setting means adding one line here with a unique id and all six lambdas.
        /// </summary>
        public static PropertyMapper[] EVENT_REPORT_ITEM_PROPERTIES =
        {
            new PropertyMapper(2107396, n => n.AddPaper,             (n, o) => n.AddPaper     = o, n => n.paper_empty_setting, (n, o) => n.paper_empty_setting = o, n => n.paper_empty_settingSpecified, (n, o) => n.paper_empty_settingSpecified = o),
            new PropertyMapper(2107398, n => n.LowToner,               (n, o) => n.LowToner     = o, n => n.toner_low_setting,   (n, o) => n.toner_low_setting   = o, n => n.toner_low_settingSpecified,   (n, o) => n.toner_low_settingSpecified   = o),
            new PropertyMapper(2107397, n => n.AddToner,            (n, o) => n.AddToner     = o, n => n.toner_empty_setting, (n, o) => n.toner_empty_setting = o, n => n.toner_empty_settingSpecified, (n, o) => n.toner_empty_settingSpecified = o),
            new PropertyMapper(2107399, n => n.CoverOpen,             (n, o) => n.CoverOpen    = o, n => n.cover_open_setting,  (n, o) => n.cover_open_setting  = o, n => n.cover_open_settingSpecified,  (n, o) => n.cover_open_settingSpecified  = o),
            new PropertyMapper(2107400, n => n.PaperJam,               (n, o) => n.PaperJam     = o, n => n.paper_jam_setting,   (n, o) => n.paper_jam_setting   = o, n => n.paper_jam_settingSpecified,   (n, o) => n.paper_jam_settingSpecified   = o),
            new PropertyMapper(2107403, n => n.AllOtherErrors,     (n, o) => n.AllOtherErrors = o, n => n.other_errors_setting, (n, o) => n.other_errors_setting = o, n => n.other_errors_settingSpecified, (n, o) => n.other_errors_settingSpecified = o),
            new PropertyMapper(2107402, n => n.AlmostFullWasteTonerBox, (n, o) => n.AlmostFullWasteTonerBox = o, n => n.near_full_waste_toner, (n, o) => n.near_full_waste_toner = o, n => n.near_full_waste_tonerSpecified, (n, o) => n.near_full_waste_tonerSpecified = o),
            new PropertyMapper(2107401, n => n.FullWasteTonerBox,       (n, o) => n.FullWasteTonerBox       = o, n => n.full_waste_toner,    (n, o) => n.full_waste_toner    = o, n => n.full_waste_tonerSpecified,    (n, o) => n.full_waste_tonerSpecified    = o),
            new PropertyMapper(2107404, n => n.NotifyWhenSanitizationStarts, (n, o) => n.NotifyWhenSanitizationStarts = o, n => n.sanitization_start,  (n, o) => n.sanitization_start  = o, n => n.sanitization_startSpecified,  (n, o) => n.sanitization_startSpecified  = o),
            new PropertyMapper(2157436, n => n.SyslogRecordsKeptAlert,    (n, o) => n.SyslogRecordsKeptAlert    = o, n => n.unsent_log_notification, (n, o) => n.unsent_log_notification = o, n => n.unsent_log_notificationSpecified, (n, o) => n.unsent_log_notificationSpecified = o),
            new PropertyMapper(2157462, n => n.MaintenanceTime,        (n, o) => n.MaintenanceTime        = o, n => n.maintenance_time,      (n, o) => n.maintenance_time      = o, n => n.maintenance_timeSpecified,      (n, o) => n.maintenance_timeSpecified      = o),
            new PropertyMapper(2157463, n => n.MaintenanceTimeSoon,    (n, o) => n.MaintenanceTimeSoon    = o, n => n.maintenance_time_soon, (n, o) => n.maintenance_time_soon = o, n => n.maintenance_time_soonSpecified, (n, o) => n.maintenance_time_soonSpecified = o),
            new PropertyMapper(2157511, n => n.DetectUnknownProgTamper,  (n, o) => n.DetectUnknownProgTamper  = o, n => n.detect_unknown_prog_tamper, (n, o) => n.detect_unknown_prog_tamper = o, n => n.detect_unknown_prog_tamperSpecified, (n, o) => n.detect_unknown_prog_tamperSpecified = o)
        };
    }
}
