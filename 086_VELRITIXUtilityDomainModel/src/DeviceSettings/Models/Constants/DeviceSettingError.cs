/*
 * Error codes a device setting can report when a value is checked or written, numbered 0 to 49
 * with no gaps and no aliases. The later members have numbers of their own even where a name
 * resembles an earlier one, such as ReadOnly 41 beside SettingIsReadonly 4, so the two never
 * compare equal.
 */
namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants
{
    public enum DeviceSettingError
    {
        /// <summary>
        /// None is 0, so an unset DeviceSettingError field reads as None.
        /// </summary>
        None = 0,
        InvalidValueType = 1,
        ModelIsntSupport = 2,
        ValueIsNull = 3,
        SettingIsReadonly = 4,
        LessThanMin = 5,
        GreaterThanMax = 6,
        ValueWithInvalidStep = 7,
        GreaterThanMaxLength = 8,
        EnabledConstraintFailed = 9,
        VisibleConstraintFailed = 10,
        SelectedConstraintFailed = 11,
        ValueCannotBeList = 12,
        MaxValuesCount = 13,
        DuplicateValues = 14,
        SettingMustBeInt = 15,
        InvalidEmail = 16,
        InvalidServerPath = 17,
        InvalidIpV4Address = 18,
        InvalidIpV4SubnetMask = 19,
        InvalidTimeFormat = 20,
        DeviceControllerError = 21,
        InvalidGridRowCount = 22,
        GridRowIsNull = 23,
        SettingNotFound = 24,
        OtherNotFound = 25,
        InvalidGroupGridCount = 26,
        LessThanMinLength = 27,
        SettingMustBeDouble = 28,
        // Members the callers use.
        InvalidDecimal = 29,
        InvalidIpAddress = 30,
        InvalidNumber = 31,
        InvalidServerName = 32,
        InvalidSubnetMask = 33,
        InvalidTime = 34,
        InvalidValue = 35,
        InvisibleValue = 36,
        MultipleValuesNotAllowed = 37,
        /// <summary>
        /// NoError is 38, not 0; a default value equals None, never NoError.
        /// </summary>
        NoError = 38,
        NotSelectableValue = 39,
        NotSupported = 40,
        ReadOnly = 41,
        ReadOnlyDueConstraints = 42,
        TooManyValues = 43,
        ValueCannotBeNull = 44,
        ValueGreaterThanMaximumAllowed = 45,
        ValueIsNotMultipleOfStep = 46,
        ValueLengthGreaterThanMaximumAllowed = 47,
        ValueLengthLessThanMinimumAllowed = 48,
        ValueLessThanMinimumAllowed = 49
    }
}
