using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Controller;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;

namespace VELRITIX.DataAccess.Data.Abstract
{
    using DocumentBox = VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox;

    /// <summary>
    /// Represents a set of methods to work with Document Box's tables
    /// </summary>
    public interface IDocumentBoxDataAccess
    {
        /// <summary>
        /// Update boxes in db
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="boxes">Boxes for update</param>
        /// <param name="domains">Collection domain in devices</param>
        void UpdateBoxes(string deviceId, IReadOnlyCollection<DocumentBox> boxes, IEnumerable<string> domains);

        /// <summary>
        /// Update max quota for device in db
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="maxQuota">Max quota</param>
        /// <param name="controller">Database controller</param>
        void UpdateDeviceInfo(string deviceId, int maxQuota, IDbController controller = null);

        /// <summary>
        /// Get device boxes
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="boxType">type of boxes (save, store, private, group)</param>
        /// <returns>Instances boxes</returns>
        IReadOnlyCollection<DocumentBoxBase> GetBoxes(string deviceId, BoxType boxType);

        /// <summary>
        /// Get device domains
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <returns>Instances domains</returns>
        IReadOnlyCollection<string> GetDomains(string deviceId);

        /// <summary>
        /// Get device max quota
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <returns>Target max quota</returns>
        int GetMaxQuota(string deviceId);

        /// <summary>
        /// Get device box
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="number">Box number</param>
        /// <param name="type">Box type</param>
        /// <returns>Needed box</returns>
        DocumentBox GetBox(string deviceId, int number, BoxType type);

        /// <summary>
        /// Get device's boxes details
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <returns>a collection of boxes (with the name and consumed count)</returns>
        IReadOnlyCollection<DocumentBox> GetBoxesDetails(string deviceId);

        /// <summary>
        /// Get device's boxes details
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="documentBoxes">Target box numbers</param>
        /// <returns>a collection of boxes (with the name and consumed count)</returns>
        IReadOnlyCollection<DocumentBox> GetBoxesDetails(string deviceId, IEnumerable<LockedDocumentBox> documentBoxes);

        /// <summary>
        /// Update box in db
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="box">box for update</param>
        void UpdateBox(string deviceId, DocumentBox box);

        /// <summary>
        /// Update boxes in db
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="boxes">boxes for update</param>
        void UpdateBoxes(string deviceId, IReadOnlyCollection<DocumentBox> boxes);

        /// <summary>
        /// Replaces documents in box with new documents from parameter
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="boxNumber">Target box to add documents</param>
        /// <param name="boxType">Type of box</param>
        /// <param name="documents">Documents to add</param>
        void ReplaceDocuments(string deviceId, int boxNumber, BoxType boxType, IReadOnlyCollection<DocumentBoxDocument> documents);

        /// <summary>
        /// Gets documents in target box
        /// </summary>
        /// <param name="deviceId">Device identifier</param>
        /// <param name="boxNumber">Target box to get documents from</param>
        /// <param name="boxType">Type of box</param>
        /// <returns>List of documents</returns>
        IReadOnlyCollection<DocumentBoxDocument> GetDocuments(string deviceId, int boxNumber, BoxType boxType);

        /// <summary>
        /// Deletes items from DB.
        /// </summary>
        /// <param name="uniqueFileId">Ids of items to delete</param>
        /// <returns>Returns true of files has been deleted</returns>
        bool DeleteItemsInFileStorage(IEnumerable<string> uniqueFileId);

        /// <summary>
        /// Update document name
        /// </summary>
        /// <param name="deviceId">Device id</param>
        /// <param name="documentId">Document id</param>
        /// <param name="documentName">Document name</param>
        void UpdateDocument(string deviceId, int documentId, string documentName);
    }
}
