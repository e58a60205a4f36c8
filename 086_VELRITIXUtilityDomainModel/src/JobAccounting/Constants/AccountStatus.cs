/*
 * Names the three account states and their integer codes, and converts a code to its name.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Constants
{
    public class AccountStatus
    {
        public const string ACC_CONSTANT_NORMAL = "Normal";
        public const string ACC_CONSTANT_WARNING = "Warning";
        public const string ACC_CONSTANT_EXCEEDED = "Exceeded";

        public const int ACC_LIMIT_CONSTANT_UNLIMIT = 0x0;
        public const int ACC_LIMIT_CONSTANT_NORMAL = 0x1;
        public const int ACC_LIMIT_CONSTANT_WARNING = 0x2;
        public const int ACC_LIMIT_CONSTANT_EXCEEDED = 0x4;

        /// <summary>
        /// Compares by size, not by bit: 4 or more gives Exceeded, 2 or 3 gives Warning, and 0, 1
        /// or any negative value gives Normal. So 6 yields Exceeded, and the unlimited code 0 reads
        /// as Normal.
        /// </summary>
        public static string GetAccountStatusByInt(int status)
        {
            if (status >= ACC_LIMIT_CONSTANT_EXCEEDED)
            {
                return ACC_CONSTANT_EXCEEDED;
            }
            if (status >= ACC_LIMIT_CONSTANT_WARNING)
            {
                return ACC_CONSTANT_WARNING;
            }
            return ACC_CONSTANT_NORMAL;
        }
    }
}
