namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Error codes convertors return in an ErrorResult; the numbers are the operator result codes.
    /// </summary>
    public enum ErrorCodes
    {
        ErrorUnexpected = (int)OperatorResponce.UNEXPECTED_RESPONSE,
    }
}
