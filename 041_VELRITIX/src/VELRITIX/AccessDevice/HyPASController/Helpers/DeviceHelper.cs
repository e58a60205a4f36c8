using System;
using System.Net;
using System.IO;
using System.Net.Sockets;
using Common;
using VELRITIX.Worker.TcpSendData.Controller;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.AccessDevice.HyPASController.Helpers;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using System.Text;

namespace VELRITIX.AccessDevice.HyPASController.Helpers
{
	public sealed class DeviceHelper
	{
		private static readonly ILogger logger = IoC.Instance().Get<ILogger<DeviceHelper>>();

		/// <summary>
		/// Returns 0 without sending when data is null. Otherwise it returns whatever
		/// IppMessage.SendData yields.
		/// </summary>
		public int SentDataToDevice(string ipAddress, string ippPath, byte[] data)
		{
			int sendResult = 0;
			logger.LogDebug($"SentDataToDevice(\"{ipAddress}\", \"{ippPath}\", out data) started");
			if (data != null)
			{
				IppMessage ippMessage = new IppMessage(IppOperation.PrintJob, data);
				ippMessage.addTag(new IppTagMsg(IppTag.CharacterSet, "attributes-charset", "utf-8"));
				ippMessage.addTag(new IppTagMsg(IppTag.NaturalLanguage, "attributes-natural-language", "en-us"));
				if (IPAddress.TryParse(ipAddress, out var address) && address.AddressFamily == AddressFamily.InterNetworkV6)
				{
					string scopeSuffix = "%" + address.ScopeId.ToString();
					string printerUri = $"ipp://[{ipAddress.Replace(scopeSuffix, "")}]{ippPath}";
					ippMessage.addTag(new IppTagMsg(IppTag.uri, "printer-uri", printerUri));
				}
				else
				{
					// ippPath is appended directly after the host, so it needs its own leading
					// slash.
					string printerUri = $"ipp://{ipAddress}{ippPath}";
					ippMessage.addTag(new IppTagMsg(IppTag.uri, "printer-uri", printerUri));
				}
				ippMessage.addTag(new IppTagMsg(IppTag.NameWithoutLanguage, "job-name", "IPP Send Data"));
				ippMessage.addTag(new IppTagMsg(IppTag.NameWithoutLanguage, "document-name", "Send Data"));
				logger.LogDebug($"SentDataToDevice(): IppMessage is ready for send: {ippMessage}");
				
				// SendData receives the raw address and path, not the printer-uri built above.
				sendResult = AsyncHelper.RunSync(() => ippMessage.SendData(ipAddress, ippPath));
				logger.LogDebug($"SentDataToDevice(\"{ipAddress}\", \"{ippPath}\") returned \"{sendResult}\" result");
			}
			return sendResult;
		}

		/// <summary>
		/// The result is a 20-byte header, then the package, then a 10-byte trailer. A 100-byte
		/// package gives 130 bytes, with the package at offset 20 and the trailer at 120. Only
		/// IOException returns false. Other exceptions propagate.
		/// </summary>
		public bool PrepareInstallData(byte[] package, out byte[] data)
		{
			logger.LogDebug("PrepareInstallData() started");
			data = null;
			try
			{
				byte[] header = new byte[20]
				{
					81, 34, 81, 80, 59, 35, 37, 35, 80, 82,
					58, 38, 49, 32, 82, 92, 65, 92, 65, 75
				};
				byte[] trailer = new byte[10] { 39, 34, 53, 52, 75, 53, 40, 57, 36, 75 };
				for (int i = 0; i < header.Length; i++)
				{
					header[i] = (byte)(header[i] ^ 0x70);
				}
				for (int j = 0; j < trailer.Length; j++)
				{
					trailer[j] = (byte)(trailer[j] ^ 0x70);
				}
				StreamReader streamReader = new StreamReader(new MemoryStream(package));
				data = new byte[streamReader.BaseStream.Length + header.Length + trailer.Length];
				Buffer.BlockCopy(header, 0, data, 0, header.Length);
				// The package length read here also places the trailer. A package over
				// int.MaxValue bytes would overflow the casts.
				streamReader.BaseStream.Read(data, 20, (int)streamReader.BaseStream.Length);
				Buffer.BlockCopy(trailer, 0, data, (int)streamReader.BaseStream.Length + 20, trailer.Length);
				streamReader.Dispose();
				streamReader = null;
			}
			catch (IOException ex)
			{
				logger.LogError("Exception occured during install data preparation. Exception: " + ex.ToString());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Failures are only logged, never thrown. Callers must check data, which stays null if the
		/// failure comes before allocation.
		/// </summary>
		public void PrepareActivateData(string serialNumber, string applicationId, string licenseKey, out byte[] data)
		{
			// The serial number is hashed and the license key is logged only as the literal word,
			// so no secret reaches the log.
			logger.LogDebug($"PrepareActivateData(\"{LogProtector.Hash(serialNumber)}\", \"{applicationId}\", \"licenseKey\", out data)");
			data = null;
			try
			{
				byte[] header = new byte[20]
				{
					81, 34, 81, 80, 59, 35, 37, 35, 80, 82,
					49, 51, 49, 51, 82, 92, 65, 92, 65, 75
				};
				byte[] trailer = new byte[10] { 39, 34, 53, 52, 75, 53, 40, 57, 36, 75 };
				for (int i = 0; i < header.Length; i++)
				{
					header[i] = (byte)(header[i] ^ 0x70);
				}
				for (int j = 0; j < trailer.Length; j++)
				{
					trailer[j] = (byte)(trailer[j] ^ 0x70);
				}
				// The body is CSV text with CRLF line ends: an empty row of three commas, then the
				// three values with a trailing comma. Serial S1, application A and key K give
				// ",,,\r\nS1,A,K,\r\n", encoded as UTF-8.
				string s = ",,,\r\n" + serialNumber + "," + applicationId + "," + licenseKey + ",\r\n";
				byte[] bytes = Encoding.UTF8.GetBytes(s);
				data = new byte[bytes.Length + header.Length + trailer.Length];
				Buffer.BlockCopy(header, 0, data, 0, header.Length);
				Buffer.BlockCopy(bytes, 0, data, 20, bytes.Length);
				Buffer.BlockCopy(trailer, 0, data, bytes.Length + 20, trailer.Length);
			}
			catch (Exception arg)
			{
				logger.LogError($"PrepareActivateData() has failed. Exception: {arg}");
			}
		}

		/// <summary>
		/// Uses a different header, and a 6-byte trailer equal to the last six bytes of the install
		/// trailer. The quoted ID is the body, so application ID AB gives 20 + 4 + 6 = 30 bytes.
		/// </summary>
		public void PrepareUninstallData(string applicationId, out byte[] data)
		{
			logger.LogDebug("PrepareUninstallData(\"" + applicationId + "\", out data) started");
			data = null;
			try
			{
				byte[] header = new byte[20]
				{
					81, 34, 81, 80, 59, 35, 37, 35, 80, 82,
					58, 38, 49, 32, 82, 92, 65, 92, 66, 92
				};
				byte[] trailer = new byte[6] { 75, 53, 40, 57, 36, 75 };
				byte[] bytes = Encoding.UTF8.GetBytes("\"" + applicationId + "\"");
				for (int i = 0; i < header.Length; i++)
				{
					header[i] = (byte)(header[i] ^ 0x70);
				}
				for (int j = 0; j < trailer.Length; j++)
				{
					trailer[j] = (byte)(trailer[j] ^ 0x70);
				}
				data = new byte[bytes.Length + header.Length + trailer.Length];
				Buffer.BlockCopy(header, 0, data, 0, header.Length);
				Buffer.BlockCopy(bytes, 0, data, 20, bytes.Length);
				Buffer.BlockCopy(trailer, 0, data, bytes.Length + 20, trailer.Length);
			}
			catch (Exception arg)
			{
				logger.LogError($"PrepareUninstallData() has failed. Exception: {arg}");
			}
		}
	}
}
