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
