namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Property IDs the operators take as their own, named by feature.
    /// </summary>
    public static class FeatureID
    {
        /// <summary>Total page count (DeviceValue.PageCount).</summary>
        public const int PAGE_COUNT = 5036;
    }
}
