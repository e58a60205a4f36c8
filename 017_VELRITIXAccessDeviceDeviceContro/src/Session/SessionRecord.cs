namespace VELRITIX.AccessDevice.DeviceController.Session
{
    /// <summary>
    /// Implements session record.
    /// </summary>
    public sealed class SessionRecord
    {
        #region " Constant valuse "
        /// <summary>
        /// The default retry budget that is given to each new session.
        /// </summary>
        public const uint LoginRetries = 2;
        #endregion

        #region " Static fields "

        /// <summary>
        /// A static empty instance.
        /// </summary>
        public static readonly SessionRecord Empty = CreateSession(null, EncodingType.Hexadecimal);
        #endregion

        #region " Private fields "

        private string _userName;
        private string _userPassword;
        private TokenRecord _userToken;
        private readonly DateTime _creationTime;
        private uint _retriesCounter;

        #endregion

        #region " Events "
        
        /// <summary>
        /// <para> Occurs when a session is going to be destroyed. </para>
        /// </summary>
        public event Action<TokenRecord> Logout;
 
        #endregion

        #region " Properties "

        /// <summary>
        ///  Current session user's name.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        ///  Current session user's password.
        /// </summary>
        public string UserPassword
        {
            get { return _userPassword; }
            set { _userPassword = value; }
        }

        /// <summary>
        /// <para> Current user's token. </para>
        /// </summary>
        public TokenRecord UserToken
        {
            get { return _userToken; }
            set { _userToken = value; }
        }

        /// <summary>
        ///  Date of the session created.
        /// </summary>
        public DateTime CreationTime { get { return _creationTime; } }

        /// <summary>
        /// <para>Gets the number of user's attempts of login. </para>
        /// </summary>
        public uint RetriesCount
        {
            get { return _retriesCounter; }

            // The count can be changed only through DecrementRetryCount or the constructor.
            private set { _retriesCounter = value; }
        }

        /// <summary>
        /// <para>Returns the life time of current session object. </para>
        /// </summary>
        /// <value>Time which has already spent. </value>
        public TimeSpan TimeToLive
        {
            get
            {
                // This is the elapsed age, growing from zero, not the remaining lifetime.
                var timeToLive = DateTime.Now - CreationTime;
                return timeToLive;
            }
        }

        #endregion

        #region " Internal methods "

        /// <summary>
        /// Decrements the retry counter.
        /// </summary>
        public void DecrementRetryCount()
        {
            // The count stops at 0; an unsigned decrement below 0 would wrap to uint.MaxValue.
            if (this.RetriesCount > 0)
            {
                RetriesCount--;
            }
        }

        #endregion

        #region " Private methods "

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionRecord" /> class.
        /// </summary>
        /// <param name="userToken">The user token.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="userPassord">The user passord.</param>
        /// <param name="retries">The retries.</param>
        private SessionRecord(TokenRecord userToken, string userName, string userPassord, uint retries = LoginRetries)
        {
            _userToken = userToken;
            _userName = userName;
            _userPassword = userPassord;
            _creationTime = DateTime.Now;
            _retriesCounter = retries;
        }

        #endregion

        #region " Public methods "

        /// <summary>
        /// Creates a session with specified parameters.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="encodingType">Type of the encoding.</param>
        /// <param name="retries">The retries.</param>
        /// <returns>New session.</returns>
        public static SessionRecord CreateSession(string token, EncodingType encodingType, uint retries = LoginRetries)
        {
            // User name and password default to empty strings, not null.
            var session = CreateSession(token, encodingType, string.Empty, string.Empty, retries);

            return session;
        }

        /// <summary>
        /// Creates a session with specified parameters.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="encodingType">Type of the encoding.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="userPassord">The user passord.</param>
        /// <param name="retries">The retries.</param>
        /// <returns>New session.</returns>
        public static SessionRecord CreateSession(string token, EncodingType encodingType, string userName, string userPassord, uint retries = LoginRetries)
        {
            var userToken = TokenRecord.Create(token, encodingType);
            var session = new SessionRecord(userToken, userName, userPassord, retries);

            return session;
        }

        /// <summary>
        /// Determines whether session contains correct user's token, i.e. user logged in.
        /// </summary>
        /// <returns><c>true</c> if session has correct user's token; <c>false</c> otherwise.</returns>
        public bool HasCorrectUserToken()
        {
            // This is the same rule as TokenRecord.Valid, with a null token added as a reason to
            // return false.
            bool result = this.UserToken != null
                          && !string.IsNullOrEmpty(this.UserToken.Access);

            return result;
        }

        /// <summary>
        /// Closes current session by notifying the logout subscribers when a user token is present.
        /// </summary>
        public void Close()
        {
            // The handler runs only when a token is present, so the handler always receives a
            // non-null TokenRecord.
            if (this.Logout != null && this.HasCorrectUserToken())
            {
                this.Logout(this.UserToken);
            }
        }

        /// <summary>
        /// Returns a string that represents the current session.
        /// </summary>
        public override string ToString()
        {
            return $"UserName = {(UserName != null ? UserName : "<null>")}; UserPassword = {(UserPassword != null ? "***" : "<null>")}; UserToken = {(UserToken != null ? UserToken.ToString() : "<null>")}; RetriesCount = {RetriesCount}; CreationTime = {CreationTime}; TimeToLive = {TimeToLive};";
        }
        #endregion
    }
}
