namespace VELRITIX.Utility.DomainModel.Polling.Enum
{
    /// <summary>
    /// Priority of a polling job, stored as category_priority. Highest (4), High (5), Medium (6) and Low (7)
    /// are 3 plus the increase factor the polling manager computes.
    /// </summary>
    public enum PollingPriority
    {
        HighestCriticalSupplyObject = 0,
        Urgent = 1,
        Critical = 2,
        VeryHigh = 3,
        Highest = 4,
        High = 5,
        Medium = 6,
        Low = 7,
        Middle = 8,
        Lowest = 9,
        Default = 10,
        Disable = 11
    }
}
