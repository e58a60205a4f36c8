/*
 * Holds thumbnails for documents, keeping at most one entry per document name when entries are
 * added through AddThumbnail.
 */
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DocumentBoxController.ValueObjects
{
    public class ThumbnailListValue
    {
        // List of Thumbnail
        private List<ThumbnailValue> _thumbnails;
        public List<ThumbnailValue> Thumbnails
        {
            get { return _thumbnails; }
        }

        public ThumbnailListValue()
        {
            _thumbnails = new List<ThumbnailValue>();
        }

        /// <summary>
        /// Uses the given list itself, so repeated names it already holds are kept and later
        /// changes by the caller show here; a null list makes the other members throw.
        /// </summary>
        public ThumbnailListValue(List<ThumbnailValue> thumbnails)
        {
            this._thumbnails = thumbnails;
        }

        /// <summary>
        /// Add Thumbnail
        /// </summary>
        /// <param name="thumbnail"></param>
        public void AddThumbnail(ThumbnailValue thumbnail)
        {
            // A second thumbnail for an existing document name is rejected rather than replacing
            // the stored one.
            if (!IsThumbnailExists(thumbnail))
                _thumbnails.Add(thumbnail);
            else
                throw new ArgumentException("Cannot add thumbnail because it exists in the list.");
        }

        /// <summary>
        /// Check Thumbnail Exists
        /// </summary>
        /// <param name="thumbnail"></param>
        /// <returns></returns>
        public bool IsThumbnailExists(ThumbnailValue thumbnail)
        {
            bool result = false;

            foreach (ThumbnailValue th in _thumbnails)
            {
                // Matching is by document name only, case-sensitive; a stored entry with a null
                // name throws here.
                if (th.DocumentName.Equals(thumbnail.DocumentName))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }
    }
}
