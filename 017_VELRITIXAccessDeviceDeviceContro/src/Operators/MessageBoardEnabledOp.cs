namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// The message board's on/off ("On"/"Off"), read or set at index 1.
	/// </summary>
	public class MessageBoardEnabledOp : TemplateIntOp
	{
		public MessageBoardEnabledOp()
			: base(30600, "kcprtMessageBoardEnabled", 1, typeof(On3Off4Enum))
		{
		}
	}
}
