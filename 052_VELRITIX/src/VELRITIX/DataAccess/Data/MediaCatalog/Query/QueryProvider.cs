using OBROVIK.DataAccess.DbController.Abstract;
using System.Linq;

namespace VELRITIX.DataAccess.Data.MediaCatalog.Query
{
    /// <summary>
    /// Each member supplies the SQL text for one media catalog operation, so a derived provider can
    /// carry the dialect of one database while callers stay the same. The two ById queries are
    /// expected to hold the list placeholders that the id-list helpers expand.
    /// </summary>
    public abstract class QueryProvider : IQueryProviderType
    {
        /// <summary>
        /// Gets the query to retrieve a media group.
        /// </summary>
        public abstract string GetMediaGroup { get; }

        /// <summary>
        /// Gets the query to retrieve a size profile.
        /// </summary>
        public abstract string GetSizeProfile { get; }

        /// <summary>
        /// Gets the query to insert a media group.
        /// </summary>
        public abstract string InsertMediaGroup { get; }

        /// <summary>
        /// Gets the query to insert a size profile.
        /// </summary>
        public abstract string InsertSizeProfile { get; }

        /// <summary>
        /// Gets delete data from MediaGroups Query.
        /// </summary>
        public abstract string DeleteMediaGroup { get; }

        /// <summary>
        /// Gets delete data from SizeProfiles Query.
        /// </summary>
        public abstract string DeleteSizeProfile { get; }

        /// <summary>
        /// Select SizeProfiles row matches with the given ids.
        /// </summary>
        public abstract string GetSizeProfileByIds { get; }

        /// <summary>
        /// Select MediaGroups row matches with the given ids.
        /// </summary>
        public abstract string GetMediaGroupByIds { get; }
    }
}
