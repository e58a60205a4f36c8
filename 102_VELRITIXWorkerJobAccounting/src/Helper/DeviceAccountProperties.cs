/*
 * Builds the list of account properties that a job-accounting form shows for one device model, and
 * turns the values posted back from that form into an accounts value object. The longer
 * constructor fills AllProperties, keyed by SystemPropName id, with each entry's UI section, type,
 * order and read-only flag. ShowProperty judges each limit entry against the model's balance
 * support list and the total, MFP, fax and scan flags, and AddProperty drops read-only entries
 * unless the form is for device properties. GetDeviceAccountProperties groups the table by section
 * for display. GetAccountsValue parses each posted id/value pair into balance limit modes and
 * counts, branching on the same Model, IsDeviceProperties and _isTotal state that was set at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.JobAccounting.Properties;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using VELRITIX.AccessDevice.AccountController.ModelHandling;

namespace VELRITIX.Worker.JobAccounting.Helper
{
    /// <summary>
    /// Model, IsDeviceProperties, the property-type constants and the two generation setters come
    /// from DeviceAccountHelper. No member of this class changes AllProperties or its own flags
    /// after the constructor returns.
    /// </summary>
    public class DeviceAccountProperties : DeviceAccountHelper
    {
        #region Local variables

        /// <summary>
        /// Keys are SystemPropName values cast to int. AddProperty uses Dictionary.Add, which
        /// throws on a repeated key, so each id may be registered only once.
        /// </summary>
        private Dictionary<int, DeviceAccountProperty> _allProperties;

        /// <summary>
        /// Only the longer constructor assigns this, so the section lookups below require that
        /// constructor to have run.
        /// </summary>
        public Dictionary<int, DeviceAccountProperty> AllProperties
        {
            get => _allProperties;
            private set => _allProperties = value;
        }

        /// <summary>
        /// The option list shared by every limit dropdown. Each entry is an enum name, so the
        /// string the form posts back can be parsed by ConvertToBalanceLimits, and the array order
        /// is the order passed to the UI as Values.
        /// </summary>
        private readonly string[] _balanceLimits =
        {
            balanceLimits.LimitLessThan.ToString(),
            balanceLimits.KeepCounting.ToString(),
            balanceLimits.ForbidPrinting.ToString()
        };

        /// <summary>
        /// Choices for the fax port condition dropdown, held as enum names so GetAccountsValue can
        /// turn the posted string back into the enum with Enum.TryParse.
        /// </summary>
        private readonly string[] _faxPortRestriction =
        {
            faxPortRestrictions.None.ToString(),
            faxPortRestrictions.BothPortsMustBelowLimit.ToString(),
            faxPortRestrictions.OnePortMustBelowLimit.ToString()
        };

        private bool _isTotal;
        /// <summary>
        /// The fax and scan flags gate the fax and scan limit entries in ShowProperty. The longer
        /// constructor forces both to true on a non-device form, and the short constructor leaves
        /// both false.
        /// </summary>
        private bool _isFaxSupported;
        private bool _isScanSupported;

        #endregion

        #region Constructor

        /// <summary>
        /// Sets only the model and the flags and registers no properties, so AllProperties stays
        /// unassigned and the fax and scan flags stay false.
        /// </summary>
        public DeviceAccountProperties(AccountModel model, bool isDeviceProperties, bool isTotal) : base()
        {
            Model = model;
            IsDeviceProperties = isDeviceProperties;
            _isTotal = isTotal;
            // Both constructors call the base-class generation setters after Model and the flags
            // are assigned; the longer one calls them before any property is added.
            SetLocalGeneration();
            SetDeviceGeneration();
        }

        /// <summary>
        /// Builds the full property table in a fixed sequence: the name fields, then the read-only
        /// device counters when IsDeviceProperties is set, then the limit pairs. Each limit entry
        /// takes its readOnly value from ShowProperty, which reads Model and the flags. Those must
        /// therefore be set before the first AddProperty call.
        /// </summary>
        public DeviceAccountProperties(AccountModel model, bool isDeviceProperties, bool isTotal, bool isFaxSupported,
            bool isScanSupported, string language) : base()
        {
            // Assigns the same option lists as the field initializers; C# allows a readonly field
            // to be assigned again inside a constructor.
            _balanceLimits = new[]
            {
                balanceLimits.LimitLessThan.ToString(),
                balanceLimits.KeepCounting.ToString(),
                balanceLimits.ForbidPrinting.ToString()
            };

            _faxPortRestriction = new[]
            {
                faxPortRestrictions.None.ToString(),
                faxPortRestrictions.BothPortsMustBelowLimit.ToString(),
                faxPortRestrictions.OnePortMustBelowLimit.ToString()
            };

            // A new table for this instance; it must exist before the first AddProperty call
            // below, since every overload adds into it.
            AllProperties = new Dictionary<int, DeviceAccountProperty>();
            Model = model;
            IsDeviceProperties = isDeviceProperties;
            _isTotal = isTotal;

            // On a non-device form both flags end up true, so the fax and scan limits depend only
            // on the support list. For example, isDeviceProperties false with isFaxSupported false
            // still gives true.
            _isFaxSupported = !isDeviceProperties || isFaxSupported;
            _isScanSupported = !isDeviceProperties || isScanSupported;

            SetLocalGeneration();
            SetDeviceGeneration();

            // maxCounter becomes the Max of every limit spinner below; the spinner overload fixes
            // Min and Step at 1.
            var maxCounter = model.MaxCounter;

            // The account name is read-only numeric text on a device form and an editable,
            // mandatory field otherwise. It is kept in both cases, because readOnly is false
            // whenever IsDeviceProperties is false.
            AddProperty((int)SystemPropName.AccountName, DeviceAccountPropertiesUISection.Name,
                isDeviceProperties, NUMERIC_TEXT_PROP_TYPE, 1, !isDeviceProperties);

            // The user name is editable and mandatory on every form, so the filter in AddProperty
            // always keeps it.
            AddProperty((int)SystemPropName.UserName, DeviceAccountPropertiesUISection.Name, false, TEXT_PROP_TYPE, 2, true);

            // The kana name field is added only for Japanese. The comparison ignores case, so "ja"
            // also matches, and a null or blank language skips it.
            if (!string.IsNullOrWhiteSpace(language) && language.Equals("JA", StringComparison.InvariantCultureIgnoreCase))
            {
                AddProperty((int)SystemPropName.KanaUserName, DeviceAccountPropertiesUISection.Name, false, TEXT_PROP_TYPE,
                    3, true);
            }

            // Every entry in this block is read-only text, and AddProperty keeps read-only text
            // only because IsDeviceProperties is true here. Order numbers restart at 1 within each
            // section.
            if (IsDeviceProperties)
            {
                AddProperty((int)SystemPropName.TotalBalanceLimit, DeviceAccountPropertiesUISection.TotalSinceCreation,
                    true, TEXT_PROP_TYPE, 1);
                AddProperty((int)SystemPropName.TotalSinceCreation, DeviceAccountPropertiesUISection.TotalSinceCreation,
                    true, TEXT_PROP_TYPE, 2);
                AddProperty((int)SystemPropName.PrintTotal, DeviceAccountPropertiesUISection.TotalSinceCreation, true, TEXT_PROP_TYPE,
                    3);
                AddProperty((int)SystemPropName.PrintFullColor, DeviceAccountPropertiesUISection.TotalSinceCreation, true, TEXT_PROP_TYPE,
                    4);
                AddProperty((int)SystemPropName.PrintMonoColor, DeviceAccountPropertiesUISection.TotalSinceCreation, true, TEXT_PROP_TYPE,
                    5);
                AddProperty((int)SystemPropName.CopyTotal, DeviceAccountPropertiesUISection.TotalSinceCreation, true,
                    TEXT_PROP_TYPE, 6);
                AddProperty((int)SystemPropName.CopyFullColor, DeviceAccountPropertiesUISection.TotalSinceCreation, true,
                    TEXT_PROP_TYPE, 7);
                AddProperty((int)SystemPropName.CopyMonoColor, DeviceAccountPropertiesUISection.TotalSinceCreation, true,
                    TEXT_PROP_TYPE, 8);
                AddProperty((int)SystemPropName.ScanTotal, DeviceAccountPropertiesUISection.TotalSinceCreation, true,
                    TEXT_PROP_TYPE, 9);
                AddProperty((int)SystemPropName.ScanOther, DeviceAccountPropertiesUISection.TotalSinceCreation, true,
                    TEXT_PROP_TYPE, 10);
                AddProperty((int)SystemPropName.FaxSend, DeviceAccountPropertiesUISection.TotalSinceCreation, true, TEXT_PROP_TYPE,
                    11);
                AddProperty((int)SystemPropName.FaxReceive, DeviceAccountPropertiesUISection.TotalSinceCreation, true,
                    TEXT_PROP_TYPE, 12);
                AddProperty((int)SystemPropName.FaxPortConfigration, DeviceAccountPropertiesUISection.TotalSinceCreation, true,
                    TEXT_PROP_TYPE, 13);
                AddProperty((int)SystemPropName.PrintInstructionPage, DeviceAccountPropertiesUISection.TotalSinceCreation, true,
                    TEXT_PROP_TYPE, 14);
                AddProperty((int)SystemPropName.CopyInstructionPage, DeviceAccountPropertiesUISection.TotalSinceCreation, true,
                    TEXT_PROP_TYPE, 15);

                AddProperty((int)SystemPropName.PrtPageA, DeviceAccountPropertiesUISection.Printer, true, TEXT_PROP_TYPE, 1);
                AddProperty((int)SystemPropName.PrtPageB, DeviceAccountPropertiesUISection.Printer, true, TEXT_PROP_TYPE, 2);
                AddProperty((int)SystemPropName.PrtPageC, DeviceAccountPropertiesUISection.Printer, true, TEXT_PROP_TYPE, 3);
                AddProperty((int)SystemPropName.PrtPageD, DeviceAccountPropertiesUISection.Printer, true, TEXT_PROP_TYPE, 4);
                AddProperty((int)SystemPropName.PrtPageE, DeviceAccountPropertiesUISection.Printer, true, TEXT_PROP_TYPE, 5);
                AddProperty((int)SystemPropName.PrtPageF, DeviceAccountPropertiesUISection.Printer, true, TEXT_PROP_TYPE, 6);

                AddProperty((int)SystemPropName.ScnPageA, DeviceAccountPropertiesUISection.Scanner, true, TEXT_PROP_TYPE, 1);
                AddProperty((int)SystemPropName.ScnPageB, DeviceAccountPropertiesUISection.Scanner, true, TEXT_PROP_TYPE, 2);
                AddProperty((int)SystemPropName.ScnPageC, DeviceAccountPropertiesUISection.Scanner, true, TEXT_PROP_TYPE, 3);
                AddProperty((int)SystemPropName.ScnPageD, DeviceAccountPropertiesUISection.Scanner, true, TEXT_PROP_TYPE, 4);
                AddProperty((int)SystemPropName.ScnPageE, DeviceAccountPropertiesUISection.Scanner, true, TEXT_PROP_TYPE, 5);

                AddProperty((int)SystemPropName.FaxSendPage, DeviceAccountPropertiesUISection.Fax, true, TEXT_PROP_TYPE, 1);
                AddProperty((int)SystemPropName.FaxSendCount, DeviceAccountPropertiesUISection.Fax, true, TEXT_PROP_TYPE, 2);
                AddProperty((int)SystemPropName.FaxSendTime, DeviceAccountPropertiesUISection.Fax, true, TEXT_PROP_TYPE, 3);
                AddProperty((int)SystemPropName.FaxSendChrg, DeviceAccountPropertiesUISection.Fax, true, TEXT_PROP_TYPE, 4);

                // The two fax receive counters are filed under the Print section, where they are
                // the only entries of this block, with orders 1 and 2.
                AddProperty((int)SystemPropName.FaxReceivePage, DeviceAccountPropertiesUISection.Print, true, TEXT_PROP_TYPE, 1);
                AddProperty((int)SystemPropName.FaxReceiveCount, DeviceAccountPropertiesUISection.Print, true, TEXT_PROP_TYPE, 2);

                AddProperty((int)SystemPropName.FaxPortConfigrationPort, DeviceAccountPropertiesUISection.FaxPortConfiguration,
                    true, TEXT_PROP_TYPE, 1);
            }

            //limitations title
            AddProperty((int)SystemPropName.TotalBalanceLimitTitle, DeviceAccountPropertiesUISection.Limitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitTitle), OPTION_PROP_TYPE, 1, _balanceLimits);

            //limitations total print
            AddProperty((int)SystemPropName.TotalBalanceLimitTotalPrint, DeviceAccountPropertiesUISection.Limitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitTotalPrint), SPINNER_PROP_TYPE, 2, maxCounter,
                new EnabledConstraint(new Dictionary<int, List<string>>
                    { { (int)SystemPropName.TotalBalanceLimitTitle, new List<string> { balanceLimits.KeepCounting.ToString() } } }));

            //limitations total print (full-color print)
            AddProperty((int)SystemPropName.TotalBalanceLimitFullColorPrint, DeviceAccountPropertiesUISection.Limitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitFullColorPrint), OPTION_PROP_TYPE, 3, _balanceLimits);
            // Each limit is a pair: a dropdown of _balanceLimits followed by a spinner from 1 to
            // maxCounter. Both take readOnly from ShowProperty, so an unsupported pair is dropped
            // on a non-device form and shown read-only on a device form. The spinner's constraint
            // holds one key, the dropdown's id, mapped to the single value KeepCounting.
            AddProperty((int)SystemPropName.TotalBalanceLimitFullColorPrintValue, DeviceAccountPropertiesUISection.Limitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitFullColorPrintValue), SPINNER_PROP_TYPE, 4, maxCounter,
                new EnabledConstraint(new Dictionary<int, List<string>>
                { { (int)SystemPropName.TotalBalanceLimitFullColorPrint, new List<string> { balanceLimits.KeepCounting.ToString() } } }));

            //limitations total print (mono-color print)
            AddProperty((int)SystemPropName.TotalBalanceLimitMonoColorPrint, DeviceAccountPropertiesUISection.Limitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitMonoColorPrint), OPTION_PROP_TYPE, 5, _balanceLimits);
            // Mono print has no printer-only counterpart in ShowProperty, so on a device form this
            // pair is editable only for a total view on an MFP.
            AddProperty((int)SystemPropName.TotalBalanceLimitMonoColorPrintValue, DeviceAccountPropertiesUISection.Limitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitMonoColorPrintValue), SPINNER_PROP_TYPE, 6, maxCounter,
                new EnabledConstraint(new Dictionary<int, List<string>>
                { { (int)SystemPropName.TotalBalanceLimitMonoColorPrint, new List<string> { balanceLimits.KeepCounting.ToString() } } }));

            //limitations total copy
            AddProperty((int)SystemPropName.TotalBalanceLimitTotalCopy, DeviceAccountPropertiesUISection.CopyLimitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitTotalCopy), OPTION_PROP_TYPE, 1, _balanceLimits);
            // On a device form the copy pairs require !_isTotal in ShowProperty, so with _isTotal
            // set they always come back read-only.
            AddProperty((int)SystemPropName.TotalBalanceLimitTotalCopyValue, DeviceAccountPropertiesUISection.CopyLimitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitTotalCopyValue), SPINNER_PROP_TYPE, 2, maxCounter,
                new EnabledConstraint(new Dictionary<int, List<string>>
                { { (int)SystemPropName.TotalBalanceLimitTotalCopy, new List<string> { balanceLimits.KeepCounting.ToString() } } }));

            //limitations total copy (full-color copy)
            AddProperty((int)SystemPropName.TotalBalanceLimitFullColorCopy, DeviceAccountPropertiesUISection.CopyLimitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitFullColorCopy), OPTION_PROP_TYPE, 3, _balanceLimits);
            AddProperty((int)SystemPropName.TotalBalanceLimitFullColorCopyValue, DeviceAccountPropertiesUISection.CopyLimitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitFullColorCopyValue), SPINNER_PROP_TYPE, 4, maxCounter,
                new EnabledConstraint(new Dictionary<int, List<string>>
                { { (int)SystemPropName.TotalBalanceLimitFullColorCopy, new List<string> { balanceLimits.KeepCounting.ToString() } } }));

            //limitations total copy (mono-color copy)
            AddProperty((int)SystemPropName.TotalBalanceLimitMonoColorCopy, DeviceAccountPropertiesUISection.CopyLimitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitMonoColorCopy), OPTION_PROP_TYPE, 5, _balanceLimits);
            AddProperty((int)SystemPropName.TotalBalanceLimitMonoColorCopyValue, DeviceAccountPropertiesUISection.CopyLimitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitMonoColorCopyValue), SPINNER_PROP_TYPE, 6, maxCounter,
                new EnabledConstraint(new Dictionary<int, List<string>>
                { { (int)SystemPropName.TotalBalanceLimitMonoColorCopy, new List<string> { balanceLimits.KeepCounting.ToString() } } }));

            //limitations total scan 
            AddProperty((int)SystemPropName.TotalBalanceLimitTotalScan, DeviceAccountPropertiesUISection.ScanLimitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitTotalScan), OPTION_PROP_TYPE, 1, _balanceLimits);
            // The scan pairs also depend on _isScanSupported, which can be false only on a device
            // form.
            AddProperty((int)SystemPropName.TotalBalanceLimitTotalScanValue, DeviceAccountPropertiesUISection.ScanLimitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitTotalScanValue), SPINNER_PROP_TYPE, 2, maxCounter,
                new EnabledConstraint(new Dictionary<int, List<string>>
                { { (int)SystemPropName.TotalBalanceLimitTotalScan, new List<string> { balanceLimits.KeepCounting.ToString() } } }));

            //limitations other scan
            AddProperty((int)SystemPropName.TotalBalanceLimitOtherScan, DeviceAccountPropertiesUISection.ScanLimitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitOtherScan), OPTION_PROP_TYPE, 3, _balanceLimits);
            AddProperty((int)SystemPropName.TotalBalanceLimitOtherScanValue, DeviceAccountPropertiesUISection.ScanLimitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitOtherScanValue), SPINNER_PROP_TYPE, 4, maxCounter,
                new EnabledConstraint(new Dictionary<int, List<string>>
                { { (int)SystemPropName.TotalBalanceLimitOtherScan, new List<string> { balanceLimits.KeepCounting.ToString() } } }));

            //limitations fax send
            AddProperty((int)SystemPropName.TotalBalanceLimitFaxSend, DeviceAccountPropertiesUISection.FaxLimitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitFaxSend), OPTION_PROP_TYPE, 1, _balanceLimits);
            // Fax send needs at least one fax port (MaxFaxPortNum > 0), besides the support list
            // entry and the fax flag.
            AddProperty((int)SystemPropName.TotalBalanceLimitFaxSendValue, DeviceAccountPropertiesUISection.FaxLimitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitFaxSendValue), SPINNER_PROP_TYPE, 2, maxCounter,
                new EnabledConstraint(new Dictionary<int, List<string>>
                { { (int)SystemPropName.TotalBalanceLimitFaxSend, new List<string> { balanceLimits.KeepCounting.ToString() } } }));
            // This dropdown offers _faxPortRestriction rather than _balanceLimits and is editable
            // only when the model has exactly two fax ports. For example, MaxFaxPortNum 1 permits
            // the fax send limit but not this entry.
            AddProperty((int)SystemPropName.TotalBalanceLimitFaxSendFaxPortCondition, DeviceAccountPropertiesUISection.FaxLimitations,
                ShowProperty((int)SystemPropName.TotalBalanceLimitFaxSendFaxPortCondition), OPTION_PROP_TYPE, 3,
                _faxPortRestriction);
        }

        #endregion

        #region Properties Building

        /// <summary>
        /// The text overload records the read-only flag, section, type, UI order and NotEmpty. The
        /// guard keeps an entry when the form is for device properties or the entry is editable, so
        /// a non-device form never holds a read-only entry. For example, IsDeviceProperties false
        /// with readOnly true adds nothing.
        /// </summary>
        private void AddProperty(int id, DeviceAccountPropertiesUISection section, bool readOnly, string propType,
            int order, bool isMandatory = false)
        {
            if (IsDeviceProperties || !readOnly)
            {
                AllProperties.Add(id, new DeviceAccountProperty()
                {
                    ReadOnly = readOnly,
                    Section = section,
                    Type = propType,
                    UiOrderNumber = order,
                    NotEmpty = isMandatory
                });
            }
        }

        /// <summary>
        /// The dropdown overload uses the same guard and stores the option strings as Values;
        /// NotEmpty keeps its default.
        /// </summary>
        private void AddProperty(int id, DeviceAccountPropertiesUISection section, bool readOnly, string propType,
            int order, string[] values)
        {
            if (IsDeviceProperties || !readOnly)
            {
                AllProperties.Add(id, new DeviceAccountProperty()
                {
                    ReadOnly = readOnly,
                    Section = section,
                    Type = propType,
                    UiOrderNumber = order,
                    Values = values
                });
            }
        }

        /// <summary>
        /// The spinner overload uses the same guard, fixes Min and Step at 1 with the caller's max,
        /// and attaches the constraint object unchanged.
        /// </summary>
        private void AddProperty(int id, DeviceAccountPropertiesUISection section, bool readOnly, string propType,
            int order, int max, EnabledConstraint enabled)
        {
            if (IsDeviceProperties || !readOnly)
            {
                AllProperties.Add(id, new DeviceAccountProperty()
                {
                    ReadOnly = readOnly,
                    Section = section,
                    Type = propType,
                    UiOrderNumber = order,
                    Min = 1,
                    Max = max,
                    Step = 1,
                    Enabled = enabled
                });
            }
        }

        /// <summary>
        /// Returns true when a limit entry is not available for this model and form. Callers pass
        /// the result as readOnly, so true means read-only on a device form and left out on any
        /// other. A dropdown and its spinner share one case, and availability is read from strings
        /// in Model.Supportlist_balance.
        /// </summary>
        private bool ShowProperty(int id)
        {
            bool retVal;

            switch (id)
            {
                // Balance 合計

                case (int)SystemPropName.TotalBalanceLimitTitle:
                // On a device form, print total checks "TotalPrint" when _isTotal and Model.IsMFP
                // are both set and "PrinterTotal" otherwise; a non-device form accepts either. For
                // example, a device form with _isTotal true, a non-MFP model and a list holding
                // only "TotalPrint" gives retVal false, so the method returns true and the entry
                // is read-only.
                case (int)SystemPropName.TotalBalanceLimitTotalPrint:
                    if (IsDeviceProperties)
                    {
                        // && binds tighter than ?:, so the condition is (_isTotal && Model.IsMFP),
                        // and the chosen Contains call gives the result.
                        retVal = _isTotal && Model.IsMFP ? Model.Supportlist_balance.Contains("TotalPrint") : Model.Supportlist_balance.Contains("PrinterTotal");
                    }
                    else
                    {
                        retVal = Model.Supportlist_balance.Contains("TotalPrint") || Model.Supportlist_balance.Contains("PrinterTotal");
                    }

                    return !retVal;

                case (int)SystemPropName.TotalBalanceLimitFullColorPrint:
                case (int)SystemPropName.TotalBalanceLimitFullColorPrintValue:
                    if (IsDeviceProperties)
                    {
                        // The same scheme as print total, checking "TotalFullColorPrint" or
                        // "PrinterFullColor".
                        retVal = _isTotal && Model.IsMFP ? Model.Supportlist_balance.Contains("TotalFullColorPrint") : Model.Supportlist_balance.Contains("PrinterFullColor");
                    }
                    else
                    {
                        retVal = Model.Supportlist_balance.Contains("TotalFullColorPrint") || Model.Supportlist_balance.Contains("PrinterFullColor");
                    }
                    
                    return !retVal;

                case (int)SystemPropName.TotalBalanceLimitMonoColorPrint:
                case (int)SystemPropName.TotalBalanceLimitMonoColorPrintValue:
                    if (IsDeviceProperties)
                    {
                        // With no printer-side key to fall back on, a device form without both
                        // _isTotal and IsMFP gets false here, and the method returns true.
                        retVal = _isTotal && Model.IsMFP ? Model.Supportlist_balance.Contains("TotalMonoColorPrint") : false;
                    }
                    else
                    {
                        retVal = Model.Supportlist_balance.Contains("TotalMonoColorPrint");
                    }
                    
                    return !retVal;

                case (int)SystemPropName.TotalBalanceLimitTotalCopy:
                case (int)SystemPropName.TotalBalanceLimitTotalCopyValue:
                    if (IsDeviceProperties)
                    {
                        // On a device form, copy entries need a non-total view on an MFP, the
                        // reverse of the Total* print condition. For example, _isTotal true makes
                        // every copy case return true.
                        retVal = !_isTotal && Model.IsMFP && Model.Supportlist_balance.Contains("CopyTotal");
                    }
                    else
                    {
                        retVal = Model.Supportlist_balance.Contains("CopyTotal");
                    }
                    
                    return !retVal;

                case (int)SystemPropName.TotalBalanceLimitFullColorCopy:
                case (int)SystemPropName.TotalBalanceLimitFullColorCopyValue:
                    if (IsDeviceProperties)
                    {
                        retVal = !_isTotal && Model.IsMFP && Model.Supportlist_balance.Contains("CopyFullColor");
                    }
                    else
                    {
                        retVal = Model.Supportlist_balance.Contains("CopyFullColor");
                    }
                    
                    return !retVal;

                case (int)SystemPropName.TotalBalanceLimitMonoColorCopy:
                case (int)SystemPropName.TotalBalanceLimitMonoColorCopyValue:
                    if (IsDeviceProperties)
                    {
                        retVal = !_isTotal && Model.IsMFP && Model.Supportlist_balance.Contains("CopyMonoColor");
                    }
                    else
                    {
                        retVal = Model.Supportlist_balance.Contains("CopyMonoColor");
                    }
                    
                    return !retVal;

                case (int)SystemPropName.TotalBalanceLimitOtherScan:
                case (int)SystemPropName.TotalBalanceLimitOtherScanValue:
                    // Scan entries are unavailable if the list lacks the item or scanning is
                    // unsupported; the fax flag plays no part.
                    return !Model.Supportlist_balance.Contains("ScanOther") || !_isScanSupported;

                case (int)SystemPropName.TotalBalanceLimitTotalScan:
                case (int)SystemPropName.TotalBalanceLimitTotalScanValue:
                    return !Model.Supportlist_balance.Contains("ScanTotal") || !_isScanSupported;

                case (int)SystemPropName.TotalBalanceLimitFaxSend:
                case (int)SystemPropName.TotalBalanceLimitFaxSendValue:
                    // All three conditions must hold for fax send to be available; failing any one
                    // returns true.
                    return !Model.Supportlist_balance.Contains("FaxSend") || !_isFaxSupported || !(Model.MaxFaxPortNum > 0);

                case (int)SystemPropName.TotalBalanceLimitFaxSendFaxPortCondition:
                    // The port condition requires exactly two fax ports, a stricter test than the
                    // fax send value entry uses.
                    return !Model.Supportlist_balance.Contains("FaxSend") || !_isFaxSupported || !(Model.MaxFaxPortNum == 2);

                default:
                    // Any id without a case here counts as unavailable.
                    return true;
            }
        }

        #endregion

        #region Account user properties

        /// <summary>
        /// Groups AllProperties by UI section, walking the section enum in the order Enum.GetValues
        /// returns its values. Sections with no entries are skipped, so the caller never receives
        /// an empty section.
        /// </summary>
        public Dictionary<DeviceAccountPropertiesUISection, DeviceAccountPropertySectionValues> GetDeviceAccountProperties()
        {
            var deviceAccountProperties = new Dictionary<DeviceAccountPropertiesUISection, DeviceAccountPropertySectionValues>();

            foreach (var section in Enum.GetValues(typeof(DeviceAccountPropertiesUISection)))
            {
                var sectionValues = GetAccountPropertySectionValues((DeviceAccountPropertiesUISection)section);
                // BuildAccountPropertySection always returns a dictionary, possibly empty, so
                // Any() here only tests for entries.
                if (sectionValues.SupportedSettings.Any())
                {
                    deviceAccountProperties.Add((DeviceAccountPropertiesUISection)section, sectionValues);
                }
            }

            return deviceAccountProperties;
        }

        /// <summary>
        /// Wraps one section's entries in a DeviceAccountPropertySectionValues, setting only
        /// SupportedSettings.
        /// </summary>
        private DeviceAccountPropertySectionValues GetAccountPropertySectionValues(
            DeviceAccountPropertiesUISection section)
        {
            var settings = new DeviceAccountPropertySectionValues();
            var allSections = BuildAccountPropertySection(section);
            settings.SupportedSettings = allSections;
            return settings;
        }

        /// <summary>
        /// Copies the entries whose Section equals the requested one into a new dictionary with the
        /// same keys. The keys cannot clash, because they come from a single dictionary.
        /// </summary>
        private Dictionary<int, DeviceAccountProperty> BuildAccountPropertySection(
            DeviceAccountPropertiesUISection section)
        {
            return AllProperties.Where(ap => section.Equals(ap.Value.Section))
                .Select(prop => prop)
                .ToDictionary(prop => prop.Key, prop => prop.Value);
        }

        #endregion

        #region Presentation layer

        /// <summary>
        /// Builds an AccountsValue from the posted form values. Names go straight across, each
        /// limit dropdown is parsed into a balanceLimits mode, and each spinner into an int count.
        /// _isTotal, Model.IsMFP and, for counts, IsDeviceProperties decide which Total*, Printer*
        /// or Copy* field receives the value. A positive count with no mode set yet gets
        /// KeepCounting.
        /// </summary>
        public AccountsValue GetAccountsValue(UiAccountProp uiAccount)
        {
            var accountValues = new AccountsValue(uiAccount.Id);
            // Both value holders receive the account id as an int. A non-numeric id becomes -1:
            // "12" gives 12, and "A1" gives -1.
            accountValues.BalItemValue = new AccountsBalanceItemValue(ConvertToInt(uiAccount.Id));
            accountValues.BalLimitValue = new AccountsBalanceLimitValue(ConvertToInt(uiAccount.Id));

            // Entries are handled one at a time, in the order uiAccount.Values yields them. Ids
            // with no case below, such as the account name and the device counters, are ignored.
            foreach (var property in uiAccount.Values)
            {
                switch (property.Key)
                {
                    //　アカウント名
                    case (int)SystemPropName.UserName:
                        // The user name is stored as AccountName, and the kana name as
                        // AccountSubName.
                        accountValues.AccountName = property.Value;
                        break;
                    case (int)SystemPropName.KanaUserName:
                        accountValues.AccountSubName = property.Value;
                        break;

                    //　Balance Limit
                    case (int)SystemPropName.TotalBalanceLimitTitle:
                        // The target for the title depends only on _isTotal and Model.IsMFP,
                        // whereas the matching count case also checks IsDeviceProperties.
                        if (_isTotal && Model.IsMFP)
                        {
                            accountValues.BalLimitValue.BalLim_TotalPrint = ConvertToBalanceLimits(property.Value);
                        }
                        else
                        {
                            accountValues.BalLimitValue.BalLim_PrinterTotal = ConvertToBalanceLimits(property.Value);
                        }
                        break;
                    case (int)SystemPropName.TotalBalanceLimitTotalPrint:
                        if (IsDeviceProperties)
                        {
                            if (_isTotal && Model.IsMFP)
                            {
                                accountValues.BalItemValue.BalItem_TotalPrint = ConvertToInt(property.Value);
                            }
                            else
                            {
                                accountValues.BalItemValue.BalItem_PrinterTotal = ConvertToInt(property.Value);
                            }
                        }
                        else
                        {
                            accountValues.BalItemValue.BalItem_PrinterTotal = ConvertToInt(property.Value);
                        }

                        // The TotalPrint pair is tested first, and the else branch runs only when
                        // it does not qualify. For example, "500" on a non-MFP model sets
                        // BalItem_PrinterTotal to 500, and if BalLim_PrinterTotal is still None it
                        // becomes KeepCounting; "abc" gives -1, which triggers nothing. If the
                        // title entry is handled later, its parsed mode replaces this fallback.
                        if (accountValues.BalItemValue.BalItem_TotalPrint > 0
                            && accountValues.BalLimitValue.BalLim_TotalPrint == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_TotalPrint = balanceLimits.KeepCounting;
                        }
                        else if (accountValues.BalItemValue.BalItem_PrinterTotal > 0
                                 && accountValues.BalLimitValue.BalLim_PrinterTotal == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_PrinterTotal = balanceLimits.KeepCounting;
                        }

                        break;

                    case (int)SystemPropName.TotalBalanceLimitFullColorPrint:
                        // As with the title, the colour mode goes to the Total field only for a
                        // total view on an MFP.
                        if (_isTotal && Model.IsMFP)
                        {
                            accountValues.BalLimitValue.BalLim_TotalFullColorPrint = ConvertToBalanceLimits(property.Value);
                        }
                        else
                        {
                            accountValues.BalLimitValue.BalLim_PrinterFullColor = ConvertToBalanceLimits(property.Value);
                        }
                        break;
                    case (int)SystemPropName.TotalBalanceLimitFullColorPrintValue:
                        if (IsDeviceProperties)
                        {
                            if (_isTotal && Model.IsMFP)
                            {
                                accountValues.BalItemValue.BalItem_TotalFullColorPrint = ConvertToInt(property.Value);
                            }
                            else
                            {
                                // The printer-side colour count is stored in BalItem_PrinterColor,
                                // while its mode sits in BalLim_PrinterFullColor, and the fallback
                                // below pairs these two.
                                accountValues.BalItemValue.BalItem_PrinterColor = ConvertToInt(property.Value);
                            }
                        }
                        else
                        {
                            accountValues.BalItemValue.BalItem_PrinterColor = ConvertToInt(property.Value);
                        }

                        if (accountValues.BalItemValue.BalItem_TotalFullColorPrint > 0
                            && accountValues.BalLimitValue.BalLim_TotalFullColorPrint == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.KeepCounting;
                        }
                        else if (accountValues.BalItemValue.BalItem_PrinterColor > 0
                                 && accountValues.BalLimitValue.BalLim_PrinterFullColor == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_PrinterFullColor = balanceLimits.KeepCounting;
                        }

                        break;

                    case (int)SystemPropName.TotalBalanceLimitMonoColorPrint:
                        // Mono print always maps to the Total* fields, with no printer-side
                        // branch.
                        accountValues.BalLimitValue.BalLim_TotalMonoColorPrint = ConvertToBalanceLimits(property.Value);
                        break;
                    case (int)SystemPropName.TotalBalanceLimitMonoColorPrintValue:
                        accountValues.BalItemValue.BalItem_TotalMonoColorPrint = ConvertToInt(property.Value);
                        if (accountValues.BalItemValue.BalItem_TotalMonoColorPrint > 0
                            && accountValues.BalLimitValue.BalLim_TotalMonoColorPrint == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.KeepCounting;
                        }

                        break;

                    case (int)SystemPropName.TotalBalanceLimitTotalCopy:
                        // With _isTotal set on an MFP, the copy mode lands in BalLim_TotalPrint,
                        // the field the print title also writes, so whichever entry is handled
                        // later wins.
                        if (_isTotal && Model.IsMFP)
                        {
                            accountValues.BalLimitValue.BalLim_TotalPrint = ConvertToBalanceLimits(property.Value);
                        }
                        else
                        {
                            accountValues.BalLimitValue.BalLim_CopyTotal = ConvertToBalanceLimits(property.Value);
                        }

                        break;
                    case (int)SystemPropName.TotalBalanceLimitTotalCopyValue:
                        if (IsDeviceProperties)
                        {
                            if (_isTotal && Model.IsMFP)
                            {
                                // In the same case the copy count shares BalItem_TotalPrint with
                                // the print total count.
                                accountValues.BalItemValue.BalItem_TotalPrint = ConvertToInt(property.Value);
                            }
                            else
                            {
                                accountValues.BalItemValue.BalItem_CopyTotal = ConvertToInt(property.Value);
                            }
                        }
                        else
                        {
                            accountValues.BalItemValue.BalItem_CopyTotal = ConvertToInt(property.Value);
                        }

                        if (accountValues.BalItemValue.BalItem_TotalPrint > 0
                            && accountValues.BalLimitValue.BalLim_TotalPrint == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_TotalPrint = balanceLimits.KeepCounting;
                        }
                        else if (accountValues.BalItemValue.BalItem_CopyTotal > 0
                                 && accountValues.BalLimitValue.BalLim_CopyTotal == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_CopyTotal = balanceLimits.KeepCounting;
                        }

                        break;

                    case (int)SystemPropName.TotalBalanceLimitFullColorCopy:
                        if (_isTotal && Model.IsMFP)
                        {
                            // The full-colour copy mode likewise shares BalLim_TotalFullColorPrint
                            // with the full-colour print mode in a total MFP view.
                            accountValues.BalLimitValue.BalLim_TotalFullColorPrint = ConvertToBalanceLimits(property.Value);
                        }
                        else
                        {
                            accountValues.BalLimitValue.BalLim_CopyFullColor = ConvertToBalanceLimits(property.Value);
                        }

                        break;
                    case (int)SystemPropName.TotalBalanceLimitFullColorCopyValue:
                        if (IsDeviceProperties)
                        {
                            if (_isTotal && Model.IsMFP)
                            {
                                // The full-colour copy count shares BalItem_TotalFullColorPrint in
                                // that case, so the fallback below tests the Total pair first.
                                accountValues.BalItemValue.BalItem_TotalFullColorPrint = ConvertToInt(property.Value);
                            }
                            else
                            {
                                accountValues.BalItemValue.BalItem_CopyFullColor = ConvertToInt(property.Value);
                            }
                        }
                        else
                        {
                            accountValues.BalItemValue.BalItem_CopyFullColor = ConvertToInt(property.Value);
                        }

                        if (accountValues.BalItemValue.BalItem_TotalFullColorPrint > 0
                            && accountValues.BalLimitValue.BalLim_TotalFullColorPrint == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.KeepCounting;
                        }
                        else if (accountValues.BalItemValue.BalItem_CopyFullColor > 0
                                 && accountValues.BalLimitValue.BalLim_CopyFullColor == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_CopyFullColor = balanceLimits.KeepCounting;
                        }

                        break;

                    case (int)SystemPropName.TotalBalanceLimitMonoColorCopy:
                        if (_isTotal && Model.IsMFP)
                        {
                            // The mono copy mode shares BalLim_TotalMonoColorPrint with the mono
                            // print mode in a total MFP view.
                            accountValues.BalLimitValue.BalLim_TotalMonoColorPrint = ConvertToBalanceLimits(property.Value);
                        }
                        else
                        {
                            accountValues.BalLimitValue.BalLim_CopyMonoColor = ConvertToBalanceLimits(property.Value);
                        }

                        break;
                    case (int)SystemPropName.TotalBalanceLimitMonoColorCopyValue:
                        if (IsDeviceProperties)
                        {
                            if (_isTotal && Model.IsMFP)
                            {
                                // The mono copy count shares BalItem_TotalMonoColorPrint in that
                                // case.
                                accountValues.BalItemValue.BalItem_TotalMonoColorPrint = ConvertToInt(property.Value);
                            }
                            else
                            {
                                accountValues.BalItemValue.BalItem_CopyMonoColor = ConvertToInt(property.Value);
                            }
                        }
                        else
                        {
                            accountValues.BalItemValue.BalItem_CopyMonoColor = ConvertToInt(property.Value);
                        }

                        if (accountValues.BalItemValue.BalItem_TotalMonoColorPrint > 0
                            && accountValues.BalLimitValue.BalLim_TotalMonoColorPrint == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.KeepCounting;
                        }
                        else if (accountValues.BalItemValue.BalItem_CopyMonoColor > 0
                                 && accountValues.BalLimitValue.BalLim_CopyMonoColor == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_CopyMonoColor = balanceLimits.KeepCounting;
                        }

                        break;

                    case (int)SystemPropName.TotalBalanceLimitTotalScan:
                        // Scan and fax limits map one-to-one onto their fields, with no total or
                        // MFP branching.
                        accountValues.BalLimitValue.BalLim_ScanTotal = ConvertToBalanceLimits(property.Value);
                        break;
                    case (int)SystemPropName.TotalBalanceLimitTotalScanValue:
                        accountValues.BalItemValue.BalItem_ScanTotal = ConvertToInt(property.Value);
                        if (accountValues.BalItemValue.BalItem_ScanTotal > 0
                            && accountValues.BalLimitValue.BalLim_ScanTotal == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_ScanTotal = balanceLimits.KeepCounting;
                        }

                        break;

                    case (int)SystemPropName.TotalBalanceLimitOtherScan:
                        accountValues.BalLimitValue.BalLim_ScanOther = ConvertToBalanceLimits(property.Value);
                        break;
                    case (int)SystemPropName.TotalBalanceLimitOtherScanValue:
                        accountValues.BalItemValue.BalItem_ScanOther = ConvertToInt(property.Value);
                        if (accountValues.BalItemValue.BalItem_ScanOther > 0
                            && accountValues.BalLimitValue.BalLim_ScanOther == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_ScanOther = balanceLimits.KeepCounting;
                        }

                        break;

                    case (int)SystemPropName.TotalBalanceLimitFaxSend:
                        accountValues.BalLimitValue.BalLim_FaxSend = ConvertToBalanceLimits(property.Value);
                        break;
                    case (int)SystemPropName.TotalBalanceLimitFaxSendValue:
                        accountValues.BalItemValue.BalItem_FaxSend = ConvertToInt(property.Value);
                        if (accountValues.BalItemValue.BalItem_FaxSend > 0
                            && accountValues.BalLimitValue.BalLim_FaxSend == balanceLimits.None)
                        {
                            accountValues.BalLimitValue.BalLim_FaxSend = balanceLimits.KeepCounting;
                        }

                        break;

                    case (int)SystemPropName.TotalBalanceLimitFaxSendFaxPortCondition:
                        // The generic Enum.TryParse overload is case-sensitive and also accepts
                        // numeric strings; any string it rejects, including null, becomes
                        // faxPortRestrictions.None.
                        accountValues.FaxPortRestriction = Enum.TryParse(property.Value, out faxPortRestrictions restriction) ? restriction : faxPortRestrictions.None;
                        break;
                }
            }
            // Fields whose ids were not posted keep whatever the AccountsValue,
            // AccountsBalanceItemValue and AccountsBalanceLimitValue constructors gave them.
            return accountValues;
        }

        /// <summary>
        /// Unparsable input, including null or empty, maps to balanceLimits.None, which the count
        /// cases treat as no mode chosen. The match is case-sensitive: "KeepCounting" parses, and
        /// "keepcounting" gives None.
        /// </summary>
        private balanceLimits ConvertToBalanceLimits(string str)
        {
            return !Enum.TryParse(str, out balanceLimits value) ? balanceLimits.None : value;
        }

        /// <summary>
        /// -1 marks an unparsable value and is never above 0, so it never triggers the KeepCounting
        /// fallback. An overflowing string such as "3000000000" also yields -1.
        /// </summary>
        private int ConvertToInt(string str)
        {
            return !int.TryParse(str, out var value) ? -1 : value;
        }

        #endregion
    }
}
