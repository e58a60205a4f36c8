using System;

namespace OBROVIK.Utility.DomainModel.Service.Attributes
{
    /// <summary>
    /// Names the group an operation type belongs to; the analytics task processor reads it from the
    /// operation type's enum field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class CategoryAttribute : Attribute
    {
        public CategoryAttribute(OperationCategory category)
        {
            Category = category;
        }

        /// <summary>
        /// The group of the marked operation type.
        /// </summary>
        public OperationCategory Category { get; }
    }
}
