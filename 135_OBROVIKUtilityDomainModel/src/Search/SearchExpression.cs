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

        [DataMember(Name = "searchType")]
        public SearchType SearchType { get; set; }

        [DataMember(Name = "criterias")]
        public List<Filter<T>> Criterias { get; set; } = new List<Filter<T>>();

        [DataMember(Name = "subExpressions")]
        public List<SearchExpression<T>> SubExpressions { get; set; } = new List<SearchExpression<T>>();

        /// <summary>
        /// Checks the shape of the expression: a defined join, lists present, each criterion naming
        /// a defined column and condition, and every sub expression valid the same way. Whether a
        /// criterion's value suits its column is checked by the callers.
        /// </summary>
        public bool IsValid()
        {
            if (!System.Enum.IsDefined(typeof(ExpressionType), ExpressionType) || Criterias == null || SubExpressions == null)
            {
                return false;
            }

            foreach (var criterion in Criterias)
            {
                if (criterion == null || !System.Enum.IsDefined(typeof(Condition), criterion.Condition))
                {
                    return false;
                }

                if (typeof(T).IsEnum && !System.Enum.IsDefined(typeof(T), criterion.Property))
                {
                    return false;
                }
            }

            foreach (var subExpression in SubExpressions)
            {
                if (subExpression == null || !subExpression.IsValid())
                {
                    return false;
                }
            }

            return true;
        }
    }
}
