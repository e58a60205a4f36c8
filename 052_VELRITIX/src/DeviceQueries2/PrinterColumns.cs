/*
 * Holds the column names of a printer record as string constants, so that callers can refer to a
 * column without repeating its literal. The columns cover the device identity, counter totals,
 * error count, task progress and, for each of black, cyan, magenta and yellow, two toner slots
 * that each have a container name, a level and an exch_perd value.
 */
namespace DeviceQueries2
{
    internal static class PrinterColumns
    {
        /// <summary>
        /// Each value is the lower snake_case form of its constant's name, so a reader can map a
        /// constant to its column by the name alone.
        /// </summary>
        public const string DeviceId = "device_id";
        public const string ModelName = "model_name";
        public const string SerialNumber = "serial_number";
        public const string TotalBlackWhite = "total_black_white";
        public const string TotalFullColor = "total_full_color";
        /// <summary>
        /// Named TotalTotal to follow the Total prefix of the counter group; its value is
        /// "total_total".
        /// </summary>
        public const string TotalTotal = "total_total";
        public const string TotalCumulativeErrors = "total_cumulative_errors";
        public const string AverageTaskProgress = "average_task_progress";
        /// <summary>
        /// From here on the toner columns come in groups of three (container name, level,
        /// exch_perd) per slot.
        /// </summary>
        public const string TonerContainerNameBlack = "toner_container_name_black";
        public const string TonerLevelBlack = "toner_level_black";
        public const string TonerExchPerdBlack = "toner_exch_perd_black";
        /// <summary>
        /// The second slot of each colour uses the same three names as the first slot with a
        /// trailing "2".
        /// </summary>
        public const string TonerContainerNameBlack2 = "toner_container_name_black2";
        public const string TonerLevelBlack2 = "toner_level_black2";
        public const string TonerExchPerdBlack2 = "toner_exch_perd_black2";
        public const string TonerContainerNameCyan = "toner_container_name_cyan";
        public const string TonerLevelCyan = "toner_level_cyan";
        public const string TonerExchPerdCyan = "toner_exch_perd_cyan";
        public const string TonerContainerNameCyan2 = "toner_container_name_cyan2";
        public const string TonerLevelCyan2 = "toner_level_cyan2";
        public const string TonerExchPerdCyan2 = "toner_exch_perd_cyan2";
        public const string TonerContainerNameMagenta = "toner_container_name_magenta";
        public const string TonerLevelMagenta = "toner_level_magenta";
        public const string TonerExchPerdMagenta = "toner_exch_perd_magenta";
        public const string TonerContainerNameMagenta2 = "toner_container_name_magenta2";
        public const string TonerLevelMagenta2 = "toner_level_magenta2";
        public const string TonerExchPerdMagenta2 = "toner_exch_perd_magenta2";
        public const string TonerContainerNameYellow = "toner_container_name_yellow";
        public const string TonerLevelYellow = "toner_level_yellow";
        public const string TonerExchPerdYellow = "toner_exch_perd_yellow";
        public const string TonerContainerNameYellow2 = "toner_container_name_yellow2";
        public const string TonerLevelYellow2 = "toner_level_yellow2";
        public const string TonerExchPerdYellow2 = "toner_exch_perd_yellow2";
    }
}
