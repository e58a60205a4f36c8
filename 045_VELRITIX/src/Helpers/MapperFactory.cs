/*
 * Hands out one shared instance of each mapper and defines the date conversion used for the trial
 * expiry date. Each instance is built on its first request inside a Lazy that lets only one thread
 * run the constructor, so concurrent callers get the same object. OptionalFunctionMapper reaches
 * the status, license and date mappers through these getters. DateTimeMapper stores years as an
 * offset from 1900 and counts months from zero.
 */
using System;
using System.Threading;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper;

namespace Helpers
{
    internal static class MapperLocator
    {
        #region private field

        static readonly Lazy<KitTypeMapper> optionKitTypeMapper
            = new Lazy<KitTypeMapper>(
                () => new KitTypeMapper(), LazyThreadSafetyMode.ExecutionAndPublication);

        static readonly Lazy<KitNameMapper> optionKitTypeMapperTemp
            = new Lazy<KitNameMapper>(
                () => new KitNameMapper(), LazyThreadSafetyMode.ExecutionAndPublication);

        static readonly Lazy<LicenseTypeMapper> licenseTypeMapper =
            new Lazy<LicenseTypeMapper>(
                () => new LicenseTypeMapper(), LazyThreadSafetyMode.ExecutionAndPublication);

        static readonly Lazy<KitStatusMapper>
            optionKitStatusMapper =
                new Lazy<KitStatusMapper>(
                    () => new KitStatusMapper(), LazyThreadSafetyMode.ExecutionAndPublication);

        static readonly Lazy<DateTimeMapper> optionKitDate =
           new Lazy<DateTimeMapper>(
               () => new DateTimeMapper(), LazyThreadSafetyMode.ExecutionAndPublication);

        static readonly Lazy<OptionalFunctionMapper> optionKitInformationMapper =
            new Lazy<OptionalFunctionMapper>(
                () => new OptionalFunctionMapper(), LazyThreadSafetyMode.ExecutionAndPublication);

        #endregion

        #region public method

        public static LicenseTypeMapper GetLicenseTypeMapper()
        {
            return licenseTypeMapper.Value;
        }

        public static KitTypeMapper GetKitTypeMapper()
        {
            return optionKitTypeMapper.Value;
        }

        public static KitNameMapper GetKitNameMapper()
        {
            return optionKitTypeMapperTemp.Value;
        }

        public static DateTimeMapper GetDateTimeMapper()
        {
            return optionKitDate.Value;
        }

        public static KitStatusMapper GetKitStatusMapper()
        {
            return optionKitStatusMapper.Value;
        }

        public static OptionalFunctionMapper GetOptionalFunctionMapper()
        {
            return optionKitInformationMapper.Value;
        }

        #endregion
    }

    internal sealed class DateTimeMapper : MapperBase<DateTime?, DATE_TIME_ENTRY>
    {
        public const Int32 BaseYear = 1900;
        public const Int32 StartValue = 1;

        #region implementation of MapperBase

        /// <summary>
        /// Left empty because both conversions are overridden and compute their fields directly, so
        /// Mapping is never used.
        /// </summary>
        protected override void InitMapping()
        {
        }

        /// <summary>
        /// A null value gives a null entry. Otherwise a Year of 2024 is sent as 124 and a Month of
        /// 3 as 2. wday takes the DayOfWeek number with Sunday as 0, and time_zone carries the
        /// DateTimeKind number rather than an offset.
        /// </summary>
        public override DATE_TIME_ENTRY ToSoapData(DateTime? data)
        {
            DATE_TIME_ENTRY dateTime = null;
            if (data.HasValue)
            {
                dateTime = new DATE_TIME_ENTRY
                {
                    second = data.Value.Second,
                    minute = data.Value.Minute,
                    hour = data.Value.Hour,
                    day = data.Value.Day,
                    month = data.Value.Month - 1,
                    year = data.Value.Year - BaseYear,
                    wday = (Int32)data.Value.DayOfWeek,
                    yday = data.Value.DayOfYear,
                    time_zone = (Int32)data.Value.Kind,
                };
            }
            return dateTime;
        }

        public override DateTime? ToDataObject(DATE_TIME_ENTRY soap)
        {
            if (soap == null)
            {
                return null;
            }
            // Reverses the offsets, so 124 and 2 become 2024 and 3. wday, yday and time_zone are
            // ignored, and Kind is always Unspecified. Fields out of range, such as a month of 12
            // turning into 13, make the DateTime constructor throw ArgumentOutOfRangeException.
            return new DateTime(soap.year + BaseYear, soap.month + StartValue, soap.day, soap.hour, soap.minute, soap.second, DateTimeKind.Unspecified);
        }

        #endregion
    }
}
