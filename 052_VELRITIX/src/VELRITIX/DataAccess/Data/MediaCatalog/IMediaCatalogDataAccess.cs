/*
 * Declares per-device reads and replacements of media group and size profile lists, either as a
 * whole or filtered by a given list of ids.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.MediaCatalog;

namespace VELRITIX.DataAccess.Data.MediaCatalog
{
	public interface IMediaCatalogDataAccess
	{
		List<MediaGroupItem> GetMediaGroup(string deviceId);

		List<SizeProfileItem> GetSizeProfile(string deviceId);

		void UpdateMediaGroup(string deviceId, List<MediaGroupItem> mediaGroupItems);

		void UpdateSizeProfiles(string deviceId, List<SizeProfileItem> sizeProfileObjects);

		List<SizeProfileItem> GetSizeListsByIds(string deviceId, List<string> sizeProfileIds);

		List<MediaGroupItem> GetMediaGroupByIds(string deviceId, List<string> mediaGroupIds);
	}
}
