namespace OBROVIK.Utility.DomainModel.Search
{
    /// <summary>
    /// SearchExpression.
    /// </summary>
    public class SearchExpression
    {
    }
}
