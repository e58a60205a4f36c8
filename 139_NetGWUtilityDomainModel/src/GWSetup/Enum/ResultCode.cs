namespace NetGW.Utility.DomainModel.GWSetup.Enum
{
    /// <summary>
    /// Outcome of a gateway setup step.
    /// </summary>
    public enum ResultCode
    {
        Success,
        Failure
    }
}
