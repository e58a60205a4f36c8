using System.Collections.Generic;

namespace SqlImport
{
    /// <summary>
    /// One parsed insert: Values[i] belongs to Columns[i].
    /// </summary>
    internal class InsertStatement
    {
        public string TableName;
        public List<string> Columns = new ();
        public List<object> Values = new ();

        /// <summary>
        /// Returns default when the column is absent. The cast throws if the stored value has
        /// another type, for example a Number token read as int.
        /// </summary>
        internal T GetValue<T>(string column)
        {
            return Columns.Contains(column)
                ? (T)Values[Columns.IndexOf(column)]
                : default;
        }

        /// <summary>
        /// Returns default when the column is absent or its value is NULL; a value of another type
        /// is converted (a Number token read as string gives its digits).
        /// </summary>
        internal T GetNullableValue<T>(string column)
        {
            if (!Columns.Contains(column))
            {
                return default;
            }

            var value = Values[Columns.IndexOf(column)];
            if (value is null)
            {
                return default;
            }

            if (value is T typed)
            {
                return typed;
            }

            var target = System.Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)System.Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal bool? GetBool(string column)
        {
            // Expects the value stored as text such as "true"; a parsed TRUE keyword is a bool and
            // fails the string cast.
            return Columns.Contains(column)
                ? bool.Parse((string)Values[Columns.IndexOf(column)])
                : default(bool?);
        }
    }
}
