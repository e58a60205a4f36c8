using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.MediaCatalog;

namespace AccountQueries
{
    /// <summary>
    /// Rebuilds the one-to-many link between a media group and its size profiles from rows that
    /// each hold one size profile.
    /// </summary>
    internal class MediaGroupMerger
    {
        /// <summary>
        /// Merges media groups with the same group information id into one item,
        /// collecting their size profile settings.
        /// </summary>
        /// <param name="mediaGroupList">The media group list.</param>
        /// <returns>List of merged media groups.</returns>
        internal static List<MediaGroupItem> MergeByGroupId(List<MediaGroupItem> mediaGroupList)
        {
            // The first item seen for each group id becomes the merged entry, and it is the input
            // object itself, not a copy. Its SizeProfileSettingsList is changed in place, so the
            // caller's items change as well. Output order follows the first time each id appears.
            // For example, inputs with group ids A, B, A give two entries. A ends up with two size
            // profiles and B with one.
            List<MediaGroupItem> mergedList = new();
            foreach(MediaGroupItem mediaGroup in mediaGroupList)
            {
                // Null entries are skipped and do not appear in the output.
                if (mediaGroup != null)
                {
                    // The lookup scans the merged list for every input item, so the cost grows
                    // with the square of the number of distinct groups.
                    if (!mergedList.Where(item => item.GroupInformation.Id == mediaGroup.GroupInformation.Id).Any())
                    {
                        mergedList.Add(mediaGroup);
                    }
                    // This index is always found, because the item was added just above when its
                    // id was new.
                    int index = mergedList.FindIndex(item => item.GroupInformation.Id == mediaGroup.GroupInformation.Id);
                    // A list that the first item already carried is kept and added to, not
                    // replaced. Profiles already in it stay in front of those merged here.
                    if (mergedList[index].SizeProfileSettingsList == null)
                    {
                        mergedList[index].SizeProfileSettingsList = new List<SizeProfileItem>();
                    }
                    // Each input adds its own SizeProfileSettings, including the first item for a
                    // group. A null settings value is added as a null entry.
                    mergedList[index].SizeProfileSettingsList.Add(mediaGroup.SizeProfileSettings);
                }
            }
            // Empty input gives an empty list. A null list throws when the loop starts.
            return mergedList;
        }
    }
}
