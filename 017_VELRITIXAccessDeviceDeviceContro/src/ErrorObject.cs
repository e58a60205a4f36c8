/*
 * Packs an error tag into one int code: severity in bits 24-27, location in bits 16-23, type in
 * bits 12-15 and value in bits 0-11. Convert builds the code from the separate fields, and the
 * Code setter splits a given code back into those fields.
 */
using System;
namespace VELRITIX.AccessDevice.DeviceController
{
	
	public class ErrorObject
	{
		private const int SEVERIRY_BIT = (int) (0xf << 24);
		private const int LOCATION_BIT = (0xff << 16);
		private const int TYPE_BIT = (0xf << 12);
		private const int VALUE_BIT = (0xfff);

		public const int SEVERITY_FATAL = 1; /* 1 fatal error */
		public const int SEVERITY_LIGHT = 2; /* 2 light  type */

		public const int TYPE_TIMEOUT = 1;
		public const int TYPE_NOT_SUPPORTED = 2;
		public const int TYPE_INVALID_PARAM = 4;
		public const int TYPE_AUTHENTICATION = 8;
		public const int TYPE_CONNECTION_ERROR = 16;


		private int code;
		private int subCode;
		/* tag :<severity><location><type><value> value : 12,type: 4, location: 8, sverity: 4*/
		private sbyte severity;
		private sbyte location;
		private sbyte type;
		private short value;

		public ErrorObject(int severity, int location, int value)
		{
			this.Severity = severity;
			this.Location = location;
			this.Value = value;
			Convert();
		}

		public bool Error
		{
			get { return code != 0; }
		}

		public int Code
		{
			get
			{
				// A zero code is rebuilt from the current fields before it is returned.
				if (code == 0)
					Convert();
				return code;
			}
			set
			{
				code = value;
				// Fields are decoded only when the location byte is non-zero; a code such as
				// 0x1005 is stored as it is, and the earlier field values stay.
				if ((value & LOCATION_BIT) > 0)
				{
					//Error Code Setting
					severity = (sbyte) ((value & SEVERIRY_BIT) >> 24);
					location = (sbyte) ((value & LOCATION_BIT) >> 16);
					type = (sbyte) ((value & TYPE_BIT) >> 12);
					this.value = (short) (value & VALUE_BIT);
				}
			}
		}

		public int Location
		{
			get { return location; }
			set { location = (sbyte) value; }
		}

		public int Severity 
		{
			get { return severity; }
			set { severity = (sbyte) value; }
		}

		public int Value
		{
			get { return this.value; }
			set { this.value = (short) value; Convert(); }
		}

		public int SubCode
		{
			get { return subCode; }
		}

		public ErrorObject()
		{

		}


		public ErrorObject(int code)
		{
			Code = code;
		}

		public ErrorObject(int code, int subCode):this(code)
		{
			this.subCode = subCode;
		}

		private void Convert()
		{
			// Example: severity 1, location 3, type 0, value 5 gives 0x01030005 (16973829);
			// masking location with 0xff undoes the sbyte sign extension, so locations 128-255
			// keep their byte.
			this.code = this.value + (this.severity << 24) + ((this.location & 0xff) << 16) + (this.type << 12);
		}

		public virtual sbyte getType()
		{
			return type;
		}

		public virtual void  setType(int type)
		{
			this.type = (sbyte) type;
		}
	}
}
