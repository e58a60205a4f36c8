/*
 * Reads the device location through TemplateStringOp under the key sysLocation, trimming the
 * string at its first NUL character before returning it.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /*	-------------------------------------------------------------------------------------
    *	SysLocationOp
    *	-------------------------------------------------------------------------------------
    */
    public class SysLocationOp : TemplateStringOp
    {
        public SysLocationOp() : base((int) CommandProperty.PROP_ID_DEVICE_LOCATION, "sysLocation", 0)
        {
        }

        protected override RequestResult toRequestResult(bool isSetOperation)
        {
            RequestResult res;
            var list = vh.SubList;
            var value = getStringValue(isSetOperation);
            if (value != null)
            {
                // Everything from the first NUL onward is dropped: "Room 4\0xyz" gives "Room 4". A
                // string without a NUL is returned unchanged, and a null value becomes
                // OP_UNEXPECTED_RESPONSE.
                var nulIndex = value.IndexOf('\x0');
                if (nulIndex != -1)
                {
                    value = value.Substring(0, nulIndex);
                }

                res = new RequestResult(value);
                res.Index = list;
            }
            else
            {
                //By default, we should return unexpected result if value got is null.
                res = new ErrorResult((int) Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return res;
        }
    }
}
