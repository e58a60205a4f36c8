namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// Event of a gateway audit log entry, stored by number; its name is the translation key shown
    /// in the audit log export. No caller names a member yet.
    /// </summary>
    public enum EventType
    {
    }
}
