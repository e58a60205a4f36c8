/*
 * Maps project keys to database versions. ToString joins the pairs as key-version separated by
 * semicolons, for example A-3;B-5.
 */
using System.Collections.Generic;
using System.Text;

namespace OBROVIK.DataAccess.DbManager
{
    /// <summary>
    /// A DTO class to hold versions.
    /// </summary>
    public class DbVersion
    {
        private Dictionary<string, int> _dbVersion;

        internal DbVersion(string projectName, int version)
        {
            _dbVersion = new Dictionary<string, int>();
            _dbVersion.Add(projectName, version);
        }

        public int this[string projectKey] => _dbVersion[projectKey];

        /// <summary>
        /// Dictionary.Add throws on a key already present, so each project can be added only once;
        /// the indexer throws for an unknown key.
        /// </summary>
        public void Add(string projectKey, int version)
        {
            _dbVersion.Add(projectKey, version);
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (string projectKey in _dbVersion.Keys)
            {
                if (sb.Length > 0)
                    sb.Append(";");

                sb.Append($"{projectKey}-{_dbVersion[projectKey]}");
            }

            return sb.ToString();
        }
    }
}
