namespace NetGW.Utility.DomainModel.GWSetup
{
    /// <summary>
    /// The wizard's answer after a setup step. No caller reads or sets a member of it, so none is declared here.
    /// </summary>
    public class SetupResponse
    {
    }
}
