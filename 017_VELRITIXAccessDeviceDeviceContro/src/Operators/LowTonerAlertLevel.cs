using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Acquire the setting of  Low Toner Alert Level.
    /// </summary>
    public class LowTonerAlertLevel : TemplateIntOp
    {
        /// <summary>
        /// The property is stored as On=1 and Off=0.
        /// </summary>
        public LowTonerAlertLevel()
            : base((int)PropertyID.PROP_TCH_LOWTONERDETECT, "LowTonerDetect", 1, typeof(On1Off0Enum))
        {
        }

        /// <summary>
        /// Acquire a value.
        /// LTSetting.disEnableLowToner -> true : disable mode
        /// LTSetting.disEnableLowToner -> false : enable mode
        /// RequestResult.IntegerValue -> true : enable mode
        ///                               false: disable mode
        /// </summary>
        /// <param name="idparam">ID parameter</param>
        /// <returns>The value acquired</returns>
        public override RequestResult GetProperty(object idparam)
        {
            // request the low level alert to the device.
            return base.GetProperty(idparam);
        }
    }
}
