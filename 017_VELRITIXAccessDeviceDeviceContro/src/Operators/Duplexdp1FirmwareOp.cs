/*
 * Reports the Duplexdp1 firmware version by overriding FirmwareInfoOp's lookup, so that rows typed
 * EXIT1Duplexdp1, 48 or 67 all count as a match.
 */
using System;

using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class Duplexdp1FirmwareOp : FirmwareInfoOp
    {
		public Duplexdp1FirmwareOp()
			: base(Util.ToInt(FirmwareInfo.EXIT1Duplexdp1))
		{
			propID = ID.kmDuplexdp1Firmware;
		}

		protected override string GetFirmwareVersion()
		{
			if (cxDataArray[0].SubList.Count != cxDataArray[1].SubList.Count)
			{
				return null;
			}

			var types = cxDataArray[0].IntegerList;
			var values = cxDataArray[1].StringList;

			string version = null;

			// The first matching row wins. With no match, or with mismatched column counts above,
			// the method returns null. Text after the first NUL is cut, so "1.2\0\0" becomes
			// "1.2".
			for (int i = 0; i < types.Count; i++)
			{
				int type = (int)types[i];

				if ((type != Util.ToInt(FirmwareInfo.EXIT1Duplexdp1)) && (type != 48) && (type != 67))
				{
					continue;
				}

				version = values[i] as string;
				break;
			}

			if (!string.IsNullOrEmpty(version))
			{
				int stringEndIndex = version.IndexOf('\0');
				if (-1 != stringEndIndex)
				{
					version = version.Substring(0, stringEndIndex);
				}
			}

			return version;
		}
    }
}
