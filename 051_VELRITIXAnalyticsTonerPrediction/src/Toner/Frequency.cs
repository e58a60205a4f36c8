namespace VELRITIX.Analytics.TonerPrediction.Toner
{
    /// <summary>
    /// Members get implicit byte values 0, 1, 2 by position, so reordering changes them.
    /// </summary>
    public enum Frequency : byte
    {
        Weekly,
        Monthly,
        Yearly // NOTE: Do not sort - do not insert new entries in middle, always add to the end
    }
}
