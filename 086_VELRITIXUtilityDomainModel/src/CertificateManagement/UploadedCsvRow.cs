namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    ///  Uploaded CSV row
    /// </summary>
    public class UploadedCsvRow
    {
        /// <summary>
        /// Column positions in a parsed CSV row: serial number first, then certificate path, then
        /// password. Reordering these changes which field each column fills.
        /// </summary>
        private const int SerialNumberIndex = 0;
        private const int PathIndex = 1;
        private const int PasswordtIndex = 2;

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadedCsvRow"/> class.
        /// </summary>
        /// <param name="parsedRow">Parsed row</param>
        public UploadedCsvRow(string[] parsedRow)
        {
            // The serial number column is read without a length check, so an empty array throws
            // here; a row with only one column leaves path and password null.
            this.SerialNumber = parsedRow.GetValue(SerialNumberIndex) as string;
            if (parsedRow.Length > PathIndex)
            {
                this.CertificatePath = parsedRow.GetValue(PathIndex) as string;
            }

            // A row with two columns yields a null password rather than an empty string.
            if (parsedRow.Length > PasswordtIndex)
            {
                this.Password = parsedRow.GetValue(PasswordtIndex) as string;
            }
        }

        /// <summary>
        /// Gets a value indicating whether serial number
        /// </summary>
        public string SerialNumber { get; private set; }

        /// <summary>
        /// Gets a value indicating whether certificate path
        /// </summary>
        public string CertificatePath { get; private set; }

        /// <summary>
        /// Gets a value indicating whether certificate password
        /// </summary>
        public string Password { get; private set; }
    }
}
