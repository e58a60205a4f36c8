namespace NetGW.Utility.DomainModel.GWSetup
{
    /// <summary>
    /// Input of a gateway setup wizard step. No caller reads or sets a member of it, so none is declared here.
    /// </summary>
    public class StepModel
    {
    }
}
