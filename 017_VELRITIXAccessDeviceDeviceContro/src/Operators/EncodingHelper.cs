/*
 * Resolves a text encoding from the charset number held in context data by looking it up in model
 * table 5750. When the lookup gives no name, the model's device generation picks one. Missing
 * context data, or any exception along the way, falls back to UTF-8.
 */
using System;
using System.Text;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	internal static class EncodingHelper
	{
		internal static Encoding GetMsDocsEncoding(ContextData cxDataCharset, string modelName)
		{
			try
			{
				if (cxDataCharset == null)
				{
					Logger.Create<SubunitAbsoluteNameOp>().LogDebug("EncodingHelper cxDataCharset is null return UTF8");
					return Encoding.UTF8;
				}
				int charsetNumber = cxDataCharset.getIntAt(0);
				string charsetName = ModelHandler.getModelHandler().getTableData(5750, charsetNumber.ToString());
				if (charsetName == null)
				{
					charsetName = GetCsvFileEncodingFromModelName(modelName);
					Logger.Create<SubunitAbsoluteNameOp>().LogDebug("EncodingHelper charset is null return {0}, charsetNum {1}", charsetName, charsetNumber);
				}
				// Registering the code-pages provider lets GetEncoding resolve legacy code-page
				// names as well as the built-in Unicode ones.
				Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
				return Encoding.GetEncoding(charsetName);
			}
			catch (Exception ex)
			{
				Logger.Create<SubunitAbsoluteNameOp>().LogError("EncodingHelper occured error (return UTF8): {0}", ex);
			}
			return Encoding.UTF8;
		}

		private static string GetCsvFileEncodingFromModelName(string modelName)
		{
			// WC3 models get UTF-8; every other generation gets ISO-8859-1.
			if (DeviceController.GetDeviceGeneration(modelName) == "WC3")
			{
				return "UTF-8";
			}
			return "ISO-8859-1";
		}
	}
}
