using System;
using System.Linq;

namespace OBROVIK.Worker.Base.Models
{
    /// <summary>
    /// Turns a computed percentage into the progress step a worker reports.
    /// </summary>
    public static class OperationProgressStateConverter
    {
        private static readonly int[] Steps = Enum.GetValues(typeof(OperationProgressState)).Cast<int>().Distinct().OrderBy(v => v).ToArray();

        /// <summary>
        /// The highest defined step not above the percentage (below the first step: the first).
        /// </summary>
        public static OperationProgressState DoubleToOperationProgressState(double percent)
        {
            int step = Steps[0];
            foreach (int value in Steps)
            {
                if (value <= percent)
                {
                    step = value;
                }
            }
            return (OperationProgressState)step;
        }
    }
}
