/*
 * Represents a failed request: IntegerValue reads -1, StringValue and VectorValue read null, and
 * the error code enters through setValue or setError, each of which also stores the matching
 * OperatorResponce name in ErrorString.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Gateway;

namespace VELRITIX.AccessDevice.DeviceController
{
	public class ErrorResult : RequestResult
	{
		public override int IntegerValue => -1;

		public override string StringValue => null;

		public override System.Collections.ArrayList VectorValue => null;

		public ErrorResult()
		{
		}

		public ErrorResult(int errorCode)
		{
			setValue(new ErrorObject(errorCode));
		}

		/// <summary>An error code passed as long (as the fax operators cast it).</summary>
		public ErrorResult(long errorCode) : this((int)errorCode)
		{
		}

		public ErrorResult(ErrorObject eobj)
		{
			setValue(eobj);
		}

		public override void setValue(object value)
		{
			// Anything other than an ErrorObject is ignored, leaving the result unchanged.
			if (value is ErrorObject)
			{
				this.resultValue = value;
				type = -2;
				base.setError(((ErrorObject)value).Code);
				ErrorString = System.Enum.GetName(typeof(OperatorResponce), ((ErrorObject)value).Code);
			}
		}

		public override void setError(int error)
		{
			base.setError(error);
			resultValue = null;
			// GetName gives null when no OperatorResponce member has this code.
			ErrorString = System.Enum.GetName(typeof(OperatorResponce), error);
		}

		public string StringMessage()
		{
			return ErrorString;
		}
	}
}
