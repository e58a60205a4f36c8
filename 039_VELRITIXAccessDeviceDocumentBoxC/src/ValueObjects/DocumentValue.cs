namespace VELRITIX.AccessDevice.DocumentBoxController.ValueObjects
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
    using DocumentBoxInformation = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;

    using System;
    
    /// <summary>
    /// The document detail.
    /// </summary>
    public class DocumentValue
    {
        #region Fields

        /// <summary>
        /// The document name.
        /// </summary>
        private string documentName;
        
        /// <summary>
        /// The document created.
        /// </summary>
        private string documentCreated;

        /// <summary>
        /// The document page.
        /// </summary>
        private int documentPage;

        /// <summary>
        /// The document page size.
        /// </summary>
        private string documentPageSize;

        /// <summary>
        /// The document color.
        /// </summary>
        private Color_Type documentColor;

        /// <summary>
        /// The document resolution.
        /// </summary>
        private Resolution documentResolution;

        /// <summary>
        /// The document size.
        /// </summary>
        private uint documentSize;

        /// <summary>
        /// The print only.
        /// </summary>
        private string printOnly;

        /// <summary>
        /// The orginal data type.
        /// </summary>
        private string orginalDataType;

        /// <summary>
        /// The receive type.
        /// </summary>
        private ReceiveType receiveType;

        /// <summary>
        /// The destination.
        /// </summary>
        private string destination;

        /// <summary>
        /// The thumbnail.
        /// </summary>
        private string thumbnail;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentValue"/> class.
        /// </summary>
        public DocumentValue()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentValue"/> class.
        /// </summary>
        /// <param name="documentName">
        /// The document name.
        /// </param>
        /// <param name="documentCreated">
        /// The document created.
        /// </param>
        /// <param name="documentPage">
        /// The document page.
        /// </param>
        /// <param name="documentPageSize">
        /// The document page size.
        /// </param>
        /// <param name="documentColor">
        /// The document color.
        /// </param>
        /// <param name="documentResolution">
        /// The document resolution.
        /// </param>
        /// <param name="documentSize">
        /// The document size.
        /// </param>
        public DocumentValue(string documentName, string documentCreated, int documentPage, string documentPageSize, Color_Type documentColor, Resolution documentResolution, uint documentSize)
        {
            // Only these seven fields are set; print-only, original data type, receive type,
            // destination and thumbnail stay at their defaults.
            this.documentName = documentName;
            this.documentCreated = documentCreated;
            this.documentPage = documentPage;
            this.documentPageSize = documentPageSize;
            this.documentColor = documentColor;
            this.documentResolution = documentResolution;
            this.documentSize = documentSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentValue"/> class.
        /// </summary>
        /// <param name="document">
        /// The document.
        /// </param>
        public DocumentValue(DOCUMENT_INFO_LISTUserDocInfo document)
        {
            this.documentName = document.DocumentName;
            this.documentCreated = document.SaveDate;
            this.documentPage = document.PageCount;
            this.documentPageSize = document.DocumentSize;
            this.documentColor = document.Color;
            this.documentResolution = document.Resolution;
            this.documentSize = document.DataSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentValue"/> class.
        /// </summary>
        /// <param name="document">
        /// The document.
        /// </param>
        public DocumentValue(DOCUMENT_INFO_LISTFaxDocInfo document)
        {
            // Fax documents carry no page size or color, so those fields keep their defaults.
            this.documentName = document.DocumentName;
            this.documentCreated = document.SaveDate;
            this.documentPage = document.PageCount;
            this.documentResolution = document.Resolution;
            this.documentSize = document.DataSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentValue"/> class.
        /// </summary>
        /// <param name="document">
        /// The document.
        /// </param>
        public DocumentValue(DOC_INFO document)
        {
            // Box kinds other than user and fax leave every field at its default.
            if (document.BoxBaseInfo.BoxKind == BoxKind.user_box)
            {
                this.documentName = document.UserDocInfo.DocumentName;
                this.documentCreated = document.UserDocInfo.SaveDate;
                this.documentPage = document.UserDocInfo.PageCount;
                this.documentPageSize = document.UserDocInfo.DocumentSize;
                this.documentColor = document.UserDocInfo.Color;
                this.documentResolution = document.UserDocInfo.Resolution;
                this.documentSize = document.UserDocInfo.DataSize;
            }
            else if (document.BoxBaseInfo.BoxKind == BoxKind.fax_box ||
                     document.BoxBaseInfo.BoxKind == BoxKind.fax_polling_box ||
                     document.BoxBaseInfo.BoxKind == BoxKind.fax_confirmation_box)
            {
                this.documentName = document.FaxDocInfo.DocumentName;
                this.documentCreated = document.FaxDocInfo.SaveDate;
                this.documentPage = document.FaxDocInfo.PageCount;
                this.documentResolution = document.FaxDocInfo.Resolution;
                this.documentSize = document.FaxDocInfo.DataSize;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentValue"/> class.
        /// </summary>
        /// <param name="document">
        /// The document.
        /// </param>
        public DocumentValue(DocumentBoxInformation.CONFIRMATIONBOX_DOCUMENT_ENTRY document)
        {
            this.documentName = document.name;
            this.documentPage = document.page_count;
            // Receive types other than FAX and IFAX leave receiveType at its default value.
            switch (document.type)
            {
                case DocumentBoxInformation.RECEIVE_TYPE.FAX:
                    this.receiveType = ReceiveType.FAX;
                    break;
                case DocumentBoxInformation.RECEIVE_TYPE.Item_IFAX:
                    this.receiveType = ReceiveType.I_FAX;
                    break;
            }

            this.destination = document.destination;
            // Building a DateTime first validates the device's date parts; an out-of-range part,
            // such as month 13, throws ArgumentOutOfRangeException.
            DateTime registerDate = new DateTime(document.register_date.year, document.register_date.month, document.register_date.day, document.register_date.hour, document.register_date.minute, document.register_date.second);
            // Parts are written without zero padding, so 2024-03-05 09:07:02 becomes
            // "2024/3/5/9/7/2", which does not sort as text.
            this.documentCreated = string.Format("{0}/{1}/{2}/{3}/{4}/{5}", registerDate.Year, registerDate.Month, registerDate.Day, registerDate.Hour, registerDate.Minute, registerDate.Second);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentValue"/> class.
        /// </summary>
        /// <param name="document">
        /// The document.
        /// </param>
        public DocumentValue(DocumentBoxInformation.BOX_DOCUMENT_ENTRY document)
        {
            this.documentName = document.common.name;
            // Uses the same unpadded slash format as the confirmation box entries so both kinds of
            // listing read the same way.
            DateTime registerDate = new DateTime(document.common.register_date.year, document.common.register_date.month, document.common.register_date.day, document.common.register_date.hour, document.common.register_date.minute, document.common.register_date.second);
            this.documentCreated = string.Format("{0}/{1}/{2}/{3}/{4}/{5}", registerDate.Year, registerDate.Month, registerDate.Day, registerDate.Hour, registerDate.Minute, registerDate.Second);
            this.documentPage = document.common.page_count;
            this.documentPageSize = document.common.paper_size;
            this.printOnly = document.printing_only.ToString();
            this.orginalDataType = document.original_data_type.ToString();

            // A form outside these four leaves documentColor at its default.
            switch (document.form)
            {
                case DocumentBoxInformation.BOX_DOCUMENT_FORM_TYPE.FULL_COLOR:
                    this.documentColor = Color_Type.color;
                    break;
                case DocumentBoxInformation.BOX_DOCUMENT_FORM_TYPE.GRAY_SCALE:
                    this.documentColor = Color_Type.grayscale;
                    break;
                case DocumentBoxInformation.BOX_DOCUMENT_FORM_TYPE.MONOCHROME:
                    this.documentColor = Color_Type.monochrome;
                    break;
                case DocumentBoxInformation.BOX_DOCUMENT_FORM_TYPE.MIXED:
                    this.documentColor = Color_Type.mixed;
                    break;
            }

            // A resolution outside these cases leaves documentResolution at its default.
            switch (document.common.resolution)
            {
                case DocumentBoxInformation.BOX_RESOLUTION_TYPE.Item200x100:
                    this.documentResolution = Resolution.Item200x100;
                    break;
                case DocumentBoxInformation.BOX_RESOLUTION_TYPE.Item200x200:
                    this.documentResolution = Resolution.Item200x200;
                    break;
                case DocumentBoxInformation.BOX_RESOLUTION_TYPE.Item200x400:
                    this.documentResolution = Resolution.Item200x400;
                    break;
                case DocumentBoxInformation.BOX_RESOLUTION_TYPE.Item300x300:
                    this.documentResolution = Resolution.Item300x300;
                    break;
                case DocumentBoxInformation.BOX_RESOLUTION_TYPE.Item400x400:
                    this.documentResolution = Resolution.Item400x400;
                    break;
                case DocumentBoxInformation.BOX_RESOLUTION_TYPE.Item600x600:
                    this.documentResolution = Resolution.Item600x600;
                    break;
                case DocumentBoxInformation.BOX_RESOLUTION_TYPE.Item1200x1200:
                    this.documentResolution = Resolution.Item1200x1200;
                    break;
                case DocumentBoxInformation.BOX_RESOLUTION_TYPE.MIXED:
                    this.documentResolution = Resolution.mixed;
                    break;
            }

            // The cast runs unchecked by default, so a negative data_size wraps to a large
            // unsigned value.
            this.documentSize = (uint)document.data_size;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the document name.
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
        /// Gets or sets the document created.
        /// </summary>
        public string DocumentCreated
        {
            get
            {
                return this.documentCreated;
            }

            set
            {
                this.documentCreated = value;
            }
        }

        /// <summary>
        /// Gets or sets the document page.
        /// </summary>
        public int DocumentPage
        {
            get
            {
                return this.documentPage;
            }

            set
            {
                this.documentPage = value;
            }
        }

        /// <summary>
        /// Gets or sets the document page size.
        /// </summary>
        public string DocumentPageSize
        {
            get
            {
                return this.documentPageSize;
            }

            set
            {
                this.documentPageSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the document color.
        /// </summary>
        public Color_Type DocumentColor
        {
            get
            {
                return this.documentColor;
            }

            set
            {
                this.documentColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the document resolution.
        /// </summary>
        public Resolution DocumentResolution
        {
            get
            {
                return this.documentResolution;
            }

            set
            {
                this.documentResolution = value;
            }
        }

        /// <summary>
        /// Gets or sets the document size.
        /// </summary>
        public uint DocumentSize
        {
            get
            {
                return this.documentSize;
            }

            set
            {
                this.documentSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the print only.
        /// </summary>
        public string PrintOnly
        {
            get
            {
                return this.printOnly;
            }

            set
            {
                this.printOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets the orginal data type.
        /// </summary>
        public string OrginalDataType
        {
            get
            {
                return this.orginalDataType;
            }

            set
            {
                this.orginalDataType = value;
            }
        }

        /// <summary>
        /// Receive Type.
        /// </summary>
        public ReceiveType ReceiveType
        {
            get
            {
                return this.receiveType;
            }

            set
            {
                this.receiveType = value;
            }
        }

        /// <summary>
        /// Destination.
        /// </summary>
        public string Destination
        {
            get
            {
                return this.destination;
            }

            set
            {
                this.destination = value;
            }
        }

        /// <summary>
        /// Gets or sets the thumbnail.
        /// </summary>
        public string Thumbnail
        {
            get
            {
                return this.thumbnail;
            }

            set
            {
                this.thumbnail = value;
            }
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
            // Only the seven constructor fields are copied; print-only, data type, receive type,
            // destination and thumbnail are lost in the clone.
            return new DocumentValue(this.documentName, this.documentCreated, this.documentPage, this.documentPageSize, this.documentColor, this.documentResolution, this.documentSize);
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
        public override bool Equals(object o)
        {
            // Throws if o is null; a subclass instance is never equal because exact runtime types
            // must match.
            if (o.GetType().Equals(this.GetType()))
            {
                DocumentValue other = (DocumentValue)o;
                
                // Compares the same seven fields Clone copies; the name and creation text must be
                // non-null on the other object or Equals throws.
                return (other.documentName.Equals(this.documentName) 
                        && other.documentCreated.Equals(this.documentCreated)
                        && other.documentPage == this.documentPage
                        && other.documentPageSize == this.documentPageSize
                        && other.documentColor == this.documentColor
                        && other.documentResolution == this.documentResolution
                        && other.documentSize == this.documentSize);
            }

            return false;
        }

        /// <summary>
        /// Gets the hash code from the fields compared in Equals.
        /// </summary>
        /// <returns>
        /// The hash code.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = (hash * 31) + (this.documentName != null ? this.documentName.GetHashCode() : 0);
                hash = (hash * 31) + (this.documentCreated != null ? this.documentCreated.GetHashCode() : 0);
                hash = (hash * 31) + this.documentPage;
                hash = (hash * 31) + (int)this.documentSize;
                return hash;
            }
        }

        #endregion
    }
}
