using System;
using System.Collections;
using System.Collections.Generic;


namespace VELRITIX.AccessDevice.DeviceController
{
	/// <summary>
	/// Outcome of one device request. An error code of zero means success, and the type code
	/// decides which typed getter returns the value.
	/// </summary>
	public class RequestResult
	{
		public string ErrorString { get; set; }

		private System.Collections.ArrayList extendedErrorObject;

		public ArrayList ExtendedErrorObject
		{
			get
			{
				return extendedErrorObject;
			}
			set
			{
				extendedErrorObject = value;
			}
		}

		public bool IsExtendedResult { get; set; }

		public virtual ArrayList Index
		{
			get
			{
				return index;
			}
			set
			{
				// The list is copied on set, so later changes to the caller's list do not reach
				// this result. A null value throws here.
				index = (ArrayList)value.Clone();
			}
		}

		/// <summary>
		/// A type of 16 or above counts as a list, and VectorValue depends on that ordering.
		/// </summary>
		public const int VALUE_NULL = 0;
		public const int VALUE_INTEGER = 1;
		public const int VALUE_STRING = 2;
		public const int VALUE_LIST = 16;
		/// <summary>The type of a list (vector) value.</summary>
		public const int TYPE_VECTOR = VALUE_LIST;
		public const int VALUE_INTEGER_LIST = 17;
		public const int VALUE_STRING_LIST = 18;
		public const int VALUE_ERROR = -2;
		public const int VALUE_UNKNOWN = -1;

		/*Request error code*/
		protected int error;


		/*Request value type*/
		protected int type;


		/** Index definition of the request result value. */
		protected ArrayList index;

		/** User define value of the result. */
		protected object tag;

		/** Request result value . */
		protected object resultValue;

		public RequestResult()
		{
		}

		/// <param name="value">The request result value.</param>
		public RequestResult(Object value)
		{
			setValue(value);
		}

		public RequestResult(Object value, ArrayList index)
		{
			setValue(value);
			this.Index = index;
		}

		///<summary> *Test whether the result is error. *
		///</summary>
		///<returns> true - The result have error *        false - The result has no error *
		///</returns>
		public virtual bool isError()
		{
			return (error != 0);
		}

		public virtual bool IsSuccess()
		{
			return (error == 0);
		}

		/** 
		* Get the error code of the result. 
		* @return The error code of the result.*/

		public virtual int getError()
		{
			return error;
		}


		/** 
		* Get or set the value type of the result. */

		public virtual int Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		/** 
		* Get the result value. 
		* @return the value of the result. */

		public virtual Object getValue()
		{
			// An error-typed result hides its value here and exposes it only through ErrorObject.
			if (type == VALUE_ERROR)
				return null;
			return resultValue;
		}

		/** 
		* Set the error code for the result. 
		* @param error The specified error.*/

		public virtual void setError(int error)
		{
			this.error = error;
		}

		/** 
		* Set the value for the result.
		* @param value The specified value.*/

		public virtual void setValue(Object value)
		{
			this.resultValue = value;
			// An int is checked first, so a boxed int becomes VALUE_INTEGER. Null and any other
			// type become VALUE_UNKNOWN.
			if (value is int)
			{
				Type = VALUE_INTEGER;

			}
			else if (value is String)
			{
				Type = VALUE_STRING;

			}
			else if (value is ArrayList)
			{
				Type = VALUE_LIST;

			}
			else if (value is System.Collections.IList)
			{
				Type = VALUE_LIST;

			}
			else
				Type = VALUE_UNKNOWN;
		}

		/** 
		* Get the integer value. 
		* @return the integer value.*/

		public virtual int IntegerValue
		{
			get
			{
				if (type == VALUE_INTEGER)
				{
					return ((int)resultValue);
				}
				// Returns -1 when the value is not an integer, so a real stored value of -1 looks
				// the same as "no integer".
				return VALUE_UNKNOWN;
			}
		}

		/** 
		* Get the string value. 
		* @return the string value.*/

		public virtual string StringValue
		{
			get
			{
				if (type == VALUE_STRING)
				{
					return (String)resultValue;
				}
				return null;
			}
		}

		/** 
		* Get the vector value. 
		* @return the vector value.*/

		public virtual ArrayList VectorValue
		{
			get
			{
				if (type >= VALUE_LIST)
				{
					if (resultValue == null || resultValue is ArrayList)
						return ((ArrayList)resultValue);
					return ArrayList.Adapter((IList)resultValue);
				}
				return null;
			}
		}

		/** 
		* Get the error value. 
		* @return the error value.*/

		public virtual Object ErrorObject
		{
			get
			{
				if (type == VALUE_ERROR)
				{
					return (resultValue);
				}
				return null;
			}
		}

		/** 
		* Get or set the user defined value. 
		* @return the user defined value.*/

		public virtual Object Tag
		{
			get { return tag; }
			set
			{
				tag = value;
			}
		}

	}
}
