using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Search
{
    /// <summary>
    /// A search expression: criteria and sub expressions joined by <see cref="ExpressionType"/>
    /// (all must match for And, one for Or).
    /// </summary>
    [DataContract(Name = "searchExpression")]
    public class SearchExpression<T>
    {
        [DataMember(Name = "expressionType")]
        public ExpressionType ExpressionType { get; set; }

        [DataMember(Name = "criterias")]
        public List<Filter<T>> Criterias { get; set; } = new List<Filter<T>>();

        [DataMember(Name = "subExpressions")]
        public List<SearchExpression<T>> SubExpressions { get; set; } = new List<SearchExpression<T>>();
    }
}
