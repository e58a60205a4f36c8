/*
 * Four operation outcomes; Success is 0, so a default Result reads as success.
 */
namespace VELRITIX.AccessDevice.OptionalFunctionsController.Data
{
    public enum Result
    {
        Success = 0,
        Failed,
        Cancelled,
        NoResult
    }
}
