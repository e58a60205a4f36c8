namespace VELRITIX.Utility.DomainModel.ImportMinezo
{
    /// <summary>
    /// Параметры безопасности.
    /// </summary>
    public class SecuritySettings
    {
        /// <summary>
        /// Defaults to false, so plain connections are assumed unless the imported file says
        /// otherwise.
        /// </summary>
        private bool https;

        /// <summary>
        /// Возвращает или задает использование защитного соединения.
        /// </summary>
        public bool IsHttps
        {
            get
            {
                return this.https;
            }
            set
            {
                this.https = value;
            }
        }
    }
}
