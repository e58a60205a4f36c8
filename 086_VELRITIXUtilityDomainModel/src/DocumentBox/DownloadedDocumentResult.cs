using System.IO;

namespace VELRITIX.Utility.DomainModel.DocumentBox
{
    /// <summary>
    /// Downloaded Document Result
    /// </summary>
    public class DownloadedDocumentResult
    {
		/// <summary> 
		/// File Stream
		/// </summary>    
		public Stream? FileStream { get; set; }
        /// <summary> 
        /// File Name
        /// </summary>
        public string? FileName { get; set; }

        /// <summary> 
        /// Operation status returned by device
        /// </summary>
		public int? OperationStatusInfo { get; set; }
	}
}
