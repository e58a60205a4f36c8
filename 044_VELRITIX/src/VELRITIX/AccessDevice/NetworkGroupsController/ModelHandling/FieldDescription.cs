namespace VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling
{
    /// <summary>
    /// Description of a field of account ID / login user name or password for authentication.
    /// </summary>
    public sealed class FieldDescription
    {
        /// <summary>
        /// Zero means no length limit, so callers must treat zero as unlimited rather than as an
        /// empty field.
        /// </summary>
        private int _length;
        private string _characterSet;

        /// <summary>
        /// Size limit of the form as its string. Zero means an unlimited string.
        /// </summary>
        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        /// <summary>
        /// Kind of group of characters which can be used in the string.
        /// </summary>
        public string CharacterSet
        {
            get { return _characterSet; }
            set { _characterSet = value; }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
