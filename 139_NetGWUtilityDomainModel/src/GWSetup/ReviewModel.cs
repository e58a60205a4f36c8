namespace NetGW.Utility.DomainModel.GWSetup
{
    /// <summary>
    /// The setup choices reviewed before the gateway agent is configured. No caller reads or sets a member of it, so none is declared here.
    /// </summary>
    public class ReviewModel
    {
    }
}
