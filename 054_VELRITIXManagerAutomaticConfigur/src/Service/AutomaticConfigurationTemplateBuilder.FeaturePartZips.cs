using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;

using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace VELRITIX.Manager.AutomaticConfiguration.Service;

public partial class AutomaticConfigurationTemplateBuilder
{
	/// <summary>
	/// Joins the files of the parts of one feature (the system, default, network and advanced
	/// settings of DeviceSettings; the user list, groups and authentication settings of
	/// DeviceUserManagement) into one zip stored under that feature, which is what its service reads
	/// (DeviceSettings.zip, DeviceUserSettings.zip); each part goes in as "part.xml" and leaves the
	/// list. A file already stored under the feature itself goes into the zip too. With no part
	/// present nothing changes.
	/// </summary>
	private void AddOrReplaceFile(MultiSetFeatures type, MultiSetFeatures[] parts)
	{
		var present = parts.Where(part => _files.ContainsKey(part)).ToList();
		if (present.Count == 0)
		{
			return;
		}

		var zipStream = new MemoryStream();
		using (var archive = new ZipArchive(zipStream, ZipArchiveMode.Create, true))
		{
			if (_files.ContainsKey(type))
			{
				AddEntry(archive, type, _files[type]);
			}

			foreach (var part in present)
			{
				AddEntry(archive, part, _files[part]);
				RemoveFile(part);
			}
		}
		zipStream.Position = 0;

		RemoveFile(type);
		_files.Add(type, zipStream);
	}

	/// <summary>
	/// The same stream may stand under two features (system settings are also kept as system
	/// authentication settings), so it is read from the start and rewound afterwards.
	/// </summary>
	private static void AddEntry(ZipArchive archive, MultiSetFeatures feature, MemoryStream file)
	{
		var entry = archive.CreateEntry($"{feature.ToString()}.xml");
		using (var entryStream = entry.Open())
		{
			file.Position = 0;
			file.CopyTo(entryStream);
		}
		file.Position = 0;
	}
}
