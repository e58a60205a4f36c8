namespace OBROVIK.Utility.DomainModel.Search
{
    /// <summary>
    /// How the parts of a <see cref="SearchExpression{T}"/> are joined.
    /// </summary>
    public enum ExpressionType
    {
        And,
        Or,
    }
}
