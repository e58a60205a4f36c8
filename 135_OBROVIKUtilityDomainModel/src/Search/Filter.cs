namespace OBROVIK.Utility.DomainModel.Search
{
    /// <summary>
    /// Filter.
    /// </summary>
    public class Filter
    {
    }
}
