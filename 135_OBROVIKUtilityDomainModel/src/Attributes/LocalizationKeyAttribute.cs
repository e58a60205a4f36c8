using System;

namespace OBROVIK.Utility.DomainModel.Attributes
{
    /// <summary>
    /// Names the localization resource key that holds the display text of a member
    /// (enum value, property or class).
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class LocalizationKeyAttribute : Attribute
    {
        /// <summary>
        /// Creates the attribute for the given resource key.
        /// </summary>
        public LocalizationKeyAttribute(string key)
        {
            Key = key;
        }

        /// <summary>
        /// The localization resource key.
        /// </summary>
        public string Key { get; }
    }
}
