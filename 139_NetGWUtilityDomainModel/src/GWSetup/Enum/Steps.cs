namespace NetGW.Utility.DomainModel.GWSetup.Enum
{
    /// <summary>
    /// Step of the gateway setup wizard. No caller names a step, so none is declared here.
    /// </summary>
    public enum Steps
    {
    }
}
