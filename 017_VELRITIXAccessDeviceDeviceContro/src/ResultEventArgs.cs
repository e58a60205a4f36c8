using System.Collections;
namespace VELRITIX.AccessDevice.DeviceController
{
	
	/// <summary>
	/// Outcome of one device operation. Every property is plain storage with no validation, and the
	/// string fields start null.
	/// </summary>
	public class ResultEventArgs
	{
		public const string DEVICE_CONTROLLER_RESULT = "DEVICE_CONTROLLER_RESULT";
		public const string DEVICE_CONTROLLER_CANCLE_EVENT = "DEVICE_CONTROLLER_CANCLE_EVENT";

		/// <summary>
		/// Set or get device which send result.
		/// </summary>
		public string DeviceID
		{
			get { return deviceID; }
			set { deviceID = value; }
		}

		/// <summary>
		/// Set or get a flag that indicates executed method is success or not.
		/// </summary>
		public bool Result
		{
			get { return result; }
			set { result = value; }
		}

		/// <summary>
		/// Set or get failed reason.
		/// </summary>
		public string Reason
		{
			get { return reason; }
			set { reason = value; }
		}

		/// <summary>
		/// Set or get id of property which send result.
		/// </summary>
		public int ProperyID
		{
			get { return properyID; }
			set { properyID = value; }
		}

		/// <summary>
		/// Set or get a flag that indicates executed method is time out or not.
		/// </summary>
		public bool IsTimeout
		{
			get { return timeout; }
			set { timeout = value; }
		}

		/// <summary>
		/// Set or get contained object in result.
		/// </summary>
		public ArrayList ExtendedResult
		{
			// The list is untyped, so readers must cast its items. Setting it does not set
			// IsExtendedResult, which callers keep in step themselves.
			get { return extendedResult; }
			set { extendedResult = value; }
		}

		/// <summary>
		/// Set or get a flag that indicates result is ExtendedResult list
		/// </summary>
		public bool IsExtendedResult
		{
			get { return isExtendedResult; }
			set { isExtendedResult = value; }
		}

		private string deviceID;
		private bool result;
		private string reason;
		private int properyID;
		private bool timeout;
		private ArrayList extendedResult;
		private bool isExtendedResult;
	}
}
