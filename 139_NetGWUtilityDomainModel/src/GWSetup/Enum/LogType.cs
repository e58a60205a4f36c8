namespace NetGW.Utility.DomainModel.GWSetup.Enum
{
    /// <summary>
    /// Which logs the gateway posts to the cloud.
    /// </summary>
    public enum LogType
    {
        AgentLogs
    }
}
