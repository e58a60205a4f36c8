namespace OBROVIK.Utility.Common.Common
{
    /// <summary>
    /// A span of time from a start to an end.
    /// </summary>
    public class TimeGap
    {
        public TimeGap(DateTime start, DateTime end)
        {
            Start = start <= end ? start : end;
            End = start <= end ? end : start;
        }

        public DateTime Start { get; private set; }

        public DateTime End { get; private set; }
    }
}
