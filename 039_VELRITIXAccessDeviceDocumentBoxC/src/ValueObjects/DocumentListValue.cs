namespace VELRITIX.AccessDevice.DocumentBoxController.ValueObjects
{
    using System;
    using System.Collections.Generic;

    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
    using DocumentBoxInformation = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;

    /// <summary>
    /// The document list value.
    /// </summary>
    public class DocumentListValue
    {
        #region Fields

        /// <summary>
        /// The documents.
        /// </summary>
        private List<DocumentValue> documents;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the documents.
        /// </summary>
        public List<DocumentValue> Documents
        {
            get
            {
                return this.documents;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentListValue"/> class.
        /// </summary>
        public DocumentListValue()
        {
            // Starts with an empty list so AddDocument can be called at once without a null check.
            this.documents = new List<DocumentValue>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentListValue"/> class.
        /// </summary>
        /// <param name="documents">
        /// The documents.
        /// </param>
        public DocumentListValue(List<DocumentValue> documents)
        {
            // Stores the caller's list as given, without copying it or checking for duplicate
            // names, so later changes to that list show here and AddDocument's duplicate rule is
            // not applied to these entries.
            this.documents = documents;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentListValue"/> class.
        /// </summary>
        /// <param name="documents">
        /// The documents.
        /// </param>
        public DocumentListValue(DOC_INFO_LIST documents)
        {
            this.documents = new List<DocumentValue>();

            // DocumentCount drives the loop, so UserDocInfo or FaxDocInfo must hold at least that
            // many entries or indexing throws.
            for (int i = 0; i < documents.DocumentCount; i++)
            {
                // The box kind decides which array is read; user boxes fill UserDocInfo, the fax
                // kinds fill FaxDocInfo.
                if (documents.BoxBaseInfo.BoxKind == BoxKind.user_box)
                {
                    DocumentValue document = new DocumentValue(documents.UserDocInfo[i]);
                    this.AddDocument(document);
                }
                else if (documents.BoxBaseInfo.BoxKind == BoxKind.fax_box ||
                         documents.BoxBaseInfo.BoxKind == BoxKind.fax_polling_box ||
                         documents.BoxBaseInfo.BoxKind == BoxKind.fax_confirmation_box)
                {
                    // Any other box kind, such as a stamp box, matches neither branch and adds no
                    // document, leaving the list empty.
                    DocumentValue document = new DocumentValue(documents.FaxDocInfo[i]);
                    this.AddDocument(document);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentListValue"/> class.
        /// </summary>
        /// <param name="documents">
        /// The documents.
        /// </param>
        public DocumentListValue(DocumentBoxInformation.get_document_informationResponse documents)
        {
            this.documents = new List<DocumentValue>();
            
            // A response with no entries leaves an empty list instead of failing on a null array.
            if (documents.document_information == null)
            {
                return;
            }

            for (int i = 0; i < documents.document_information.Length; i++)
            {
                DocumentValue document = new DocumentValue(documents.document_information[i]);
                // AddDocument throws ArgumentException on a repeated document name, so a response
                // holding two entries with the same name fails the whole construction.
                this.AddDocument(document);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentListValue"/> class.
        /// </summary>
        /// <param name="documents">
        /// The document list.
        /// </param>
        public DocumentListValue(DocumentBoxInformation.get_pollingbox_document_informationResponse documents)
        {
            this.documents = new List<DocumentValue>();
            
            if (documents.document_information == null)
            {
                return;
            }

            for (int i = 0; i < documents.document_information.Length; i++)
            {
                DocumentValue document = new DocumentValue(documents.document_information[i]);
                this.AddDocument(document);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentListValue"/> class.
        /// </summary>
        /// <param name="documents">
        /// The documents.
        /// </param>
        public DocumentListValue(DocumentBoxInformation.get_confirmationbox_document_informationResponse documents)
        {
            this.documents = new List<DocumentValue>();
            
            if (documents.document_information == null)
            {
                return;
            }

            for (int i = 0; i < documents.document_information.Length; i++)
            {
                DocumentValue document = new DocumentValue(documents.document_information[i]);
                this.AddDocument(document);
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Add document to list.
        /// </summary>
        /// <param name="document">
        /// The document.
        /// </param>
        /// <exception cref="ArgumentException">
        /// Exception thrown if add a document exising in the list.
        /// </exception>
        public void AddDocument(DocumentValue document)
        {
            // Names must be unique within the list; a duplicate is rejected instead of being
            // silently skipped.
            if (this.IsDocumentExists(document) == false)
            {
                this.documents.Add(document);
            }
            else
            {
                throw new ArgumentException("Cannot add document because it exists in the list.");
            }
        }

        /// <summary>
        /// Check exist document or not.
        /// </summary>
        /// <param name="document">
        /// The document.
        /// </param>
        /// <returns>
        /// True or false.
        /// </returns>
        public bool IsDocumentExists(DocumentValue document)
        {
            bool result = false;
            foreach (DocumentValue doc in this.documents)
            {
                // Matching is by name only, case-sensitive and ordinal; it throws if an entry
                // already in the list has a null name.
                if (doc.DocumentName.Equals(document.DocumentName))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        #endregion
    }
}
