namespace OBROVIK.Utility.Communication.Extensions
{
    /// <summary>
    /// Ids that services answer as optional numbers.
    /// </summary>
    public static class NullableExtensions
    {
        /// <summary>The value, or 0 when there is none.</summary>
        public static int ZeroWhenNull(this int? value)
        {
            return value ?? 0;
        }
    }
}
