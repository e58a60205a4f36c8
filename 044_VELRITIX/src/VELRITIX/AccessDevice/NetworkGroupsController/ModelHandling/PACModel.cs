namespace VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling
{
    /// <summary>
    /// Description of a model of the printing office appliance.
    /// </summary>
    public sealed class PACModel
    {
        private string modelName;
        private string _modelTypeName;
        private int _maxGroups;
        private bool _canColor;
        private bool _checkBRAVALIAVersion;
        private PACControllerType _pacControllerType;

        /// <summary>
        /// Each Support flag defaults to false and is only set true by the restriction-list of the
        /// model's group; nothing in the reader ever sets one back to false.
        /// </summary>
        private bool _supportPrintBlackAndWhite;
        private bool _supportPrintFullColor;
        private bool _supportCopyBlackAndWhite;
        private bool _supportCopySingleColor;
        private bool _supportCopyFullColor;
        private bool _supportFaxTx;
        private bool _supportSend;
        private bool _supportStoreInBox;
        private bool _supportStoringInMemory;
        private bool _supportCopyDuplex;
        private bool _supportCopyCombination;
        private bool _supportCopyEcoPrint;

        /// <summary>
        /// Tests whether this printing appliance model can have rights.
        /// </summary>
        public bool IsGroupsSupported()
        {
            return (_maxGroups > 0);
        }

        /// <summary>
        /// Model of the printing office appliance.
        /// </summary>
        public string ModelName
        {
            get { return modelName; }
            set { modelName = value; }
        }

        /// <summary>
        /// Type of the printing office appliance.
        /// </summary>
        public string ModelType
        {
            get { return _modelTypeName; }
            set { _modelTypeName = value; }
        }

        /// <summary>
        /// Number of access groups for local user authentication. Printing appliance only with Edition 1.0 has a capability of zero.
        /// </summary>
        public int MaxGroups
        {
            get { return _maxGroups; }
            set { _maxGroups = value; }
        }

        /// <summary>
        /// Indicator of whether the printing appliance model can use color.
        /// </summary>
        public bool Color
        {
            get { return _canColor; }
            set { _canColor = value; }
        }

        /// <summary>
        /// Is this printing appliance going to have version of its WSDL checked before each operation? Sometimes there can be more than one WSDL version for the same device family.
        /// </summary>
        public bool CheckBRAVALIAVersion
        {
            get { return _checkBRAVALIAVersion; }
            set { _checkBRAVALIAVersion = value; }
        }

        /// <summary>
        /// Gets or sets the type of the PAC protocol.
        /// </summary>
        /// <value>
        /// The type of the PAC protocol.
        /// </value>
        public PACControllerType ProtocolType
        {
            get { return _pacControllerType; }
            set { _pacControllerType = value; }
        }

        /// <summary>
        /// Rights.
        /// </summary>
        public bool SupportPrintBlackAndWhite
        {
            get { return _supportPrintBlackAndWhite; }
            set { _supportPrintBlackAndWhite = value; }
        }

        /// <summary>
        /// Rights.
        /// </summary>
        public bool SupportPrintFullColor
        {
            get { return _supportPrintFullColor; }
            set { _supportPrintFullColor = value; }
        }

        /// <summary>
        /// Rights.
        /// </summary>
        public bool SupportCopyBlackAndWhite
        {
            get { return _supportCopyBlackAndWhite; }
            set { _supportCopyBlackAndWhite = value; }
        }

        /// <summary>
        /// Rights.
        /// </summary>
        public bool SupportCopySingleColor
        {
            get { return _supportCopySingleColor; }
            set { _supportCopySingleColor = value; }
        }

        /// <summary>
        /// Rights.
        /// </summary>
        public bool SupportCopyFullColor
        {
            get { return _supportCopyFullColor; }
            set { _supportCopyFullColor = value; }
        }

        /// <summary>
        /// Rights.
        /// </summary>
        public bool SupportFaxTx
        {
            get { return _supportFaxTx; }
            set { _supportFaxTx = value; }
        }

        /// <summary>
        /// Rights.
        /// </summary>
        public bool SupportSend
        {
            get { return _supportSend; }
            set { _supportSend = value; }
        }

        /// <summary>
        /// Rights.
        /// </summary>
        public bool SupportStoreInBox
        {
            get { return _supportStoreInBox; }
            set { _supportStoreInBox = value; }
        }

        /// <summary>
        /// Rights.
        /// </summary>
        public bool SupportStoringInMemory
        {
            get { return _supportStoringInMemory; }
            set { _supportStoringInMemory = value; }
        }

        /// <summary>
        /// Rights.
        /// </summary>
        public bool SupportCopyDuplex
        {
            get { return _supportCopyDuplex; }
            set { _supportCopyDuplex = value; }
        }

        /// <summary>
        /// Rights.
        /// </summary>
        public bool SupportCopyCombination
        {
            get { return _supportCopyCombination; }
            set { _supportCopyCombination = value; }
        }

        /// <summary>
        /// Rights.
        /// </summary>
        public bool SupportCopyEcoPrint
        {
            get { return _supportCopyEcoPrint; }
            set { _supportCopyEcoPrint = value; }
        }
    }
}
