/*
 * Holds one model's parsed settings and picks the logic table that CommandCodec uses. Standard and
 * Extended always return their own table. ByFirmware compares the device firmware version with the
 * model's minimum version, and any other support level yields null.
 */
using System;
using System.Collections.Generic;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Model
{
	internal class ModelInfo
	{
		internal string modelName;
		internal SupportLevel supportLevel;
		internal string minFirmwareVersion;
		internal Dictionary<int, int> logicTableStandard;
		internal Dictionary<int, int> logicTableExtended;

		internal Dictionary<int, int> GetLogicTable(String firmwareVersion)
		{
			if (supportLevel == SupportLevel.Standard)
			{
				return logicTableStandard;
			}
			else if (supportLevel == SupportLevel.Extended)
			{
				return logicTableExtended;
			}
			else if (supportLevel == SupportLevel.ByFirmware)
			{
				if (CheckFirmware(firmwareVersion))
				{
					return logicTableExtended;
				}
				else
				{
					return logicTableStandard;
				}
			}

			return null;
		}

		/// <summary>
		/// The second-to-last dot-separated field is compared first, then the last field. With mfv
		/// "1.20.5", the firmware "1.20.7" gives 20 = 20 and then 5 ≤ 7, so true, while "1.19.9"
		/// gives false because 19 &lt; 20. Each version needs at least one dot.
		/// </summary>
		private bool CheckFirmware(String firmwareVersion)
		{
			firmwareVersion = GetCorrectedFirmwareVersion(firmwareVersion);

			// getting mfv system release number
			int mfvSystemReleaseDot = minFirmwareVersion.LastIndexOf('.');
			int mfvVersionReleaseDot = minFirmwareVersion.LastIndexOf('.', mfvSystemReleaseDot - 1);
			String mfvSystemRelease = "";
			for (int i = mfvVersionReleaseDot + 1; i < mfvSystemReleaseDot; i++)
			{
				mfvSystemRelease += minFirmwareVersion[i];
			}
			int minFVSystemRelease = int.Parse(mfvSystemRelease);

			// getting version system release number
			int fvSystemReleaseDot = firmwareVersion.LastIndexOf('.');
			int fvVersionReleaseDot = firmwareVersion.LastIndexOf('.', fvSystemReleaseDot - 1);
			String fvSystemRelease = "";
			for (int i = fvVersionReleaseDot + 1; i < fvSystemReleaseDot; i++)
			{
				fvSystemRelease += firmwareVersion[i];
			}
			int FVSystemRelease = int.Parse(fvSystemRelease);

			// A different system release decides the result. An equal one falls through to the
			// last field.
			if (minFVSystemRelease > FVSystemRelease)
			{
				return false;
			} else if (minFVSystemRelease < FVSystemRelease)
			{
				return true;
			}

			// getting mfv model's version
			fvSystemRelease = "";
			for (int i = mfvSystemReleaseDot + 1; i < minFirmwareVersion.Length; i++)
			{
				fvSystemRelease += minFirmwareVersion[i];
			}
			minFVSystemRelease = int.Parse(fvSystemRelease);

			// getting version model's version
			fvSystemRelease = "";
			for (int i = fvSystemReleaseDot + 1; i < firmwareVersion.Length; i++)
			{
				fvSystemRelease += firmwareVersion[i];
			}
			FVSystemRelease = int.Parse(fvSystemRelease);

			// An equal last field counts as meeting the minimum.
			if (minFVSystemRelease > FVSystemRelease)
			{
				return false;
			} else
            {
				return true;
            }
		}

		// firmwareVersion may contain letters; each of them is replaced by '0'
		private static String GetCorrectedFirmwareVersion(String firmwareVersion)
		{
			String dirtyNumbers = "";
			// "1.2a.3" becomes "1.20.3", so a letter adds a digit and is not dropped. Characters
			// like '-' are also turned into '0'.
			foreach (char ch in firmwareVersion)
			{
				if (Char.IsDigit(ch) || ch == '.')
				{
					dirtyNumbers += ch;
				} else
				{
					dirtyNumbers += '0';
				}
			}
			return dirtyNumbers;
		}
	}
}
