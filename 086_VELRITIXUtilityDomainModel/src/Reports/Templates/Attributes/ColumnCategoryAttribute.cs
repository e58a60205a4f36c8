using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using System;

namespace VELRITIX.Utility.DomainModel.Reports.Templates.Attributes
{
    /// <summary>
    /// Custom attribute to specify the category of a report column.
    /// </summary>
    /// <remarks>
    /// Initializes a new instance of the <see cref="ColumnCategoryAttribute"/> class.
    /// </remarks>
    /// <param name="category">The category of the column.</param>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class ColumnCategoryAttribute : Attribute
    {
        /// <summary>
        /// Allowed only on enum or class fields, at most once per field, and not inherited.
        /// </summary>
        private readonly Category _category;

        public ColumnCategoryAttribute(Category category)
        {
            this._category = category;
        }

        /// <summary>
        /// Gets the category of the column.
        /// </summary>
        public Category Category => _category;
    }
}
