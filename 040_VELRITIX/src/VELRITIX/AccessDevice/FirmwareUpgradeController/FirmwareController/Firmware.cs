/*
 * Works out which device models, firmware type, categories and versions a firmware image belongs
 * to, from its raw bytes or its text manifest. Parse tries the detection rules in a fixed order
 * and returns at the first match. The order is: the .bix extension, an "IB-2" tag at byte 120, a
 * codename at byte 84, a codename at byte 446, and then text manifests scanned for version
 * keywords. Every lookup goes through the shared ModelHandler.Instance, which maps a 6-character
 * (or 4-character) key to a FirmwareItem. A match copies that item's fields into the result
 * through FillFromFirmwareItem. Multi-part manifests join their versions and categories with ":"
 * in the order the parts are found. ParseDetails re-reads an already identified manifest to list
 * each part's version and category.
 */
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController
{
	/// <summary>
	/// A result with no matching rule keeps Status at its initial FileDoesNotExist, so IsValid is
	/// false until some branch sets FirmwareStatus.Ok.
	/// </summary>
	public class Firmware
	{
		public static readonly string FIRMWARE_TYPE_IB2X = "IB2X";
		public static readonly string FIRMWARE_TYPE_WISECORE_PRN = "WISECOREPRN";
		public static readonly string FIRMWARE_TYPE_WISECORE_FAX = "WISECOREFAX";
		public static readonly string FIRMWARE_TYPE_ONECPU = "ONECPU";
		public static readonly string FIRMWARE_TYPE_WISECORE2 = "WISECORE2";
		public static readonly string FIRMWARE_TYPE_WISECORE3 = "WISECORE3";
		public static readonly string FIRMWARE_TYPE_AQUARIUS = "AQUARIUS";
		public static readonly string CODENAME_CASSIOPEA = "Cassiopea";
		public static readonly string CODENAME_DOLPHIN_NET = "DolphinNet";
		public static readonly string CODENAME_SATURN = "Saturn";
		public static readonly string CODENAME_5TH_PLUS = "5th+";
		public static readonly string CODENAME_FALCON3 = "Falcon3";
		public static readonly string CODENAME_DISCOVERY2 = "Discovery2"; 
		public static readonly string FIRMWARE_TYPE_WISECORE3_ALPHARD2 = "WISECORE3_ALPHARD2";
		public static readonly string FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA = "WISECORE3_SIRIUS_LIBRA";
		public static readonly string FIRMWARE_TYPE_KIZUNA = "KIZUNA";
		public static readonly string FIRMWARE_TYPE_WISECORE4 = "WISECORE4";
		public static readonly string FIRMWARE_TYPE_ELATEC = "Elatec";
		public static readonly List<string> OTHER_FIRMWARES = new List<string> { "Other" };

		/// <summary>
		/// IsUnknownType matches against this list only, so the CODENAME_ constants and
		/// OTHER_FIRMWARES count as unknown types.
		/// </summary>
		private static readonly string[] KNOWN_FIRMWARE_TYPES =
		{
			FIRMWARE_TYPE_IB2X,
			FIRMWARE_TYPE_ONECPU,
			FIRMWARE_TYPE_WISECORE_PRN,
			FIRMWARE_TYPE_WISECORE_FAX,
			FIRMWARE_TYPE_WISECORE2,
			FIRMWARE_TYPE_WISECORE3,
			FIRMWARE_TYPE_AQUARIUS,
			FIRMWARE_TYPE_WISECORE3_ALPHARD2,
			FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA,
			FIRMWARE_TYPE_KIZUNA,
			FIRMWARE_TYPE_WISECORE4,
			FIRMWARE_TYPE_ELATEC
		};

		public string Model { get; set; }
		public string Version { get; set; }
		public string Type { get; set; }
		public string Category { get; set; }
		public string KeyWords { get; set; }
		public string CompLogic { get; set; }
		public bool IsValid { get { return this.Status == FirmwareStatus.Ok; } }
		private FirmwareStatus status = FirmwareStatus.FileDoesNotExist;
		public FirmwareStatus Status
		{
			get { return status; }
			set { status = value; }
		}
		
		private byte[] rawData;
		public byte[] RawData
		{
			get { return rawData; }
			set { rawData = value; }
		}

		private string firmwareFileInfoName;
		public string FirmwareFileInfoName
		{
			get { return firmwareFileInfoName; }
			set { firmwareFileInfoName = value; }
		}

		private string firmwareFileInfoFullName;
		public string FirmwareFileInfoFullName
		{
			get { return firmwareFileInfoFullName; }
			set { firmwareFileInfoFullName = value; }
		}

		private string firmwareBinaryFileInfoName;
		/*This property is set during parse process.*/
		public string FirmwareBinaryFileInfoName
		{
			get { return firmwareBinaryFileInfoName; }
			set { firmwareBinaryFileInfoName = value; }
		}

		/// <summary>
		/// There is no setter, so callers add upgrade outcomes to this one dictionary in place for
		/// the lifetime of the Firmware object.
		/// </summary>
		private readonly Dictionary<FirmwareResultKey, UpgradeResult> results = new Dictionary<FirmwareResultKey, UpgradeResult>();
		public Dictionary<FirmwareResultKey, UpgradeResult> Results
		{
			get { return results; }
		}

		private string resetVersion;
		public string ResetVersion
		{
			get { return resetVersion; }
			set { resetVersion = value; }
		}

		private string optional;
		public string Optional
		{
			get { return optional; }
			set { optional = value; }
		}

		/// <summary>
		/// The logger is resolved from the IoC container on first use of Log, not when the type
		/// loads.
		/// </summary>
		private static readonly Lazy<ILogger<Firmware>> lazyLog = IoC.Instance().GetLazy<ILogger<Firmware>>();

		public static ILogger<Firmware> Log => lazyLog.Value;

		/// <summary>
		/// Returns null for null data and for unrecognised content larger than 102400 bytes.
		/// Returns null as well when a keyword-based manifest names a key that ModelHandler does
		/// not know. Otherwise it returns a Firmware whose Status tells whether a rule matched.
		/// </summary>
		public static Firmware Parse(byte[] data, FileInfo firmwareSource)
		{
			if (data == null)
			{
				return null;
			}

			var f = new Firmware
			{
				RawData = data
			};
			
			var modelHandler = ModelHandler.Instance;
			// Any extension containing ".bix" returns here without setting Status, so this result
			// keeps FileDoesNotExist.
			if (Path.GetExtension(firmwareSource.FullName).ToLower().Contains(".bix"))
			{
				// Firmware with .bix extension
				f.Category = "ELATEC";
				f.Type = FIRMWARE_TYPE_ELATEC;
				return f;
			}
			
			// 120...123 - Codename
			if (data.Length >= 124)
			{
				var codename = System.Text.Encoding.ASCII.GetString(data, 120, 4);

				if (codename.Equals("IB-2", StringComparison.OrdinalIgnoreCase))
				{
					// Scans from byte 123 up to byte 1023 for the first 0x05 or 0x0b byte, which
					// ends the codename.
					var endIndex = 123;
					for (; endIndex < 1024; ++endIndex)
					{
						if (data[endIndex] == 0x05 || data[endIndex] == 0x0b)
						{
							break;
						}
					}
					// For example, a delimiter at byte 130 gives a codename of bytes 120 to 128
					// (length 130-120-1 = 9). The version then starts at byte 131 and runs up to
					// the next 0x00.
					codename = System.Text.Encoding.ASCII.GetString(data, 120, (endIndex - 120) - 1);
					var startIndex = ++endIndex;
					for (; endIndex < 1024; ++endIndex)
					{
						if (data[endIndex] == 0x00)
						{
							break;
						}
					}
					var length = endIndex - startIndex;
					// The second argument differs between the binary rules, so the IB-2 and
					// offset-446 lookups pass true while the offset-84 lookup passes false.
					var firmware = modelHandler.GetFirmwareByKey(codename, true);
					if (firmware != null)
					{
						f.FillFromFirmwareItem(firmware);
						f.Version = System.Text.Encoding.ASCII.GetString(data, (int)startIndex, (int)length).Trim();
						f.Status = FirmwareStatus.Ok;
						return f;
					}
				}
			}

			// 84...100 - Codename and version
			if (data.Length >= 1024)
			{
				// The version is the same 16 bytes that begin with the 6-byte codename, so the
				// stored version includes the codename.
				var codename = System.Text.Encoding.ASCII.GetString(data, 84, 6);
				var firmware = modelHandler.GetFirmwareByKey(codename, false);
				if (firmware != null)
				{
					f.FillFromFirmwareItem(firmware);
					f.Version = System.Text.Encoding.ASCII.GetString(data, 84, 16).Trim();
					f.Status = FirmwareStatus.Ok;
					return f;
				}
			}

			// 446...462 - Codename and version
			if (data.Length >= 1024)
			{
				// The 6-character key is tried first, then the 4-character prefix of the same 16
				// bytes. The full 16 bytes become the version either way.
				var info = System.Text.Encoding.ASCII.GetString(data, 446, 16);
				var codename = info.Substring(0, 6);
				var firmware = modelHandler.GetFirmwareByKey(codename, true);
				if (firmware == null)
				{
					codename = info.Substring(0, 4);
					firmware = modelHandler.GetFirmwareByKey(codename, true);
				}

				if (firmware != null)
				{
					f.FillFromFirmwareItem(firmware);
					f.Version = System.Text.Encoding.ASCII.GetString(data, 446, 16).Trim();
					f.Status = FirmwareStatus.Ok;
					return f;
				}
			}

			// The text rules below only handle data of 100 KiB or less.
			if (data.Length > 102400)
			{
				return null;
			}

			var buffer = Encoding.ASCII.GetString(data, 0, data.Length);
			// remove comments
			var lines = buffer.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
			// Lines starting with "#" are dropped and empty lines vanish through
			// RemoveEmptyEntries. Each kept line gets its "\n" back, so marker searches below see
			// only active lines.
			buffer = "";
			foreach (var item in lines)
			{
				if (!item.StartsWith("#"))
				{
					buffer += item + "\n";
				}
			}
			
			// This manifest style describes up to four parts: control, engine, colour table and
			// optional language. Each found part adds a ":"-separated version and category.
			if (IsCassiopea(buffer) || IsSaturn(buffer) || IsDolphinNet(buffer))
			{
				// If any VER_ marker is present, versions are read from this manifest itself.
				// Otherwise each part's version comes from the first 1024 bytes of a sibling file,
				// whose name replaces "_NWDL" in the source path with the part suffix.
				var verSeparate = buffer.Contains("VER_CTRL") || buffer.Contains("VER_ENGN") || buffer.Contains("VER_CLUT") || buffer.Contains("VER_OPT");
				// Upgradable set
				var category = "";

				// init defaults
				f.Version = "";
				f.Category = "";
				var filename = "";
				var extra = "";

				for (var i = 0; i < 4; i++)
				{
					var verMark = "";
					switch (i)
					{
						case 0: // CTRL
							verMark = "KERVER";
							if (verSeparate)
							{
								verMark = "VER_CTRL";
							}
							else
							{
								if (buffer.IndexOf("CTRL") >= 0 && buffer.IndexOf("#CTRL") == -1)
								{
									filename = firmwareSource.FullName.Replace("_NWDL", "_CTRL");
								}
							}
							category = "System";
							break;
						case 1: // ENGN
							verMark = "ENGNVER";
							if (verSeparate)
							{
								verMark = "VER_ENGN";
							}
							else
							{
								if (buffer.IndexOf("ENGN") >= 0 && buffer.IndexOf("#ENGN") == -1)
								{
									filename = firmwareSource.FullName.Replace("_NWDL", "_ENGN");
								}
							}
							category = "Engine";
							break;
						case 2: // CLUT
							verMark = "CLUTVER";
							if (verSeparate)
							{
								verMark = "VER_CLUT";
							}  
							else
							{ 
								if (buffer.IndexOf("CLUT") >= 0 && buffer.IndexOf("#CLUT") == -1)
								{
									filename = firmwareSource.FullName.Replace("_NWDL", "_CLUT");
								}
							}
							category = "Color Table";
							break;
						case 3: // OPT
							verMark = "MSGVER";
							if (verSeparate)
							{
								verMark = "VER_OPT";
							}
							else
							{
								if (buffer.IndexOf("OPT") >= 0 && buffer.IndexOf("#OPT") == -1)
								{
									filename = firmwareSource.FullName.Replace("_NWDL", "_OPT");
								}
							}
							category = "Optional Language";
							break;
					}
					var content = "";
					string head;

					// A part file that cannot be opened yields an empty header. Its version marker
					// is then not found and the part is skipped.
					if (!verSeparate)
					{
						// Cassiopea
						// Read header of file
						var header = new byte[1024];
						try
						{
							using (var fileStream = new FileInfo(filename).OpenRead())
							{
								fileStream.Read(header, 0, 1024);
							}
						}
						catch (Exception)
						{
							header = new byte[0];
						}

						extra = Encoding.ASCII.GetString(header, 0, header.Length);

						var headerLines = extra.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
						extra = "";
						foreach (var item in headerLines)
						{
							if (!item.StartsWith("#"))
							{
								extra += item + "\n";
							}
						}

						if (extra.IndexOf(verMark) < 0) // This Version doesn't exist
						{
							continue;
						}

						// The text after the marker's start skips 7 characters, whatever the
						// marker's length. After trimming, the first 6 characters form the lookup
						// key.
						extra = extra.Substring(extra.IndexOf(verMark) + 7);
						extra = extra.Trim();
						head = extra.Substring(0, 6);
					}
					else
					{
						if (buffer.IndexOf(verMark) < 0) // This Version doesn't exist
						{
							continue;
						}

						content = buffer.Substring(buffer.IndexOf(verMark) + verMark.Length);
						content = content.Trim();
						head = content.Substring(0, 6);
					}

					// An unknown key leaves Model untouched. The part then still counts if an
					// earlier part already set Model.
					FirmwareItem firmware = modelHandler.GetFirmwareByKey(head);
					if (firmware != null)
					{
						var itemInfo = new Firmware();
						itemInfo.FillFromFirmwareItem(firmware);
						f.Model = itemInfo.Model;
						f.CompLogic = itemInfo.CompLogic;
						f.Type = itemInfo.Type;

						// Same rule as FillFromFirmwareItem: a non-empty item value always
						// replaces ResetVersion, and an empty one only fills a still-null value.
						if (f.ResetVersion == null || !string.IsNullOrEmpty(firmware.ResetVersion))
						{
							f.ResetVersion = firmware.ResetVersion;
						}
					}

					if (f.Model != null)
					{
						// The version is the first 16 characters after the marker, trimmed. For
						// "ABCDEF01.02.0300 rest" it is "ABCDEF01.02.0300", with "ABCDEF" as the
						// key.
						var version = verSeparate ? content.Substring(0, 16) : extra.Substring(0, 16);
						version = version.Trim();
						f.Version = (f.Version.Length > 0 ? f.Version + ":" : "") + version;
						f.Category = (f.Category.Length > 0 ? f.Category + ":" : "") + category;
						f.Status = FirmwareStatus.Ok;
					}
				}
				return f;
			}

			// Keyword manifests: every keyword in ModelHandler.Keywords, in that order, that
			// appears in the text adds one part. Model becomes the models shared by all parts.
			if (IsDeviceonwebBasedDevice(buffer) || IsFalcon3(buffer) || IsDiscovery2(buffer))
			{
				f.Version = "";
				f.Category = "";
				f.KeyWords = "";
				var models = new List<string>();
				var firstItem = true;
				var optionalVersions = "";
				var optionalCategories = "";
				// When VER_FAX occurs more than once, the VER_FAX2 keyword reads the second
				// occurrence instead of searching for its own name.
				var faxCount = Regex.Matches(buffer, "VER_FAX").Count;
				foreach (var keyword in modelHandler.Keywords)
				{
					var index = -1;
					if (faxCount > 1 && keyword.Equals("VER_FAX2"))
					{
						// The second fax entry belongs to the second fax unit
						index = Regex.Matches(buffer, "VER_FAX").Cast<Match>().Select(match => match.Index).ToList()[1];
					}
					else
					{
						index = buffer.IndexOf(keyword);
					}

					if (index >= 0)
					{
						// If "VER_OPT_" appears anywhere, the first VER_OPT is read 3 characters
						// further on. This skips the underscore and the two characters after it.
						if (keyword.Equals("VER_OPT") && buffer.IndexOf(keyword + "_") >= 0)
						{
							index += 3;
						}

						var rest = buffer.Substring(index + keyword.Length).Trim();
						var head = rest.Substring(0, 6);
						// A VER_CLUT directly followed by "2" belongs to another keyword, so the
						// next VER_CLUT is used. If there is none, the keyword is skipped.
						if (keyword.Equals("VER_CLUT") && buffer.Substring(index + keyword.Length).StartsWith("2"))
						{
							index = buffer.IndexOf(keyword, index + 1);
							if (index < 0)
							{
								continue;
							}
							rest = buffer.Substring(index + keyword.Length).Trim();
							head = rest.Substring(0, 6);
						}

						var version = rest.Substring(0, 16).Trim();
						var firmware = modelHandler.GetFirmwareByKey(head);
						// One unknown part key discards the whole result, not just that part.
						if (firmware == null)
						{
							return null;
						}

						// The first part seeds the model list. Each later part removes the models
						// it does not support, so an empty list means no model takes every part.
						if (firstItem)
						{
							models.AddRange(firmware.Models);
							firstItem = false;
						}
						else
						{
							// Keep only the models supported by every part
							var itemModels = new List<string>(firmware.Models);
							foreach (var excluded in models.Where(model => !itemModels.Contains(model)).ToList())
							{
								models.Remove(excluded);
							}
						}

						// Model is rebuilt after each part as a ", "-joined list, while Type and
						// CompLogic come from the last part read.
						var modelList = "";
						foreach (var model in models)
						{
							modelList = modelList + (modelList.Length > 0 ? ", " : "") + model;
						}
						f.Model = modelList;
						f.Type = firmware.Type;
						f.CompLogic = firmware.CompLogic;

						if (f.ResetVersion == null || !string.IsNullOrEmpty(firmware.ResetVersion))
						{
							f.ResetVersion = firmware.ResetVersion;
						}

						if (f.Optional == null || !string.IsNullOrEmpty(firmware.Optional))
						{
							f.Optional = firmware.Optional;
						}

						var category = modelHandler.GetCategoryByKeyword(keyword);
						// With Optional "true", each further VER_OPT after the first adds another
						// language entry. Entries whose version contains the reset version are not
						// recorded.
						if (f.Optional != null && f.Optional.Equals("true") && keyword.Equals("VER_OPT"))
						{
							// For example, two more VER_OPT markers in rest give optionCount 3.
							// Versions collect as "A;B;C:" and categories as "Opt:Opt:Opt:".
							var optionCount = Regex.Matches(rest, "VER_OPT").Count + 1;
							for (var n = 0; n < optionCount; n++)
							{
								if (string.IsNullOrEmpty(firmware.ResetVersion) || !version.Contains(firmware.ResetVersion))
								{
									if (n < optionCount - 1 && optionCount > 1)
									{
										optionalVersions = optionalVersions + version + ";";
									}
									else
									{
										optionalVersions = optionalVersions + version + ":";
									}
									optionalCategories = optionalCategories + category + ":";

									index = buffer.IndexOf(keyword, index + 1);
									rest = buffer.Substring(index + keyword.Length).Trim();
									if (rest.Substring(0, 1).Equals("_"))
									{
										rest = rest.Substring(3).Trim();
									}
									version = rest.Substring(0, 16).Trim();
								}
							}

							// Dropping the trailing separator turns those into "A;B;C" and
							// "Opt:Opt:Opt" before they join the ":"-separated totals.
							if (optionalVersions.Length > 0)
							{
								version = optionalVersions.Substring(0, optionalVersions.Length - 1);
								category = optionalCategories.Substring(0, optionalCategories.Length - 1);
							}
						}

						f.Version = (f.Version.Length > 0 ? f.Version + ":" : "") + version;
						f.Category = (f.Category.Length > 0 ? f.Category + ":" : "") + category;
						f.KeyWords = (f.KeyWords.Length > 0 ? f.KeyWords + ":" : "") + keyword;
					}
				}

				// This branch reports Ok even if no keyword matched, leaving Version and Category
				// empty.
				f.Status = FirmwareStatus.Ok;
				// AQUARIUS manifests need a matching binary next to them. Several categories map
				// to DL_ALLD, and a single one maps to DL_CTRL, DL_ENGN or DL_OPTN, using the
				// manifest's own extension.
				if (f.Type == FIRMWARE_TYPE_AQUARIUS)
				{
					var categories = f.Category.Split(':');
					var binaryName = "";
					if (categories.Length > 1)
					{
						binaryName = "DL_ALLD";
					}
					else if (f.Category.Contains("System"))
					{
						binaryName = "DL_CTRL";
					}
					else if (f.Category.Contains("Engine"))
					{
						binaryName = "DL_ENGN";
					}
					else if (f.Category.Contains("Optional Language"))
					{
						binaryName = "DL_OPTN";
					}
					else
					{
						f.Status = FirmwareStatus.InvalidFile;
						return f;
					}

					binaryName += firmwareSource.Extension;
					Log.LogDebug("Firmware upgrade: Firmware: AQUARIUS: Binary file: {0}", binaryName);

					// The path is built with a backslash separator. A missing file marks the
					// result InvalidFile but still returns it.
					var binaryPath = firmwareSource.Directory?.ToString() + "\\" + binaryName;
					if (!File.Exists(binaryPath))
					{
						f.Status = FirmwareStatus.InvalidFile;
						return f;
					}

					var binaryFile = new FileInfo(binaryPath);
					f.FirmwareBinaryFileInfoName = binaryFile.Name;
				}
				return f;
			}

			// Plain VER_CTRL manifest that failed the keyword-manifest test, for example one that
			// also has FILE_PART1. One key and a 16-character version are read.
			if (buffer.IndexOf("VER_CTRL") >= 0)
			{
				buffer = buffer.Substring(buffer.IndexOf("VER_CTRL") + "VER_CTRL".Length);
				buffer = buffer.Trim();
				var codename = buffer.Substring(0, 6);
				var firmware = modelHandler.GetFirmwareByKey(codename);
				if (firmware != null)
				{
					f.FillFromFirmwareItem(firmware);
					f.Version = buffer.Substring(0, 16).Trim();
					f.Status = FirmwareStatus.Ok;
					return f;
				}
			}

			// A key stays null when its marker is absent. If only one of VER_FAX and VER_NFAX
			// resolves, that one supplies the version.
			if (buffer.Contains("VER_FAX") || buffer.Contains("VER_NFAX"))
			{
				string faxKey = null;
				string nfaxKey = null;
				string faxRest = null;
				string nfaxRest = null;

				if (buffer.Contains("VER_FAX"))
				{
					faxRest = buffer.Substring(buffer.IndexOf("VER_FAX") + "VER_FAX".Length);
					faxRest = faxRest.Trim();
					faxKey = faxRest.Substring(0, 6);
				}

				if (buffer.Contains("VER_NFAX"))
				{
					nfaxRest = buffer.Substring(buffer.IndexOf("VER_NFAX") + "VER_NFAX".Length);
					nfaxRest = nfaxRest.Trim();
					nfaxKey = nfaxRest.Substring(0, 6);
				}

				var faxFirmware = modelHandler.GetFirmwareByKey(faxKey);
				var nfaxFirmware = modelHandler.GetFirmwareByKey(nfaxKey);
				if (faxFirmware != null || nfaxFirmware != null)
				{
					f.FillFromFirmwareItem(faxFirmware ?? nfaxFirmware);

					if (nfaxFirmware == null || faxFirmware == null)
					{
						var rest = nfaxFirmware == null ? faxRest : nfaxRest;
						rest = rest ?? buffer.Substring(buffer.IndexOf("VER_NFAX") + "VER_NFAX".Length);
						f.Version = rest.Substring(0, 16).Trim();
						f.Status = FirmwareStatus.Ok;
						return f;
					}

					// When both resolve, the result is fax first and network fax second: models
					// joined by ", ", category and version by ":".
					var nfaxInfo = new Firmware();
					nfaxInfo.FillFromFirmwareItem(nfaxFirmware);
					if (nfaxRest == null)
					{
						f.Status = FirmwareStatus.InvalidFile;
						return f;
					}

					f.Model = f.Model + ", " + nfaxInfo.Model;
					f.Category = f.Category + ":" + nfaxInfo.Category;
					f.Version = f.Version + ":" + nfaxRest.Substring(0, 16).Trim();
					f.Status = FirmwareStatus.Ok;
					return f;
				}
			}

			// No rule matched, so the result carries RawData but keeps the default
			// FileDoesNotExist status.
			return f;
		}

		/// <summary>
		/// Unlike Parse, comment lines are not stripped, and only the first occurrence of each
		/// keyword is read. Each found keyword adds its 16-character version and its category,
		/// ":"-joined in ModelHandler.Keywords order.
		/// </summary>
		public static Firmware ParseDetails(byte[] data, FileInfo firmwareSource, Firmware firmwareInfo)
		{
			if (data == null)
			{
				return null;
			}

			var f = new Firmware
			{
				RawData = data
			};

			var modelHandler = ModelHandler.Instance;
			var buffer = Encoding.ASCII.GetString(data, 0, data.Length);

			f.Version = "";
			f.Category = "";

			var isSystem = firmwareInfo.Category.Contains("System");
			foreach (var keyword in modelHandler.Keywords)
			{
				// For a firmware whose category contains "System", VER_CPKG entries are left out
				// of the listing.
				if (isSystem && (keyword == "VER_CPKG"))
				{
					continue;
				}

				var index = buffer.IndexOf(keyword);
				if (index >= 0)
				{
					var extra = buffer.Substring(index + keyword.Length);
					extra = extra.Trim();

					var head = extra.Substring(0, 6);

					var version = extra.Substring(0, 16).Trim();
					var category = modelHandler.GetCategoryByKeyword(keyword);
					f.Version = (f.Version.Length > 0 ? f.Version + ":" : "") + version;
					f.Category = (f.Category.Length > 0 ? f.Category + ":" : "") + category;
				}
			}

			return f;
		}

		/// <summary>
		/// Case-sensitive exact match, so "elatec" or a null type counts as unknown.
		/// </summary>
		public static bool IsUnknownType(string type)
		{
			return !Array.Exists(KNOWN_FIRMWARE_TYPES, x => x == type);
		}

		private static bool IsDolphinNet(string f)
		{
			return ModelHandler.Instance.IsFirmwareForCodename(f, CODENAME_DOLPHIN_NET);
		}

		private static bool IsSaturn(string f)
		{
			return ModelHandler.Instance.IsFirmwareForCodename(f, CODENAME_5TH_PLUS);
        }

        private static bool IsCassiopea(string f)
		{
			return ModelHandler.Instance.IsFirmwareForCodename(f, CODENAME_CASSIOPEA);
		}

		private static bool IsFalcon3(string f)
		{
			return ModelHandler.Instance.IsFirmwareForCodename(f, CODENAME_SATURN);
		}

		private static bool IsDiscovery2(string f)
		{
			return ModelHandler.Instance.IsFirmwareForCodename(f, CODENAME_DISCOVERY2);
		}

		/// <summary>
		/// A null item leaves the object unchanged. Otherwise Model is rebuilt as a ", "-joined
		/// list, and Type, Category and CompLogic are overwritten.
		/// </summary>
		private void FillFromFirmwareItem(FirmwareItem firmware)
		{
			if (firmware == null)
			{
				return;
			}

			Model = string.Empty;
			foreach (var model in firmware.Models)
			{
				Model = Model + (Model.Length > 0 ? ", " : "") + model;
			}
			Type = firmware.Type;
			Category = firmware.Category;
			CompLogic = firmware.CompLogic;

			// A non-empty ResetVersion or Optional from the item always wins. An empty one only
			// fills a value that is still null, so earlier parts' values survive.
			if (ResetVersion == null || !string.IsNullOrEmpty(firmware.ResetVersion))
			{
				ResetVersion = firmware.ResetVersion;
			}

			if (Optional == null || !string.IsNullOrEmpty(firmware.Optional))
			{
				Optional = firmware.Optional;
			}
		}

		/// <summary>
		/// Labels are joined directly to values. A Model of "X" gives "ModelXVersion…", and only
		/// null values add "Undefined; ".
		/// </summary>
		public override string ToString()
		{
			return "Model" + (Model ?? "Undefined; ")
					+ "Version" + (Version ?? "Undefined; ")
					+ "Type" + (Type ?? "Undefined; ")
					+ "Category" + (Category ?? "Undefined; ")
					+ "CompLogic" + (CompLogic ?? "Undefined");
		}

		/// <summary>
		/// True for a VER_CTRL without FILE_PART1, a VER_FAX without FAX_FILE, or any VER_ENGN,
		/// VER_SCAN or VER_PANL marker.
		/// </summary>
		private static bool IsDeviceonwebBasedDevice(string f)
		{
			if (f.Contains("VER_CTRL"))
			{
				if (!f.Contains("FILE_PART1"))
				{
					return true;
				}
			}

			if (f.Contains("VER_FAX"))
			{
				if (!f.Contains("FAX_FILE"))
				{
					return true;
				}
			}

			if (f.Contains("VER_ENGN") || f.Contains("VER_SCAN"))
			{
				return true;
			}

			return f.Contains("VER_PANL");
		}
	}
}
