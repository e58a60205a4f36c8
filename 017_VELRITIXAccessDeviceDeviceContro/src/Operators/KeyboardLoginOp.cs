namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator for Keyboard Login setting key
    /// </summary>
    public class KeyboardLoginOp : TemplateIntAutoLoadOp
    {
        public KeyboardLoginOp()
            : base(6702, "kmKeyboardLoginSetting", 1, 2104363)
        {
        }
    }
}
