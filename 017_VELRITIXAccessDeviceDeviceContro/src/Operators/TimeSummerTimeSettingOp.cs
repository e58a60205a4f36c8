namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Get and Set the Summer time setting.
    /// </summary>
    public class TimeSummerTimeSettingOp : TemplateIntOp
    {
        /// <summary>
        /// The Constructor
        /// </summary>
        public TimeSummerTimeSettingOp() 
            : base(31203, "kmSummerTimeSetting", (int) IntegerValues.On, typeof(SummerTimeSetting))
        {
        }
    } // end of class TimeSummerTimeSettingOp
    
}
