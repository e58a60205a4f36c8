/*
 * Pairs a document name with the file path of its thumbnail image.
 */
using System;

namespace VELRITIX.AccessDevice.DocumentBoxController.ValueObjects
{
    public class ThumbnailValue
    {
        // Document name
        private string _documentName;
        // File path to thumbnail
        private string _thumbnailPath;

        public string DocumentName
        {
            get { return _documentName; }
            set { _documentName = value; }
        }
        public string ThumbnailPath
        {
            get { return _thumbnailPath; }
            set { _thumbnailPath = value; }
        }

        public ThumbnailValue()
        {
        }

        public ThumbnailValue(string documentName, string thumbnailPath)
        {
            _documentName = documentName;
            _thumbnailPath = thumbnailPath;
        }

        /// <summary>
        /// Returns a new instance holding the same two strings, typed as object.
        /// </summary>
        public object Clone()
        {
            return new ThumbnailValue(_documentName, _thumbnailPath);
        }

        /// <summary>
        /// This hides rather than overrides object.Equals, so collections still compare by
        /// reference; here two values are equal only when both name and path match, and a null
        /// argument or null field on the other value throws.
        /// </summary>
        public bool Equals(object o)
        {
            if (o.GetType().Equals(this.GetType()))
            {
                ThumbnailValue object2 = (ThumbnailValue)o;

                if (object2._documentName.Equals(this._documentName) &&
                    object2._thumbnailPath.Equals(this._thumbnailPath))
                    return true;

                return false;
            }
            else
                return false;
        }
    }
}
