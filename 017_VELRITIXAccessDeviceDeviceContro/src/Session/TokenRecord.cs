namespace VELRITIX.AccessDevice.DeviceController.Session
{
    /// <summary>
    /// Class TokenRecord which describes session's token and type of encoding authentication data.
    /// </summary>
    public class TokenRecord
    {
        #region " Static fields "
        /// <summary>
        /// Represents empty token.
        /// </summary>
        public static readonly TokenRecord Empty = Create(string.Empty, EncodingType.Hexadecimal);
        #endregion

        /// <summary>
        /// The access session token
        /// </summary>
        private string _accessToken;

        /// <summary>
        /// The encoding type - Base64 or Hexadecimal
        /// </summary>
        private EncodingType _encodingType;

        /// <summary>
        /// The value of the session token.
        /// </summary>
        public string Access
        {
            get { return _accessToken; }
            set { _accessToken = value; }
        }

        /// <summary>
        /// Gets or sets the type of the encoding.
        /// </summary>
        /// <value>The type of the encoding.</value>
        public EncodingType EncodingType
        {
            get { return _encodingType; }
            set { _encodingType = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TokenRecord"/> class.
        /// </summary>
        protected TokenRecord()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TokenRecord"/> class.
        /// </summary>
        /// <param name="access">The access token value.</param>
        protected TokenRecord(string access)
            : this(access, EncodingType.Base64)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TokenRecord"/> class.
        /// </summary>
        /// <param name="access">The access token value.</param>
        /// <param name="encodingType">Type of the encoding.</param>
        protected TokenRecord(string access, EncodingType encodingType)
        {
            Access = access;
            EncodingType = encodingType;
        }

        /// <summary>
        /// Determines whether this instance contain valid user's token.
        /// </summary>
        /// <returns><c>true</c> if access token string is valid; <c>false</c> otherwise.</returns>
        public virtual bool Valid()
        {
            return !string.IsNullOrEmpty(Access);
        }

        /// <summary>
        /// Creates new token with specified body token and token's encoding type.
        /// </summary>
        /// <param name="access">The session token.</param>
        /// <param name="encodingType">Type of the encoding.</param>
        /// <returns>New instanse of <see cref="TokenRecord"/>.</returns>
        public static TokenRecord Create(string access, EncodingType encodingType)
        {
            // The parameterless constructor sets Base64 first; the initializer then overrides it
            // with the given encoding.
            TokenRecord record = new TokenRecord
            {
                Access = access,
                EncodingType = encodingType
            };

            return record;
        }
        /// <summary>
        /// <para> Implements Object.ToString() method. </para>
        /// </summary>
        /// <returns>String value of the token to represent the current object.</returns>
        public override string ToString()
        {
            return $"{nameof(Access)}={(Access == null ? "<null>" : Access)}; {nameof(EncodingType)}={EncodingType};";
        }
    }
}
