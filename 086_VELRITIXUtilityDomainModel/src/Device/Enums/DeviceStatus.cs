using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum DeviceStatus
{
    /// <summary>
    /// Each key names a display label; the values start at 1 and run implicitly to 16 for AnyError.
    /// </summary>
    [LocalizationKey("str_lbl_PaperJam")]
    PaperJam = 1,

    [LocalizationKey("str_lbl_CoverOpen")]
    CoverOpen,

    [LocalizationKey("str_lbl_AddToner")]
    AddToner,

    [LocalizationKey("str_lbl_AddPaper")]
    AddPaper,

    [LocalizationKey("str_lbl_Offline")]
    Offline,

    [LocalizationKey("str_lbl_NeedsAttention")]
    NeedsAttention,

    [LocalizationKey("str_lbl_LowToner")]
    LowToner,

    [LocalizationKey("str_lbl_LowPaper")]
    LowPaper,

    [LocalizationKey("str_lbl_Ready")]
    Ready,

    [LocalizationKey("str_lbl_Printing")]
    Printing,

    [LocalizationKey("str_lbl_CallForService")]
    CallForService,

    [LocalizationKey("str_lbl_NotConnected")]
    NotConnected,

    [LocalizationKey("str_lbl_DeepSleep")]
    DeepSleep,

    [LocalizationKey("str_lbl_Upgrading")]
    Upgrading,

    [LocalizationKey("str_lbl_Configuring")]
    Configuring,

    [LocalizationKey("str_lbl_AnyError")]
    AnyError
}
