namespace OBROVIK.Utility.DomainModel.Search
{
    /// <summary>
    /// Where the criteria of a <see cref="SearchExpression{T}"/> come from: the column search
    /// boxes of a list, or the advanced search form.
    /// </summary>
    public enum SearchType
    {
        SearchColumns,
        AdvancedSearch,
    }
}
