using VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;
using OBROVIK.Utility.Communication.Helpers;

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;

namespace VELRITIX.Manager.AutomaticConfiguration.FileParser;

/// <summary>
/// The binary files a feature's service packs for a template (document box IEP_DOC/IEP_SYS, media
/// catalog IEP_MED): the model is sent with the save parameters the zip proxies send, and the reply
/// is a zip whose entries are returned under their own names.
/// </summary>
internal static class BinaryFilesRequest
{
	public static List<Tuple<string, Stream>> Get<T>(string route, T model, string replicateDeviceId, int? taskId)
	{
		var result = PostHelper.GetRequestParamsAsStream(route, model, BaseZipFileProxy<T>.GetSaveFileParam(replicateDeviceId, taskId)).Result;
		if (result.StatusCode != HttpStatusCode.OK)
		{
			throw new Exception($"bad request from {route}");
		}

		var ms = new MemoryStream();
		result.Content.ReadAsStreamAsync().Result.CopyTo(ms);
		ms.Position = 0;

		var files = new List<Tuple<string, Stream>>();
		using (var archive = new ZipArchive(ms, ZipArchiveMode.Read))
		{
			foreach (var entry in archive.Entries)
			{
				var entryStream = new MemoryStream();
				using (var s = entry.Open())
				{
					s.CopyTo(entryStream);
				}
				entryStream.Position = 0;
				files.Add(new Tuple<string, Stream>(entry.FullName, entryStream));
			}
		}

		return files;
	}
}
