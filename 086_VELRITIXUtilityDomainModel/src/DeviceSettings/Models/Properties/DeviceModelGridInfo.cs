namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    using System;
    using System.Collections.Generic;
    using VELRITIX.Utility.DomainModel.DeviceSettings.MergeConverters;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Abstract;

    /// <summary>
    /// Describes the set of element for grid element.
    /// </summary>
    public class DeviceModelGridInfo : IMergeDeviceSettings<DeviceModelGridInfo>
    {
        /// <summary>
        /// Backing field for property <see cref="Common"/>.
        /// </summary>
        private CommonPropertyGridInfo common;

        /// <summary>
        /// Backing field for property <see cref="Properties"/>.
        /// </summary>
        private Dictionary<int, DeviceCommonSettingInfo> properties;

        /// <summary>
        /// Backing field for property <see cref="RowCount"/>.
        /// </summary>
        private int? rowCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceModelGridInfo"/> class.
        /// </summary>
        /// <param name="grid">The common grid information.</param>
        /// <param name="properties">Information about properties.</param>
        /// <param name="rowCount">Defines how many rows do we have in grid.</param>
        public DeviceModelGridInfo(CommonPropertyGridInfo grid, Dictionary<int, DeviceCommonSettingInfo> properties, int? rowCount = null)
        {
            this.Common = grid;
            this.Properties = properties;
            this.RowCount = rowCount;
        }

        /// <summary>
        /// Gets info about group behavior.
        /// </summary>
        public CommonPropertyGridInfo Common
        {
            get { return this.common; }
            private set { this.common = value; }
        }

        /// <summary>
        ///  Gets or sets  Subproperties.
        /// </summary>
        public Dictionary<int, DeviceCommonSettingInfo> Properties
        {
            get { return this.properties; }
            private set { this.properties = value; }
        }

        /// <summary>
        ///  Gets or sets row count.
        /// </summary>
        public int? RowCount
        {
            get => this.rowCount;
            private set => this.rowCount = value;
        }

        /// <summary>
        /// Merge properties.
        /// </summary>
        /// <param name="mergeElement">Merged properties.</param>
        /// <returns>Returns new instance of the current class.</returns>
        public DeviceModelGridInfo Merge(DeviceModelGridInfo mergeElement)
        {
            // Common must be non-null here, and the argument must be non-null, or this throws.
            CommonPropertyGridInfo newMergeElement = this.Common.Merge(mergeElement.Common);

            // Copies the dictionary so the merge leaves this instance's map unchanged, though the
            // setting objects inside it are shared.
            Dictionary<int, DeviceCommonSettingInfo> newProperties = new Dictionary<int, DeviceCommonSettingInfo>(this.Properties);

            // Merge Properties.
            foreach (var pair in mergeElement.Properties)
            {
                if (this.Properties.ContainsKey(pair.Key))
                {
                    // Keys in both grids are merged setting by setting with this side first; keys
                    // only in the argument are added unchanged.
                    var mergeFirst = newProperties[pair.Key];
                    newProperties[pair.Key] = (DeviceCommonSettingInfo)mergeFirst.Merge(pair.Value);
                }
                else
                {
                    newProperties.Add(pair.Key, pair.Value);
                }
            }

            // The merged row count is the larger of the two, so the grid has enough rows for any
            // device model.
            var newMergeRowCount = MergeEntities.MergeIntegerValues(this.RowCount, mergeElement.RowCount, Math.Max);

            return new DeviceModelGridInfo(newMergeElement, newProperties, newMergeRowCount);
        }
    }
}
