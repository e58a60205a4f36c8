namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// The gateway's automatic upgrade setting, stored as JSON under the "AutoUpgradeSetting"
    /// property. No caller reads or sets a member of it, so none is declared here.
    /// </summary>
    public class AutoUpgradeSetting
    {
    }
}
