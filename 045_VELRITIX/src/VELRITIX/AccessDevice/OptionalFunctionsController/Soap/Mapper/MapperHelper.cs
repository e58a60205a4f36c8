/*
 * Holds one shared instance of each option-kit mapper, built on first use and returned from then
 * on. Callers such as OptionKitInformationEntryMapper reach their helper mappers through these
 * properties rather than constructing new ones.
 */
using System;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper
{
    internal static class MapperHelper
    {
        /// <summary>
        /// Each Lazy is assigned in the static constructor, and its mapper is created by the first
        /// read of the matching property.
        /// </summary>
        private static readonly Lazy<OptionKitTypeMapper> _optionKitTypeMapper;
        private static readonly Lazy<OptionKitTypeStringMapper> _optionKitTypeStringMapper;
        private static readonly Lazy<ActivateModeTypeMapper> _activateModeTypeMapper;
        private static readonly Lazy<OptionKitStatusTypeMapper> _optionKitStatusTypeMapper;
        private static readonly Lazy<DateTimeEntryMapper> _dateTimeEntryMapper;
        private static readonly Lazy<OptionKitInformationEntryMapper> _optionKitInformationEntryMapper;

        public static OptionKitTypeMapper OptionKitTypeMapper
        {
            get { return _optionKitTypeMapper.Value; }
        }

        public static OptionKitTypeStringMapper OptionKitTypeStringMapper
        {
            get { return _optionKitTypeStringMapper.Value; }
        }

        public static ActivateModeTypeMapper ActivateModeTypeMapper
        {
            get { return _activateModeTypeMapper.Value; }
        }

        public static OptionKitStatusTypeMapper OptionKitStatusTypeMapper
        {
            get { return _optionKitStatusTypeMapper.Value; }
        }

        public static DateTimeEntryMapper DateTimeEntryMapper
        {
            get { return _dateTimeEntryMapper.Value; }
        }

        public static OptionKitInformationEntryMapper OptionKitInformationEntryMapper
        {
            get { return _optionKitInformationEntryMapper.Value; }
        }

        /// <summary>
        /// This only wraps the constructors and creates no mapper here, so a mapper whose
        /// constructor fills its table does so on first access.
        /// </summary>
        static MapperHelper()
        {
            _optionKitTypeMapper = new Lazy<OptionKitTypeMapper>(() =>
                {
                    return new OptionKitTypeMapper();
                }, true);
            _optionKitTypeStringMapper = new Lazy<OptionKitTypeStringMapper>(() =>
                {
                    return new OptionKitTypeStringMapper();
                }, true);
            _activateModeTypeMapper = new Lazy<ActivateModeTypeMapper>(() =>
                {
                    return new ActivateModeTypeMapper();
                }, true);
            _optionKitStatusTypeMapper = new Lazy<OptionKitStatusTypeMapper>(() =>
                {
                    return new OptionKitStatusTypeMapper();
                }, true);
            _dateTimeEntryMapper = new Lazy<DateTimeEntryMapper>(() =>
                {
                    return new DateTimeEntryMapper();
                }, true);
            // OptionKitInformationEntryMapper reads the status, activate-mode and date mappers
            // from this class, so its first conversion creates those if no earlier caller has.
            _optionKitInformationEntryMapper = new Lazy<OptionKitInformationEntryMapper>(() =>
                {
                    return new OptionKitInformationEntryMapper();
                }, true);
        }
    }
}
