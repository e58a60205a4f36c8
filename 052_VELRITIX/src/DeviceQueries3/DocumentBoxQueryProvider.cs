/*
 * Lists the statements a database dialect must supply for document boxes, device domains, device
 * box info and box documents, each as an abstract member that returns SQL text. Most take no input
 * and bind values through parameters at run time.
 */
using VELRITIX.Utility.DomainModel.DocumentBox;
using OBROVIK.DataAccess.DbController.Abstract;

namespace DeviceQueries3
{
    /// <summary>
    /// SQL of the document box tables ("DocumentBoxes", "DeviceDomains", the device box info and
    /// "DocumentBoxDocuments"); each dialect returns its own text.
    /// </summary>
    internal abstract class DocumentBoxQueryProvider : IQueryProviderType
    {
        public abstract string DeleteDocumentBoxesSql();

        public abstract string DeleteDeviceDomainsSql();

        public abstract string InsertDeviceDomainSql();

        public abstract string InsertDocumentBoxSql();

        public abstract string InsertDeviceBoxInfoSql();

        public abstract string SelectDocumentBoxesByTypeSql();

        public abstract string SelectDeviceDomainsSql();

        public abstract string DeleteDeviceBoxInfoSql();

        public abstract string UpdateDocumentBoxSql();

        public abstract string SelectBoxMaxQuotaSql();

        public abstract string SelectDocumentBoxSql();

        public abstract string SelectDocumentBoxesForDeviceSql();

        public abstract string DeleteBoxDocumentsSql();

        public abstract string InsertBoxDocumentSql();

        public abstract string SelectBoxDocumentsSql();

        public abstract string UpdateBoxDocumentNameSql();

        public abstract string DeleteFileStorageSql();

        /// <summary>
        /// Unlike the members above, this one and GetLockedBoxSql receive arrays of documents or
        /// locked boxes, so the text they return can depend on that input.
        /// </summary>
        public abstract string GetUpdateLockCountSql(DocumentBox[] lockedDocuments);

        public abstract string GetLockedBoxSql(LockedDocumentBox[] lockedDocumentBoxs);

    }
}
