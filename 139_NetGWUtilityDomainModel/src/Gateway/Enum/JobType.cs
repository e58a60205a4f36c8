namespace NetGW.Utility.DomainModel.Gateway.Enum
{
    /// <summary>
    /// Kind of a job the gateway keeps in its job table (stored as an integer).
    /// </summary>
    public enum JobType
    {
        HealthCheck
    }
}
