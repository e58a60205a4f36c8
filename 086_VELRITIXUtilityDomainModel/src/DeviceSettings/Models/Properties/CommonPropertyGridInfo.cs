using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    /// <summary>
    /// A grid (table) setting of the property map; its id is the grid id and its columns are plain
    /// settings.
    /// </summary>
    public class CommonPropertyGridInfo : PropertyMapEntry
    {
        /// <summary>
        /// A missing support id counts as 0; a null column list is kept as an empty one.
        /// </summary>
        public CommonPropertyGridInfo(DeviceSettingsGridId gridId, DeviceSettingsCategory apiCategory, DeviceSettingsUICategory uiCategory,
            DeviceSettingsUISection uiSection, int? supportId, List<CommonPropertyInfo> children)
            : base((int)gridId, supportId ?? 0, apiCategory, uiCategory, uiSection)
        {
            GridId = gridId;
            Properties = children ?? new List<CommonPropertyInfo>();
        }

        public DeviceSettingsGridId GridId { get; private set; }

        public List<CommonPropertyInfo> Properties { get; private set; }

        /// <summary>
        /// As <see cref="PropertyMapEntry.Merge"/>: only an equal grid merges, and the result is
        /// this grid.
        /// </summary>
        public CommonPropertyGridInfo Merge(CommonPropertyGridInfo mergeElement)
        {
            return (CommonPropertyGridInfo)base.Merge(mergeElement);
        }
    }
}
