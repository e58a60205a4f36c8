namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Property 5550: the current level of each marker supply of the printer (hrDeviceIndex 1),
    /// one entry per supply in the order of TonerDescriptionOp (5552). Read only.
    /// </summary>
    public class TonerCurrentLevelOp : TemplateIntArrayOp
    {
        public TonerCurrentLevelOp()
            : base(5550, "prtMarkerSuppliesLevel", AIOConst.HR_DEVICE_INDEX)
        {
            this.AllowSet = false;
        }
    }
}
