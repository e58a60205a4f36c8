/*
 * Reports a Yes or No fax sleep-level dependency under property 0x1411, derived from the fax board
 * operator it extends.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class SleepLevelFaxDependencyOp : FaxBoardOp
    {
        public SleepLevelFaxDependencyOp()
        {
            propID = 0x1411;
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }
            // Logic type 2 answers Yes without querying the device.
            if (logicType == 2)
            {
                return new RequestResult("Yes");
            }

            RequestResult reqResult = base.GetProperty(idparam);
            if (reqResult != null)
            {
                if (reqResult.isError()) return reqResult;
                else
                {
                    // The base answer is inverted: Yes becomes No, and any other value becomes
                    // Yes. Errors and null pass through unchanged.
                    if ("Yes".Equals(reqResult.getValue())) return new RequestResult("No");
                    return new RequestResult("Yes");
                }
            }
            return reqResult;
        }
    }
}
