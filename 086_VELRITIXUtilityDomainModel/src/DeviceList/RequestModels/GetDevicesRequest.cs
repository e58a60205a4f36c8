#region Using Directives

using System.Linq;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.Search;

#endregion

namespace VELRITIX.Utility.DomainModel.DeviceList.RequestModels
{
    /// <summary>
    /// Service method modelGetDevicesRequest
    /// </summary>
    [DataContract(Name = "getDevicesRequest")]
    public class GetDevicesRequest
    {
        /// <summary>
        /// Defaults to the first page when the request leaves pageNumber out; IsValid rejects
        /// values below 1.
        /// </summary>
        private int mPageNumber = 1;

        /// <summary>
        /// Twenty devices per page unless the request says otherwise; zero or a negative value
        /// fails IsValid.
        /// </summary>
        private int mDevicesPerPage = 20;

        private ColumnsTypes mSortColumn;

        /// <summary>
        /// Kept as free text and never checked by IsValid, so any string passes here.
        /// </summary>
        private string mOrder = "ASC";

        /// <summary>
        /// Null means no filtering at all, and IsValid treats that as valid.
        /// </summary>
        private SearchExpression<SearchColumnTypes> mSearchExpression;


        /// <summary>
        /// Gets or sets the page number.
        /// </summary>
        /// <value>
        /// The page number.
        /// </value>
        [DataMember(Name = "pageNumber")]
        public int PageNumber
        {
            get { return mPageNumber; }
            set { mPageNumber = value; }
        }

        /// <summary>
        /// Gets or sets the devices per page.
        /// </summary>
        /// <value>
        /// The devices per page.
        /// </value>
        [DataMember(Name = "devicesPerPage")]
        public int DevicesPerPage
        {
            get { return mDevicesPerPage; }
            set { mDevicesPerPage = value; }
        }

        /// <summary>
        /// Gets or sets the sort column.
        /// </summary>
        /// <value>
        /// The sort column.
        /// </value>
        [DataMember(Name = "sortColumn")]
        public ColumnsTypes SortColumn
        {
            get { return mSortColumn; }
            set { mSortColumn = value; }
        }

        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        /// <value>
        /// The order.
        /// </value>
        [DataMember(Name = "order")]
        public string Order
        {
            get { return mOrder; }
            set { mOrder = value; }
        }

        /// <summary>
        /// Gets or sets the search expression.
        /// </summary>
        /// <value>
        /// The search expression.
        /// </value>
        [DataMember(Name = "searchExpression")]
        public SearchExpression<SearchColumnTypes> SearchExpression
        {
            get { return mSearchExpression; }
            set { mSearchExpression = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsValid()
        {
            // A missing expression counts as valid, so only a present one can fail the check.
            var searchExpressionIsValid = SearchExpression?.IsValid() ?? true;
            // Paging must start at page 1 with at least one device per page.
            var basicValid = PageNumber > 0 && DevicesPerPage > 0 && searchExpressionIsValid;
            // Filter values are checked only when an expression exists, because AllFiltersValid
            // walks its criteria and would fail on null.
            return SearchExpression != null ? basicValid & AllFiltersValid(SearchExpression) : basicValid;
        }

        /// <summary>
        /// Walks the expression tree depth first. Every criterion at every level must accept its
        /// own value, so a single bad value in a nested group rejects the whole request.
        /// </summary>
        private bool AllFiltersValid(SearchExpression<SearchColumnTypes> expression)
        {
            // An expression with no criteria passes this step, since All over an empty set is
            // true.
            var filtersValid = expression.Criterias.All(f => f.Property.IsValid(f.Value));
            if (expression.SubExpressions.Any())
                return filtersValid && expression.SubExpressions.All(AllFiltersValid);

            return filtersValid;
        }
    }
}
