/*
 * Declares the three query texts that page-settings access needs, with one subclass per database
 * dialect supplying the SQL.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace AccountQueries
{
    internal abstract class PageSettingsQueryProviderBase : IQueryProviderType
    {
        internal abstract string SelectFeaturePageSettingsQuery();

        internal abstract string UpsertFeaturePageSettingsQuery();

        internal abstract string SelectUserIdByLoginQuery();
    }
}
