namespace VELRITIX.AccessDevice.DocumentBoxController.ValueObjects
{
    using System;

    /// <summary>
    /// Download File Value Object.
    /// </summary>
    public class DownloadFileValue
    {
        #region PublicProperty

        /// <summary>
        /// Box type.
        /// </summary>
        private BoxKind boxType;

        /// <summary>
        /// Box number.
        /// </summary>
        private string boxNumber;

        /// <summary>
        /// Document name.
        /// </summary>
        private string documentName;

        /// <summary>
        /// File path.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Gets or sets Box type.
        /// </summary>
        public BoxKind BoxType
        {
            get
            {
                return this.boxType;
            }

            set
            {
                this.boxType = value;
            }
        }

        /// <summary>
        /// Gets or sets Box number.
        /// </summary>
        public string BoxNumber
        {
            get
            {
                return this.boxNumber;
            }

            set
            {
                this.boxNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets Document name.
        /// </summary>
        public string DocumentName
        {
            get
            {
                return this.documentName;
            }

            set
            {
                this.documentName = value;
            }
        }

        /// <summary>
        /// Gets or sets File path.
        /// </summary>
        public string FilePath
        {
            get
            {
                return this.filePath;
            }

            set
            {
                this.filePath = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadFileValue"/> class.
        /// </summary>
        public DownloadFileValue()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadFileValue"/> class.
        /// </summary>
        /// <param name="boxType">
        /// The Box type.
        /// </param>
        /// <param name="boxNumber">
        /// The Box number.
        /// </param>
        /// <param name="documentName">
        /// The Document name.
        /// </param>
        /// <param name="filePath">
        /// The File path.
        /// </param>
        public DownloadFileValue(BoxKind boxType, string boxNumber, string documentName, string filePath)
        {
            // Box type and number go through the properties while name and path use the fields;
            // both routes store the same values.
            this.BoxType = boxType;
            this.BoxNumber = boxNumber;
            this.documentName = documentName;
            this.filePath = filePath;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Clones this document.
        /// </summary>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public object Clone()
        {
            return new DownloadFileValue(this.BoxType, this.BoxNumber, this.documentName, this.filePath);
        }

        /// <summary>
        /// Compares to another object.
        /// </summary>
        /// <param name="o">
        /// The other object.
        /// </param>
        /// <returns>
        /// True or false.
        /// </returns>
        public bool Equals(object o)
        {
            // Throws if o is null; only the exact same runtime type can be equal.
            if (o.GetType().Equals(this.GetType()))
            {
                DownloadFileValue other = (DownloadFileValue)o;

                // Equality looks only at document name and file path, so entries that differ only
                // by box type or number are equal; a null name or path on the other object throws.
                return (other.documentName.Equals(this.documentName)
                        && other.filePath.Equals(this.filePath));
            }

            return false;
        }

        #endregion
    }
}
