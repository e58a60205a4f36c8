/*
 * Outcome record for a device operation. It holds a Result code, a Reason and a free-form device
 * status string. A new instance starts as NO_RESULT with reason NONE.
 */
namespace VELRITIX.AccessDevice.HyPASController.Models
{
	public sealed class HyPasResult
	{
		private Result result;

		private Reason reason;

		private string deviceStatus;

		public Result Result
		{
			get
			{
				return result;
			}
			set
			{
				result = value;
			}
		}

		public Reason Reason
		{
			get
			{
				return reason;
			}
			set
			{
				reason = value;
			}
		}

		public string DeviceStatus
		{
			get
			{
				return deviceStatus;
			}
			set
			{
				deviceStatus = value;
			}
		}

		public HyPasResult()
		{
			result = Result.NO_RESULT;
			reason = Reason.NONE;
		}

		public override string ToString()
		{
			// DeviceStatus is left out of this text.
			return $"Result=\"{Result}\", Reason=\"{Reason}\"";
		}
	}
}
