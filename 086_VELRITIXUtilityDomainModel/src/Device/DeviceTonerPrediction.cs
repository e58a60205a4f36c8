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
        /// same values are equal. Passing null or another type returns false.
        /// GetHashCode uses the same values, so hashed collections use this equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            var childItem = obj as DeviceTonerPrediction;

            if (childItem == null)
            {
                return false;
            }

            return childItem.TonerColor == TonerColor &&
                   childItem.TonerLevel == TonerLevel &&
                   childItem.DateOfEmpty == DateOfEmpty &&
                   childItem.DateOfLow == DateOfLow &&
                   childItem.PagesToEmpty == PagesToEmpty;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = TonerColor.GetHashCode();
                hash = (hash * 397) ^ TonerLevel.GetHashCode();
                hash = (hash * 397) ^ DateOfEmpty.GetHashCode();
                hash = (hash * 397) ^ DateOfLow.GetHashCode();
                hash = (hash * 397) ^ PagesToEmpty;
                return hash;
            }
        }
    }
}
