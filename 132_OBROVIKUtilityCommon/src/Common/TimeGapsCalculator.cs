namespace OBROVIK.Utility.Common.Common
{
    /// <summary>
    /// Adds up the time covered by several time gaps; time covered by more than one gap counts
    /// once.
    /// </summary>
    public class TimeGapsCalculator
    {
        private readonly List<TimeGap> gaps = new List<TimeGap>();

        public void AddTimeGap(TimeGap gap)
        {
            if (gap != null)
            {
                gaps.Add(gap);
            }
        }

        /// <summary>
        /// Time covered by the gaps added.
        /// </summary>
        public TimeSpan GetTimespan()
        {
            var total = TimeSpan.Zero;
            DateTime? start = null;
            DateTime? end = null;
            foreach (var gap in gaps.OrderBy(g => g.Start))
            {
                if (end.HasValue && gap.Start <= end.Value)
                {
                    if (gap.End > end.Value)
                    {
                        end = gap.End;
                    }

                    continue;
                }

                if (start.HasValue)
                {
                    total += end.Value - start.Value;
                }

                start = gap.Start;
                end = gap.End;
            }

            if (start.HasValue)
            {
                total += end.Value - start.Value;
            }

            return total;
        }
    }
}
