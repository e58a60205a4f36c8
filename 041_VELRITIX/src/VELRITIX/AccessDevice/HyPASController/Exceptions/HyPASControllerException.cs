/*
 * An exception whose message is a lookup key, optionally with string parameters for formatting it.
 * The parameter list stays null until it is supplied or a first parameter is added.
 */
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.HyPASController.Exceptions
{
	public class HyPASControllerException : Exception
	{
		private List<string> formatParams;

		public List<string> FormatParams => formatParams;

		public HyPASControllerException()
		{
		}

		public HyPASControllerException(string message)
			: base(message)
		{
		}

		public HyPASControllerException(string message, List<string> formatParams)
			: this(message)
		{
			// The caller's list is kept by reference, so a later AddFormatParams call also changes
			// that list.
			this.formatParams = formatParams;
		}

		public void AddFormatParams(string param)
		{
			if (formatParams == null)
			{
				formatParams = new List<string>();
			}
			formatParams.Add(param);
		}
	}
}
