/*
 * Conditions for a single property value: when it is visible, selected or hidden, each kept as an
 * untyped object.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.MergeConverters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Abstract;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class DeviceValueConstraints :
        IMergeDeviceSettings<DeviceValueConstraints>
    {
        public DeviceValueConstraints(
            object visible,
            object selected,
            object hidden)
        {
            Visible = visible;
            Selected = selected;
            Hidden = hidden;
        }

        public object Visible { get; private set; }

        public object Selected { get; private set; }

        public object Hidden { get; private set; }

        /// <summary>
        /// Merges each of the three conditions pairwise through
        /// MergeEntities.MergeConditionConstraints into a new instance; mergeElement must not be
        /// null, as its members are read without a check.
        /// </summary>
        public DeviceValueConstraints Merge(DeviceValueConstraints mergeElement)
        {
            var visible = MergeEntities.MergeConditionConstraints(Visible, mergeElement.Visible);
            var selected = MergeEntities.MergeConditionConstraints(Selected, mergeElement.Selected);
            var hidden = MergeEntities.MergeConditionConstraints(Hidden, mergeElement.Hidden);

            return new DeviceValueConstraints(visible, selected, hidden);
        }
    }
}
