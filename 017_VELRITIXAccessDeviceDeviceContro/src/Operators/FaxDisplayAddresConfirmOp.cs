/*
 * Wraps the integer setting kmAddressConfirmationDisplaySetting (property 6217, On1Off0Enum) so
 * that each write is checked first and some of its errors are reported under other codes.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxDisplayAddresConfirmOp : TemplateIntOp
    {
        public FaxDisplayAddresConfirmOp() : base(6217, "kmAddressConfirmationDisplaySetting", 1, typeof(On1Off0Enum)) { }
        public override RequestResult SetProperty(object idparam, object value)
        {
            // If reading the setting fails, the write is refused with OP_NOT_SUPPORTED and no set
            // request is sent.
            RequestResult result = GetProperty(idparam);
            if (result.isError())
            {
                return new ErrorResult((long)Operator_Fields.OP_NOT_SUPPORTED);
            }
            result = base.SetProperty(idparam, value);
            if (result.isError() && result is ErrorResult)
            {
                ErrorObject errorObject = ((ErrorResult)result).ErrorObject as ErrorObject;
                // Only an ErrorObject whose Value is 2 becomes OP_UNEXPECTED_RESPONSE; any other
                // result, error or success, is returned unchanged.
                if (errorObject != null && errorObject.Value == 2)
                {
                    return new ErrorResult((long)Operator_Fields.OP_UNEXPECTED_RESPONSE);
                }
            }
            return result;
        }
    }
}
