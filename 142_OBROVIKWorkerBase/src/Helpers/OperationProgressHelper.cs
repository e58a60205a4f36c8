using OBROVIK.Worker.Base.Models;

namespace OBROVIK.Worker.Base.Helpers
{
    /// <summary>
    /// Conversions between progress states and percentages.
    /// </summary>
    public static class OperationProgressHelper
    {
        /// <summary>The completed percentage (0-100) a progress state stands for.</summary>
        public static int ToPercentage(OperationProgressState state)
        {
            return Math.Clamp((int)state, 0, 100);
        }

        /// <summary>Whether the operation is complete at this state.</summary>
        public static bool IsFinal(OperationProgressState state)
        {
            return ToPercentage(state) == 100;
        }
    }
}
