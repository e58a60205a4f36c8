using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// NIC Description.
    /// </summary>
    public class NICDescriptionOp : TemplateStringOp
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NICDescriptionOp()
            : base((int)PropertyID.PROP_NICDESCRIPTION, "ifDescr", 1)
        {
        }
    }
}
