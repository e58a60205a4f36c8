using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DocumentBoxController.ValueObjects
{
    /// <summary>
    /// Holds download entries in insertion order and, unlike DocumentListValue, accepts duplicates.
    /// </summary>
    public class DownloadFileListValue
    {
        #region Fields
        /// <summary>
        /// Download file list.
        /// </summary>
        private List<DownloadFileValue> downloads;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets download file list.
        /// </summary>
        public List<DownloadFileValue> Downloads
        {
            get
            {
                return this.downloads;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public DownloadFileListValue()
        {
            this.downloads = new List<DownloadFileValue>();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="downloads">
        /// The download files.
        /// </param>
        public DownloadFileListValue(List<DownloadFileValue> downloads)
        {
            // Keeps the caller's list itself, so both sides see later additions; passing null
            // makes AddDownload throw.
            this.downloads = downloads;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Add downloadfile to list.
        /// </summary>
        /// <param name="download">
        /// The downloadfile.
        /// </param>
        public void AddDownload(DownloadFileValue download)
        {
            // No duplicate check is made, so the same file may appear more than once.
            this.downloads.Add(download);
        }
        #endregion
    }
}
