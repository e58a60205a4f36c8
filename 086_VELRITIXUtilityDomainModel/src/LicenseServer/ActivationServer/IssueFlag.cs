namespace VELRITIX.Utility.DomainModel.LicenseServer.ActivationServer
{
    /// <summary>
    /// Why the licence server refused a request; read only when the request failed. Each name maps
    /// to the task status of the same name with the "License_" prefix (IssueFlagConverter). The
    /// only flag the statuses name is InvalidPid; no stored data fixes its number.
    /// </summary>
    public enum IssueFlag
    {
        InvalidPid = 1
    }
}
