/*
 * Stores and reads a device's document boxes, its domains, its box quota, the documents in each
 * box and file-storage entries. Each public method opens its own controller from Settings and
 * ConnectionString and disposes it, except UpdateDeviceInfo, which can use one passed in.
 * Multi-row writes run in one transaction with Commit as the last step, so a statement that throws
 * leaves Commit unreached. Parameters come from DocumentBoxParameters, SQL text comes from the
 * provider chosen in the constructor, and rows are mapped by DocumentBoxMapper or
 * DocumentBoxDocumentMapper.
 */
using System.Data;
using DeviceQueries2;
using DeviceQueries3;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Helpers;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using QueryProvider = DeviceQueries3.DocumentBoxQueryProvider;

namespace VELRITIX.DataAccess.Data.DocumentBox;

using DocumentBox = VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox;

public class DocumentBoxDataAccess : BaseDataAccess, IDocumentBoxDataAccess
{
    /// <summary>
    /// Source of every SQL text used here; it is set once in the constructor and never replaced.
    /// </summary>
    private readonly QueryProvider _queryProvider;

    public DocumentBoxDataAccess()
    {
        // The factory picks one of the two dialect providers from Settings, so the same methods
        // run against either database.
        _queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider2, FirebirdQueryProvider2>(Settings);
    }

    /// <summary>
    /// Replaces the device's whole box and domain set: both are deleted first and then reinserted
    /// from the arguments. An item absent from boxes or domains disappears, and empty collections
    /// leave the device with none.
    /// </summary>
    public void UpdateBoxes(string deviceId, IReadOnlyCollection<DocumentBox> boxes, IEnumerable<string> domains)
    {
        using (var dbController = CreateDbController())
        {
            dbController.BeginTransaction();

            var parameters = DocumentBoxParameters.BuildDeviceIdParameters(dbController, deviceId).ToArray();
            dbController.ExecuteNonQuery(_queryProvider.DeleteDocumentBoxesSql(), parameters);

            // A fresh parameter array is built for each statement instead of reusing the previous
            // one; ADO.NET providers such as SqlClient do not let one parameter object belong to
            // two commands.
            parameters = DocumentBoxParameters.BuildDeviceIdParameters(dbController, deviceId).ToArray();
            dbController.ExecuteNonQuery(_queryProvider.DeleteDeviceDomainsSql(), parameters);

            foreach (var domain in domains)
            {
                parameters = DocumentBoxParameters.BuildNamedDeviceParameters(dbController, deviceId, domain).ToArray();
                dbController.ExecuteNonQuery(_queryProvider.InsertDeviceDomainSql(), parameters);
            }

            foreach (var box in boxes)
            {
                parameters = DocumentBoxParameters.BuildDocumentBoxParameters(dbController, deviceId, box).ToArray();
                dbController.ExecuteNonQuery(_queryProvider.InsertDocumentBoxSql(), parameters);
            }

            dbController.Commit();
        }
    }

    /// <summary>
    /// When dbController is null, a controller is created and disposed here; a caller-supplied
    /// controller is used as is and left for the caller to dispose.
    /// </summary>
    public void UpdateDeviceInfo(string deviceId, int maxQuota, IDbController dbController = null)
    {
        if (dbController == null)
        {
            using (dbController = CreateDbController())
            {
                UpdateDeviceInfo(dbController, deviceId, maxQuota);
            }
        }
        else
        {
            UpdateDeviceInfo(dbController, deviceId, maxQuota);
        }
    }

    /// <summary>
    /// Replaces the quota row by deleting and reinserting it in one transaction, so the device ends
    /// with the single row GetMaxQuota expects.
    /// </summary>
    private void UpdateDeviceInfo(IDbController dbController, string deviceId, int maxQuota)
    {
        dbController.BeginTransaction();

        var parameters = DocumentBoxParameters.BuildDeviceIdParameters(dbController, deviceId).ToArray();
        dbController.ExecuteNonQuery(_queryProvider.DeleteDeviceBoxInfoSql(), parameters);

        parameters = DocumentBoxParameters.BuildBoxQuotaParameters(dbController, deviceId, maxQuota).ToArray();
        dbController.ExecuteNonQuery(_queryProvider.InsertDeviceBoxInfoSql(), parameters);

        dbController.Commit();
    }

    public IReadOnlyCollection<DocumentBoxBase> GetBoxes(string deviceId, BoxType boxType)
    {
        using (var dbController = CreateDbController())
        {
            var parameters = DocumentBoxParameters.BuildDeviceTypeParameters(dbController, deviceId, boxType).ToArray();
            return dbController.SelectMultiple(_queryProvider.SelectDocumentBoxesByTypeSql(), parameters,
                DocumentBoxMapper.ReadDocumentBoxBase);
        }
    }

    public IReadOnlyCollection<string> GetDomains(string deviceId)
    {
        using (var dbController = CreateDbController())
        {
            var parameters = DocumentBoxParameters.BuildDeviceIdParameters(dbController, deviceId).ToArray();
            return dbController.SelectMultiple(_queryProvider.SelectDeviceDomainsSql(), parameters, 
                DocumentBoxMapper.ReadDomain);
        }
    }

    public int GetMaxQuota(string deviceId)
    {
        using (var dbController = CreateDbController())
        {
            var parameters = DocumentBoxParameters.BuildDeviceIdParameters(dbController, deviceId).ToArray();

            var boxMaxCount = dbController.SelectMultiple(_queryProvider.SelectBoxMaxQuotaSql(), parameters,
                DocumentBoxMapper.ReadBoxMaxQuota);

            // Zero rows (quota never set) and more than one row both throw; exactly one row yields
            // its value, so a single row holding 20 returns 20.
            if (boxMaxCount.Count != 1)
            {
                throw new InvalidOperationException($"Box max qouta is not specified for {deviceId} device.");
            }

            return boxMaxCount[0];
        }
    }

    public DocumentBox GetBox(string deviceId, int number, BoxType type)
    {
        using (var dbController = CreateDbController())
        {
            var parameters = DocumentBoxParameters.BuildBoxNumberTypeParameters(dbController, deviceId, number, type).ToArray();
            var boxes = dbController.SelectMultiple(_queryProvider.SelectDocumentBoxSql(), parameters, DocumentBoxMapper.ReadDocumentBox);

            // Exactly one box must match the device, number and type; no match or several matches
            // throws.
            if (boxes.Count != 1)
            {
                throw new InvalidOperationException($"Box number {number} with type {type} for {deviceId} device");
            }

            return boxes[0];
        }
    }

    public IReadOnlyCollection<DocumentBox> GetBoxesDetails(string deviceId)
    {
        using (var dbController = CreateDbController())
        {
            var parameters = DocumentBoxParameters.BuildDeviceIdParameters(dbController, deviceId).ToArray();
            // Select hands the whole reader to ReadDocumentBoxes, which builds the collection
            // itself, whereas SelectMultiple collects one mapper result per row.
            return dbController.Select(_queryProvider.SelectDocumentBoxesForDeviceSql(), parameters, DocumentBoxMapper.ReadDocumentBoxes);
        }
    }

    public IReadOnlyCollection<DocumentBox> GetBoxesDetails(string deviceId, IEnumerable<LockedDocumentBox> documentBoxes)
    {
        using (var dbController = CreateDbController())
        {
            // The sequence is materialised once so the parameter builder and the SQL generator see
            // the same boxes in the same order; the generated text varies with the box count.
            var boxesArray = documentBoxes.ToArray();
            var parameters = DocumentBoxParameters.BuildLockedBoxesParameters(dbController, deviceId, boxesArray).ToArray();

            return dbController.Select(_queryProvider.GetLockedBoxSql(boxesArray), parameters, DocumentBoxMapper.ReadDocumentBoxes);
        }
    }

    public void UpdateBox(string deviceId, DocumentBox box)
    {
        using (var dbController = CreateDbController())
        {
            var parameters = DocumentBoxParameters.BuildDocumentBoxParameters(dbController, deviceId, box).ToArray();
            dbController.ExecuteNonQuery(_queryProvider.UpdateDocumentBoxSql(), parameters);
        }
    }

    /// <summary>
    /// First locks all boxes in one generated statement, then rewrites each box,
    /// all in one transaction.
    /// </summary>
    public void UpdateBoxes(string deviceId, IReadOnlyCollection<DocumentBox> boxes)
    {
        using (var dbController = CreateDbController())
        {
            dbController.BeginTransaction();

            // The lock statement text and these parameters are both built from the box list, so
            // they must describe the same boxes.
            var parameters = DocumentBoxParameters.BuildBoxListParameters(
                dbController, deviceId, boxes.ToList()).ToArray();
            // Every row is read: Firebird locks a box only as its row is fetched.
            dbController.SelectMultiple(
                _queryProvider.GetUpdateLockCountSql(boxes.ToArray()), parameters, reader => 0);
            
            // The rewrites start only after the lock query has been read through in this same
            // transaction, so they run while that query's locks are held.
            foreach (var box in boxes)
            {
                parameters = DocumentBoxParameters.BuildDocumentBoxParameters(dbController, deviceId, box).ToArray();
                dbController.ExecuteNonQuery(_queryProvider.UpdateDocumentBoxSql(), parameters);
            }

            dbController.Commit();
        }
    }

    /// <summary>
    /// Deletes every document of the box, then inserts the given ones; null or an empty collection
    /// leaves the box with no documents.
    /// </summary>
    public void ReplaceDocuments(string deviceId, int boxNumber, BoxType boxType, IReadOnlyCollection<DocumentBoxDocument> documents)
    {
        using (var dbController = CreateDbController())
        {
            dbController.BeginTransaction();
            var parameters = DocumentBoxParameters.BuildBoxKeyParameters(dbController, deviceId, boxNumber, boxType).ToArray();
            dbController.ExecuteNonQuery(_queryProvider.DeleteBoxDocumentsSql(), parameters);

            if (documents != null)
            {
                foreach (var document in documents)
                {
                    parameters = DocumentBoxParameters.BuildDocumentDetailParameters(dbController, deviceId, boxNumber, boxType, document).ToArray();
                    dbController.ExecuteNonQuery(_queryProvider.InsertBoxDocumentSql(), parameters);
                }
            }

            dbController.Commit();
        }
    }

    public IReadOnlyCollection<DocumentBoxDocument> GetDocuments(string deviceId, int boxNumber, BoxType boxType)
    {
        using (var dbController = CreateDbController())
        {
            var parameters = DocumentBoxParameters.BuildBoxKeyParameters(dbController, deviceId, boxNumber, boxType).ToArray();
            return dbController.Select(_queryProvider.SelectBoxDocumentsSql(), parameters, DocumentBoxDocumentMapper.ReadDocumentBoxDocuments);
        }
    }

    /// <summary>
    /// Renames a single document in one statement, without a transaction.
    /// </summary>
    public void UpdateDocument(string deviceId, int documentId, string documentName)
    {
        using (var dbController = CreateDbController())
        {
            var parameters = DocumentBoxParameters.BuildDocumentKeyParameters(dbController, deviceId, documentId, documentName).ToArray();
            dbController.ExecuteNonQuery(_queryProvider.UpdateBoxDocumentNameSql(), parameters);
        }
    }

    /// <summary>
    /// Returns true when at least one row was deleted and false when none matched.
    /// </summary>
    public bool DeleteItemsInFileStorage(IEnumerable<string> uniqueFileIds)
    {
        var resultRows = 0;
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var dal = new DataAccessUnlimitedHelper(dbController);
            // The ids are wrapped lazily and consumed by the helper, which builds the delete text
            // from the provider query and the "@unique_file_ids" placeholder.
            var forDeleteItems = uniqueFileIds.Select(d => new ItemWrapper<string>(d));
            var deleteItemsCommandText = dal.GetSelectUnlimitedQuery(forDeleteItems,
                _queryProvider.DeleteFileStorageSql(), new[] { "@unique_file_ids" });

            // No separate parameters are passed; the id list travels in the text the helper
            // returned.
            resultRows = dbController.ExecuteNonQuery(deleteItemsCommandText);
        }

        return resultRows > 0;
    }

    /// <summary>
    /// Used by every method except DeleteItemsInFileStorage, which makes the same factory call
    /// itself.
    /// </summary>
    private IDbController CreateDbController()
    {
        return DatabaseFactory.CreateController(Settings, ConnectionString);
    }
}
