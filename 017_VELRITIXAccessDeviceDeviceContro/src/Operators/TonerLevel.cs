namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// The OP_TonerLevel .
    /// </summary>
    public class TonerLevel : TemplateIntOp
    {
        /// <summary>
        /// The Constructor
        /// </summary>
        public TonerLevel()
            : base(5150, "LowTonerDetectLimit", (int)IntegerValues.On)
        {
        }

        /// <summary>
        /// Behaves exactly like the base GetProperty.
        /// </summary>
        public override RequestResult GetProperty(object idparam)
        {
            return base.GetProperty(idparam);
        } // end of method GetProperty
    } // end of class OP_TonerLevel
}
