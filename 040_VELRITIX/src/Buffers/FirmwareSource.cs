/*
 * Picks a firmware loader from an upgrade source's location string: locations beginning with
 * "http:" or "https:" get an UnsupportedFirmwareLoader that also holds the credentials, and every
 * other location is treated as a file path.
 */
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using System;

namespace Buffers
{
    /// <summary>
    /// Parse source string to SourceLocation type
    /// </summary>
    internal abstract class FirmwareSource
	{
		public abstract Firmware Load();

		public abstract Firmware Load(string ElatecBixVersion, string ElatecBixApplicationVersion);

		public abstract Firmware Load(Firmware firmware);

		protected FirmwareSource()
		{
		}
		
		public static FirmwareSource CreateFor(UpgradeSource source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			// The prefix test is case-sensitive, so an upper-case "HTTP:" location falls through
			// to the file loader.
			if (source.Location.StartsWith("http:") || source.Location.StartsWith("https:"))
			{
				return new UnsupportedFirmwareLoader(source.Location, source.Username, source.Password);
			}
				
			return new FileFirmwareLoader(source.Location);
		}
	}
}
