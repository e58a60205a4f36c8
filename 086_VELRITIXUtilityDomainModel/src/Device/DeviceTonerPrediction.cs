using System;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction.Enum;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// One toner forecast per color; Equals compares forecast values only.
    /// </summary>
    public class DeviceTonerPrediction
    {
        public int Id { get; set; }

        public TonerColor TonerColor { get; set; }

        public int? TonerLevel { get; set; }

        public DateTime? DateOfEmpty { get; set; }

        public DateTime? DateOfLow { get; set; }

        public int PagesToEmpty { get; set; }

        public DateTime AddedTime { get; set; }

        /// <summary>
        /// Id and AddedTime are left out, so two forecasts recorded at different times with the
        /// same values are equal. Passing null or another type throws instead of returning false.
        /// GetHashCode is not overridden, so hashed collections do not use this equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            var childItem = obj as DeviceTonerPrediction;

            if (childItem == null)
            {
                throw new ArgumentException("Invalid argument type");
            }

            return childItem.TonerColor == TonerColor &&
                   childItem.TonerLevel == TonerLevel &&
                   childItem.DateOfEmpty == DateOfEmpty &&
                   childItem.DateOfLow == DateOfLow &&
                   childItem.PagesToEmpty == PagesToEmpty;
        }
    }
}
