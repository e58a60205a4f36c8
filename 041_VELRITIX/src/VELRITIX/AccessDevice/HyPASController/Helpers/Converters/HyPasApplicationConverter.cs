/*
 * Maps the device's SOAP application entry to the ApplicationValue model and back. It takes the
 * shared sub-converters from ConverterCache and the license mapping from
 * HyPasLicenseStateConverter.Converter. ToData copies the plain fields directly. It converts an
 * optional field only when that field's Specified flag is true or its reference is not null, so
 * absent fields keep whatever the ApplicationValue constructor set. ToSoap copies identity,
 * version, license, manufacturer, categories, program type and license date from the model. It
 * writes fixed values for the activation, trial, state, expiration and icon fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.AccessDevice.HyPASController.Types;
using static VELRITIX.AccessDevice.HyPASController.Types.ApplicationValue;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.Converters
{
    public sealed class HyPasApplicationConverter :
        IHyPASValueConverter<ApplicationValue, HYPAS_APPLICATION_ENTRY>
    {
        public ApplicationValue ToData(HYPAS_APPLICATION_ENTRY entry)
        {
            // A null entry raises ArgumentException rather than ArgumentNullException, so catch
            // blocks must expect that type.
            if (entry == null)
            {
                throw new ArgumentException("entry can not be null");
            }
            ApplicationValue applicationValue = new ApplicationValue();

            applicationValue.ApplicationID = entry.application_number;
            applicationValue.ApplicationName = entry.application_name;

            // License types outside the three known values map to eNotActivated.
            applicationValue.ApplicationState = HyPasLicenseStateConverter.Converter.ToData(entry.license_type);

            applicationValue.ApplicationVersion = entry.version;

            // Generated SOAP types use the Specified flag to tell an absent element from one
            // holding the default value. Without this check a missing count would be read as zero.
            if (entry.remaining_trial_countsSpecified)
            {
                applicationValue.RemainingTrialCounts = entry.remaining_trial_counts;
            }

            if (entry.application_stateSpecified)
            {
                applicationValue.StateType = ConverterCache.StateTypeConverter.Value.Convert(entry.application_state);
            }

            if (entry.expiration_date_of_trial != null)
            {
                // ToDateTime throws if the entry holds an impossible date, and that exception
                // leaves this method.
                DateTime expirationDate = ConverterCache.DateTimeConverter.Value.ToDateTime(entry.expiration_date_of_trial);
                // A date whose year ExceptionMapper.IsYearSupported rejects is dropped, so the
                // property keeps its default instead of holding that value.
                if (ExceptionMapper.IsYearSupported(expirationDate))
                {
                    applicationValue.TrialExpirationDate = expirationDate;
                }
            }

            if (entry.application_category != null)
            {
                // The list is cleared before it is refilled, so any default categories are
                // replaced. A null array leaves them untouched.
                applicationValue.Category.Clear();
                foreach (APPLICATION_CATEGORY_TYPE item in entry.application_category)
                {
                    Category category = ConverterCache.CategoryConverter.Value.Convert(item);
                    applicationValue.Category.Add(category);
                }
            }

            if (entry.program_typeSpecified)
            {
                applicationValue.Type = ConverterCache.ProgramTypeConverter.Value.Convert(entry.program_type);
            }

            if (entry.licensed_date != null)
            {
                DateTime licenseDateValue = ConverterCache.DateTimeConverter.Value.ToDateTime(entry.licensed_date);
                if (ExceptionMapper.IsYearSupported(licenseDateValue))
                {
                    applicationValue.LicenseDate = licenseDateValue;
                }
            }

            applicationValue.Manufacturer = entry.manufacturer;

            if (entry.activation_key_requiredSpecified)
            {
                applicationValue.IsActivationKeyRequired = ConverterCache.ActivationKeyConverter.Value.Convert(entry.activation_key_required);
            }

            if (entry.trial_license_can_be_enabledSpecified)
            {
                applicationValue.TrialLicenseCanBeEnabled = ConverterCache.TrialLicenseConverter.Value.Convert(entry.trial_license_can_be_enabled);
            }

            // The null-forgiving operator has no runtime effect. applicationValue is never null
            // here.
            return applicationValue!;
        }


        public HYPAS_APPLICATION_ENTRY ToSoap(ApplicationValue value)
        {
            if (value == null)
            {
                throw new ArgumentException("entry can not be null");
            }
            // The model's IsActivationKeyRequired, TrialLicenseCanBeEnabled, RemainingTrialCounts,
            // StateType and TrialExpirationDate are not read. The fixed values below go out
            // whatever the model holds.
            HYPAS_APPLICATION_ENTRY hypasAppEntry = new HYPAS_APPLICATION_ENTRY();
            hypasAppEntry.application_number = value.ApplicationID;
            hypasAppEntry.application_name = value.ApplicationName;
            hypasAppEntry.version = value.ApplicationVersion;
            hypasAppEntry.license_type = HyPasLicenseStateConverter.Converter.ToSoap(value.ApplicationState);

            hypasAppEntry.activation_key_required = ACTIVATION_KEY_REQUIRED_TYPE.NO;
            hypasAppEntry.trial_license_can_be_enabled = TRIAL_LICENSE_ENABLED_TYPE.ENABLE;
            hypasAppEntry.remaining_trial_counts = 0;
            // The Specified flag is set to true so that the zero count is sent instead of being
            // omitted.
            hypasAppEntry.remaining_trial_countsSpecified = true;
            hypasAppEntry.expiration_date_of_trial = new DATE_TIME_ENTRY();
            hypasAppEntry.application_state = APPLICATION_STATE_TYPE.HIDDEN;
            hypasAppEntry.manufacturer = value.Manufacturer;

            // With no categories, application_category stays null. If every category is
            // EAPPLICATION_CATEGORY_UNKNOWN, an empty array is sent instead.
            if (value.Category.Count > 0)
            {
                IList<APPLICATION_CATEGORY_TYPE> soapCategoryList = new List<APPLICATION_CATEGORY_TYPE>();
                foreach (Category category in value.Category)
                {
                    if (category != Category.EAPPLICATION_CATEGORY_UNKNOWN)
                    {
                        APPLICATION_CATEGORY_TYPE type = ConverterCache.CategoryConverter.Value.Convert(category);
                        soapCategoryList.Add(type);
                    }
                }
                hypasAppEntry.application_category = soapCategoryList.ToArray();
            }


            // For Unknown, program_typeSpecified stays false, so no program type is sent.
            if (value.Type != ProgramType.Unknown)
            {
                hypasAppEntry.program_type = ConverterCache.ProgramTypeConverter.Value.Convert(value.Type);
                hypasAppEntry.program_typeSpecified = true;
            }
            // LicenseDate is nullable. A null value leaves licensed_date null, and FromDateTime
            // does not set the time_zone field.
            if (value.LicenseDate != null)
            {
                hypasAppEntry.licensed_date = ConverterCache.DateTimeConverter.Value.FromDateTime(value.LicenseDate.Value);
            }
            hypasAppEntry.icon = new ICON_INFORMATION_ENTRY();

            return hypasAppEntry;
        }
    }
}
