/*
 * Lists alert training levels numbered 1 to 14 without gaps. None of them is 0, so the default
 * value of the type has no name.
 */
namespace VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

public enum AlertTrainingLevel
{
    Other = 1,

    Unknown = 2,

    Untrained = 3,

    Trained = 4,

    FieldService = 5,

    Management = 6,

    NoInterventionRequired = 7,
    // Members the callers use.
    AdvanceTrainingAlert = 8,
    DispenserCompletelyFull = 9,
    Intermediate = 10,
    LargeFeederFinisherTrainingAlert = 11,
    NotTrainable = 12,
    TonerDispenserEmpty = 13,
    // Members the first-commit tests name.
    Required_Record = 14
}
