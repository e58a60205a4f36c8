namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Key/value store of the system configuration.
    /// </summary>
    public interface ISystemConfigurationDataAccess
    {
        /// <summary>
        /// Returns the stored text of the key, or null when the key is not stored.
        /// </summary>
        string GetValue(string key);

        /// <summary>
        /// Returns the stored JSON of the key as <typeparamref name="T"/>, or null when the key is
        /// not stored.
        /// </summary>
        T GetValue<T>(string key) where T : class;

        /// <summary>
        /// Stores the text under the key, replacing a stored value.
        /// </summary>
        void SetValue(string key, string value);

        /// <summary>
        /// Stores the value as JSON under the key, replacing a stored value.
        /// </summary>
        void SetValue<T>(string key, T value);
    }
}
