/*
 * Holds one device's property values as typed properties, each tagged with a numeric id through
 * PropertyIdAttribute so that a property can be found from its id by reflection. Scalar properties
 * keep their own backing fields, while MacAddress, NicVersion, HostName and SysName read and write
 * the shared Nic instance. Per-item data lives in lists of InputTray, Media, Toner, Channel and
 * PanelLanguage objects; the ArrayList properties tagged 5400 to 5404, 5500, 5501, 5504, 5550,
 * 5650 and 5700 are column views over those lists, rebuilt on every get and written element by
 * element on set. ToString dumps every public instance property by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using VELRITIX.AccessDevice.Attributes;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// This class provides the ability to store and retrieve device properties.
    /// </summary>
    public class DeviceValue
    {
        /// <summary>
        /// Each scalar property follows this shape: the attribute carries the id, and get and set
        /// go straight to a private field that starts out null, so an unset string reads as null
        /// rather than empty.
        /// </summary>
        [PropertyId(5001)] public string DeviceStatus
        {
            get { return _deviceStatus; }
            set { _deviceStatus = value; }
        }
        private string _deviceStatus;

        [PropertyId(5002)] public string SysLocation
        {
            get { return _sysLocation; }
            set { _sysLocation = value; }
        }
        private string _sysLocation;

        [PropertyId(5003)] public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }
        private string _modelName;

        /// <summary>
        /// 'ModelName_1_0_1'
        /// </summary>
        [PropertyId(5004)]
        public string BasedModelName
        {
            get { return _basedModelName; }
            set { _basedModelName = value; }
        }
        private string _basedModelName;

        /// <summary>
        /// Numeric values are Nullable&lt;int&gt;, so a value never set stays null instead of 0;
        /// reading Value while HasValue is false throws InvalidOperationException.
        /// </summary>
        [PropertyId(5005)] public System.Nullable<int> PrintSpeed
        {
            get { return _printSpeed; }
            set { _printSpeed = value; }
        }
        private System.Nullable<int>  _printSpeed;

        [PropertyId(5006)] public string ColorMono
        {
            get { return _colorMono; }
            set { _colorMono = value; }
        }
        private string _colorMono;

        [PropertyId(5007)] public string Stapler
        {
            get { return _stapler; }
            set { _stapler = value; }
        }
        private string _stapler;

        [PropertyId(5008)] public string Punch
        {
            get { return _punch; }
            set { _punch = value; }
        }
        private string _punch;

        [PropertyId(5009)] public string Duplexer
        {
            get { return _duplexer; }
            set { _duplexer = value; }
        }
        private string _duplexer;

        [PropertyId(5010)] public System.Nullable<int> Memory
        {
            get { return _memory; }
            set { _memory = value; }
        }
        private System.Nullable<int>  _memory;

        [PropertyId(5011)] public string HardDisk
        {
            get { return _hardDisk; }
            set { _hardDisk = value; }
        }
        private string _hardDisk;

        [PropertyId(5012)] public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }
        private string _serialNumber;

        [PropertyId(5013)] public string AssetNumber
        {
            get { return _assetNumber; }
            set { _assetNumber = value; }
        }
        private string _assetNumber;

        [PropertyId(5014)] public string SystemFirmware
        {
            get { return _systemFirmware; }
            set { _systemFirmware = value; }
        }
        private string _systemFirmware;

        [PropertyId(5015)] public string EngineVersion
        {
            get { return _engineVersion; }
            set { _engineVersion = value; }
        }
        private string _engineVersion;

        /// <summary>
        /// No backing field here: the value is stored on the shared Nic object, so MacAddress and
        /// NIC.MacAddress are the same slot and a write through either is seen through both. NIC is
        /// created with the instance and has no setter, so this never dereferences null.
        /// </summary>
        [PropertyId(5016)] 
        public string MacAddress {
            get { return NIC.MacAddress; }
            set { NIC.MacAddress = value; }
        }

        [PropertyId(5017)] public System.Nullable<int> SysUpTime
        {
            get { return _sysUpTime; }
            set { _sysUpTime = value; }
        }
        private System.Nullable<int>  _sysUpTime;

        [PropertyId(5018)] public System.Nullable<int> GeneralConfigChanges
        {
            get { return _generalConfigChanges; }
            set { _generalConfigChanges = value; }
        }
        private System.Nullable<int>  _generalConfigChanges;

        [PropertyId(5019)]
        public string NicVersion
        {
            get { return NIC.Version; }
            set { NIC.Version = value; }
        }

        [PropertyId(5020)] public string FaxSystemFirmware
        {
            get { return _faxSystemFirmware; }
            set { _faxSystemFirmware = value; }
        }
        private string _faxSystemFirmware;

        [PropertyId(5021)]
        public string HostName {
            get { return NIC.HostName; }
            set { NIC.HostName = value; }
        }
        
        [PropertyId(5022)] public string EcoPrint
        {
            get { return _ecoPrint; }
            set { _ecoPrint = value; }
        }
        private string _ecoPrint;

        [PropertyId(5024)] public string Kir
        {
            get { return _kir; }
            set { _kir = value; }
        }
        private string _kir;

        [PropertyId(5025)] public System.Nullable<int> Copies
        {
            get { return _copies; }
            set { _copies = value; }
        }
        private System.Nullable<int> _copies;

        [PropertyId(5026)] public System.Nullable<int> MaxCopyCount
        {
            get { return _maxCopyCount; }
            set { _maxCopyCount = value; }
        }
        private System.Nullable<int>  _maxCopyCount;

        [PropertyId(5028)] public string DuplexMode
        {
            get { return _duplexMode; }
            set { _duplexMode = value; }
        }
        private string _duplexMode;

        [PropertyId(5029)] public string Buzzer
        {
            get { return _buzzer; }
            set { _buzzer = value; }
        }
        private string _buzzer;

        [PropertyId(5030)] public System.Nullable<int> SleepTimer
        {
            get { return _sleepTimer; }
            set { _sleepTimer = value; }
        }
        private System.Nullable<int>  _sleepTimer;

        [PropertyId(5031)] public string AutoSleep
        {
            get { return _autoSleep; }
            set { _autoSleep = value; }
        }
        private string _autoSleep;

        [PropertyId(5032)] public string PanelLock
        {
            get { return _panelLock; }
            set { _panelLock = value; }
        }
        private string _panelLock;

        [PropertyId(5033)] public System.Nullable<int> DefaultInput
        {
            get { return _defaultInput; }
            set { _defaultInput = value; }
        }
        private System.Nullable<int>  _defaultInput;

        [PropertyId(5035)] public System.Nullable<int> OperationPanelLang
        {
            get { return _operationPanelLang; }
            set { _operationPanelLang = value; }
        }
        private System.Nullable<int>  _operationPanelLang;

        [PropertyId(5036)] public System.Nullable<int> PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }
        private System.Nullable<int>  _pageCount;

        [PropertyId(5037)] public System.Nullable<int> MonochromePageCount
        {
            get { return _monochromePageCount; }
            set { _monochromePageCount = value; }
        }
        private System.Nullable<int>  _monochromePageCount;

        [PropertyId(5038)] public System.Nullable<int> SingleColorPageCount
        {
            get { return _singleColorPageCount; }
            set { _singleColorPageCount = value; }
        }
        private System.Nullable<int>  _singleColorPageCount;

        [PropertyId(5039)] public System.Nullable<int> FullColorPageCount
        {
            get { return _fullColorPageCount; }
            set { _fullColorPageCount = value; }
        }
        private System.Nullable<int>  _fullColorPageCount;

        [PropertyId(5040)] public string EquipmentId
        {
            get { return _equipmentId; }
            set { _equipmentId = value; }
        }
        private string _equipmentId;

        [PropertyId(5041)] public string BrandName
        {
            get { return _brandName; }
            set { _brandName = value; }
        }
        private string _brandName;
        
        [PropertyId(5042)] public string Description
        {
            get { return _manufacturerDescription; }
            set { _manufacturerDescription = value; }
        }
        private string _manufacturerDescription;

        [PropertyId(5043)] public string DocumentProcessor
        {
            get { return _documentProcessor; }
            set { _documentProcessor = value; }
        }
        private string _documentProcessor;

        [PropertyId(5046)] public string DefaultInputName
        {
            get { return _defaultInputName; }
            set { _defaultInputName = value; }
        }
        private string _defaultInputName;

        [PropertyId(5047)] public string OperationPanelLangName
        {
            get { return _operationPanelLangName; }
            set { _operationPanelLangName = value; }
        }
        private string _operationPanelLangName;

        [PropertyId(5048)] public string ScanSystemFirmware
        {
            get { return _scanSystemFirmware; }
            set { _scanSystemFirmware = value; }
        }
        private string _scanSystemFirmware;

        [PropertyId(5049)] public string PanelFirmware
        {
            get { return _panelFirmware; }
            set { _panelFirmware = value; }
        }
        private string _panelFirmware;

        /// <summary>
        /// Last of the four Nic-backed properties; Nic.ToString prints SysName together with
        /// HostName, MacAddress and Version.
        /// </summary>
        [PropertyId(5050)]
        public string SysName
        {
            get { return NIC.SysName; }
            set { NIC.SysName = value; }
        }
       


        /// <summary>
        /// Column view of InputTrays: together with the properties tagged 5401 to 5404, these
        /// ArrayLists all index the same trays, so element i of each describes tray i. Example:
        /// trays with ModelName "T1" and "T2" give ["T1", "T2"] here.
        /// </summary>
        [PropertyId(5400)] public System.Collections.ArrayList InputModelNames {
            get {
                // A new ArrayList is built on every get, so adding to or editing the returned list
                // changes no tray; assign the property again to write back.
                System.Collections.ArrayList list_holder = new System.Collections.ArrayList();
                foreach (InputTray current in InputTrays)
                    list_holder.Add(current.ModelName);
                return list_holder;
            }
            set {
                // The setter walks the incoming list by index. A null value throws at value.Count,
                // and an empty list changes nothing. Trays past value.Count keep their values, so
                // assigning a shorter list never removes trays.
                for (int i = 0; i < value.Count; i++)
                {
                    // Grows InputTrays on demand. Example: with two trays, setting ["A", "B", "C"]
                    // appends a third InputTray whose other fields stay at their defaults (null
                    // strings, 0 ints) until another column setter fills them.
                    if (i >= InputTrays.Count)
                        InputTrays.Add(new InputTray());
                    // Each element must be a string or null; any other type throws
                    // InvalidCastException partway through, leaving the earlier trays already
                    // updated.
                    InputTrays[i].ModelName = (string)value[i];
                }
            }
        }

        /// <summary>
        /// Same grow-and-overwrite pattern as InputModelNames, writing PaperSize. The order in
        /// which the 5400 to 5404 columns are set does not matter, because each writes only its own
        /// field of tray i.
        /// </summary>
        [PropertyId(5401)]
        public System.Collections.ArrayList InputPaperSizes {
            get {
                System.Collections.ArrayList list_holder = new System.Collections.ArrayList();
                foreach (InputTray current in InputTrays)
                    list_holder.Add(current.PaperSize);
                return list_holder;
            }
            set {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= InputTrays.Count)
                        InputTrays.Add(new InputTray());
                    InputTrays[i].PaperSize = (string)value[i];
                }
            }
        }

        [PropertyId(5402)] public System.Collections.ArrayList InputMediaTypes {
            get {
                System.Collections.ArrayList list_holder = new System.Collections.ArrayList();
                foreach (InputTray current in InputTrays)
                    list_holder.Add(current.MediaType);
                return list_holder;
            }
            set { 
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= InputTrays.Count)
                        InputTrays.Add(new InputTray());
                    // Unboxing cast: each element must be a boxed int, so a boxed long or a
                    // numeric string such as "3" throws InvalidCastException, and a null element
                    // throws NullReferenceException.
                    InputTrays[i].MediaType = (int)value[i];
                }
            }
        }

        /// <summary>
        /// CurrentLevel per tray, paired with InputMaxCapacities by index; element 0 of each gives
        /// tray 0's current/max pair as printed by InputTray.ToString.
        /// </summary>
        [PropertyId(5403)] public System.Collections.ArrayList InputCurrentLevels {
            get {
                System.Collections.ArrayList list_holder = new System.Collections.ArrayList();
                foreach (InputTray current in InputTrays)
                    list_holder.Add(current.CurrentLevel);
                return list_holder;
            }
            set { 
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= InputTrays.Count)
                        InputTrays.Add(new InputTray());
                    InputTrays[i].CurrentLevel = (int)value[i];
                }
            }
        }

        /// <summary>
        /// Same unboxing rule as InputMediaTypes: only boxed int elements are accepted.
        /// </summary>
        [PropertyId(5404)] public System.Collections.ArrayList InputMaxCapacities {
            get {
                System.Collections.ArrayList list_holder = new System.Collections.ArrayList();
                foreach (InputTray current in InputTrays)
                    list_holder.Add(current.MaxCapacity);
                return list_holder;
            }
            set
            {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= InputTrays.Count)
                        InputTrays.Add(new InputTray());
                    InputTrays[i].MaxCapacity = (int)value[i];
                }
            }
        }


        /// <summary>
        /// Unlike the column views, this property and the ArrayLists tagged 5750, 5802, 5803 and
        /// 5850 keep the list they are given by reference and return it as is. They are null until
        /// assigned, and changes made through the returned list show up on the next get.
        /// </summary>
        [PropertyId(5450)] public System.Collections.ArrayList OutputModelNames
        {
            get { return _outputModelNames; }
            set { _outputModelNames = value; }
        }
        System.Collections.ArrayList _outputModelNames;

        /// <summary>
        /// Column view over Medias, shared with MediaWeights (5501) and MediaDensities (5504);
        /// element i of each belongs to Media i.
        /// </summary>
        [PropertyId(5500)] public System.Collections.ArrayList MediaNames {
            get {
                System.Collections.ArrayList list_holder = new System.Collections.ArrayList();
                foreach (Media current in Medias)
                    list_holder.Add(current.Name);
                return list_holder;
            }
            set {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= Medias.Count)
                        Medias.Add(new Media());
                    Medias[i].Name = (string)value[i];
                }
            }
        }

        [PropertyId(5501)] public System.Collections.ArrayList MediaWeights {
            get {
                System.Collections.ArrayList list_holder = new System.Collections.ArrayList();
                foreach (Media current in Medias)
                    list_holder.Add(current.Weight);
                return list_holder;
            }
            set {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= Medias.Count)
                        Medias.Add(new Media());
                    // Weight is kept as a string, unlike Density, so elements here must be
                    // strings, not numbers.
                    Medias[i].Weight = (string)value[i];
                }
            }
        }

        [PropertyId(5504)] public System.Collections.ArrayList MediaDensities {
            get {
                System.Collections.ArrayList list_holder = new System.Collections.ArrayList();
                foreach (Media current in Medias)
                    list_holder.Add(current.Density);
                return list_holder;
            }
            set {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= Medias.Count)
                        Medias.Add(new Media());
                    // Density elements must be boxed ints, the same unboxing rule as the tray
                    // columns.
                    Medias[i].Density = (int)value[i];
                }
            }
        }

        /// <summary>
        /// The only column view over Toners; apart from adding to Toners directly, setting this
        /// property is how Toner entries get created.
        /// </summary>
        [PropertyId(5550)] public System.Collections.ArrayList TonerCurrentLevels {
            get {
                System.Collections.ArrayList list_holder = new System.Collections.ArrayList();
                foreach (Toner current in Toners)
                    list_holder.Add(current.CurrentLevel);
                return list_holder;
            }
            set {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= Toners.Count)
                        Toners.Add(new Toner());
                    Toners[i].CurrentLevel = (int)value[i];
                }
            }
        }

        /// <summary>
        /// Column view over Channels; each element becomes Channel.Type and must be a string or
        /// null.
        /// </summary>
        [PropertyId(5650)] public System.Collections.ArrayList ChannelTypes {
            get {
                System.Collections.ArrayList list_holder = new System.Collections.ArrayList();
                foreach (Channel current in Channels)
                    list_holder.Add(current.Type);
                return list_holder;
            }
            set {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= Channels.Count)
                        Channels.Add(new Channel());
                    Channels[i].Type = (string)value[i];
                }
            }
        }

        /// <summary>
        /// Column view over PanelLanguages; each string becomes one PanelLanguage.Language.
        /// </summary>
        [PropertyId(5700)] public System.Collections.ArrayList Languages {
            get {
                System.Collections.ArrayList list_holder = new System.Collections.ArrayList();
                foreach (PanelLanguage current in PanelLanguages)
                    list_holder.Add(current.Language);
                return list_holder;
            }
            set {
                for (int i = 0; i < value.Count; i++)
                {
                    if (i >= PanelLanguages.Count)
                        PanelLanguages.Add(new PanelLanguage());
                    PanelLanguages[i].Language = (string)value[i];
                }
            }
        }

        [PropertyId(5750)] public System.Collections.ArrayList PanelMessages
        {
            get { return _panelMessages; }
            set { _panelMessages = value; }
        }
        System.Collections.ArrayList _panelMessages;
            
        [PropertyId(5803)] public System.Collections.ArrayList AlertValues
        {
            get { return _alertValues; }
            set { _alertValues = value; }
        }
        System.Collections.ArrayList _alertValues;
        
        /// <summary>
        /// Declared after the property tagged 5803 but tagged 5802 itself; the attribute id, not
        /// the declaration order, identifies the property.
        /// </summary>
        [PropertyId(5802)] public System.Collections.ArrayList AlertStateCode
        {
            get { return _alertStateCode; }
            set { _alertStateCode = value; }
        }
        System.Collections.ArrayList _alertStateCode;
        

        [PropertyId(5850)] public System.Collections.ArrayList EventLog
        {
            get { return _eventLog; }
            set { _eventLog = value; }
        }
        System.Collections.ArrayList _eventLog;
        
        /// <summary>
        /// 'Vender_Model_Option_MS_Vendor'
        /// </summary>
        [PropertyId(7101)] public System.Nullable<int> UiVenderID
        {
            get { return _uiVenderID; }
            set { _uiVenderID = value; }
        }
        private System.Nullable<int>  _uiVenderID;

        /// <summary>
        /// 'Vender_Model_Option_MS_MFP'
        /// </summary>
        [PropertyId(7102)] public System.Nullable<int> UiModelID
        {
            get { return _uiModelID; }
            set { _uiModelID = value; }
        }
        private System.Nullable<int>  _uiModelID;

        /// <summary>
        /// 'Vender_Model_Option_MS_Color'
        /// </summary>
        [PropertyId(7103)] public System.Nullable<int> UiOptionFlag
        {
            get { return _uiOptionFlag; }
            set { _uiOptionFlag = value; }
        }
        private System.Nullable<int>  _uiOptionFlag;

        [PropertyId(7151)] public string ModelTemplate
        {
            get { return _modelTemplate; }
            set { _modelTemplate = value; }
        }
        private string _modelTemplate;

        [PropertyId(7152)] public string MsSupportType
        {
            get { return _msSupportType; }
            set { _msSupportType = value; }
        }
        private string _msSupportType;

		/// <summary>
		/// Getter-only list created with the instance: callers can add, remove or edit trays in
		/// place but cannot replace the list, so the column views above always work on the same
		/// list.
		/// </summary>
		public List<InputTray> InputTrays
		{
			get { return _inputTrays; }
		}
		private List<InputTray> _inputTrays = new List<InputTray>();

        public List<Toner> Toners
        {
            get { return _toners; }
        }
        private List<Toner> _toners = new List<Toner>();
        
        /// <summary>
        /// The one Nic per DeviceValue, created with the instance; NIC and the four Nic-backed
        /// properties all reach this object.
        /// </summary>
        Nic _nic = new Nic();
        public Nic NIC {
            get { return _nic; }
        }

        public List<Media> Medias
        {
            get { return _medias; }
        }
        private List<Media> _medias = new List<Media>();

        public List<Channel> Channels
        {
            get { return _channels; }
        }
        private List<Channel> _channels = new List<Channel>();
        
        public List<PanelLanguage> PanelLanguages
        {
            get { return _panelLanguages; }
        }
        private List<PanelLanguage> _panelLanguages = new List<PanelLanguage>();

        /// <summary>
        /// ToString override
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string output = string.Empty;
            // With a null filter, FindMembers returns every public instance property of
            // DeviceValue, including InputTrays, NIC and the other list properties; each is
            // written as its name and " = ", followed by its value.
            foreach (MemberInfo mi in typeof(DeviceValue).GetTypeInfo().FindMembers(MemberTypes.Property, BindingFlags.Instance | BindingFlags.Public, null, null))
            {
                output = output + mi.Name + " = ";
                PropertyInfo pi = mi as PropertyInfo;
                // Array-typed properties print as indented "[index] = value" lines, with one
                // nested level for elements that are themselves arrays. ArrayList and List<T> are
                // not arrays and go to the next branch.
                if (pi != null && pi.PropertyType.IsArray)
                {
                    output = output + "\n";
                    Array outputArray = (Array)GetType().GetTypeInfo().GetProperty(mi.Name).GetValue(this, null);
                    int j = 0;
                    foreach (Object o in outputArray)
                    {
                        // Inner arrays get their own counter i, which restarts for each element,
                        // while j keeps counting outer positions.
                        if (o.GetType().IsArray)
                        {
                            output = output + "          [" + (j++) + "] = \n";
                            Array ao = (Array)o;
                            int i = 0;
                            foreach (Object ho in ao)
                            {
                                output = output + "                    [" + (i++) + "] = " + (ho == null ? null : ho.ToString()) + "\n";
                            }
                        }
                        else
                            output = output + "          [" + (j++) + "] = " + (o == null ? null : o.ToString()) + "\n";
                    }
                }
                else if (pi != null && pi.PropertyType.GetTypeInfo().GetInterface("IEnumerable") != null && !pi.PropertyType.Equals(typeof(string)))
                {
                    // This branch covers the ArrayList and List<T> properties. String is excluded
                    // because it also implements IEnumerable and would otherwise print one
                    // character per line.
                    output = output + "\n";

                    // For column views this calls the getter, so the printed list is a fresh
                    // snapshot built from the trays, media, toners, channels or languages at that
                    // moment.
                    IEnumerable enumerableObject = (IEnumerable)pi.GetValue(this, null);
                    // Stored ArrayLists such as PanelMessages are null until set, so they print as
                    // the word null instead of throwing.
                    if (enumerableObject == null)
                    {
                        output = output + "null\n";
                    }
                    else
                    {
                        foreach (Object o in enumerableObject)
                        {
                            // Each element prints through its own ToString, so an InputTray shows
                            // up as its "Input Tray: ..." line; a null element adds nothing
                            // between the indent and the newline.
                            output = output + "          " + (o == null ? null : o.ToString()) + "\n";
                        }
                    }
                }
                else
                {
                    // Covers scalars and the Nic object. The getter runs twice, once for the null
                    // test and once for ToString, and a null string or Nullable<int> leaves
                    // nothing after " = ".
                    string val = (GetType().GetTypeInfo().GetProperty(mi.Name).GetValue(this, null) == null) ? null : GetType().GetTypeInfo().GetProperty(mi.Name).GetValue(this, null).ToString();
                    output = output + val + "\n";
                }
            }
            // The result holds one "Name = value" line per property, with list items on indented
            // lines below the name.
            return output;
        }
        
        /// <summary>
        /// This internal class holds a list of Toner definitions.
        /// </summary>
        public class Toner
        {
            /// <summary>
            /// Toner holds only a level; it is filled through TonerCurrentLevels or by adding to
            /// Toners directly.
            /// </summary>
            public int CurrentLevel
            {
                get { return _currentLevel; }
                set { _currentLevel = value; }
            }
            int _currentLevel;

            /// <summary>
            /// ToString override
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Example: CurrentLevel 40 gives "Toner: Current Level is 40".
                return "Toner: Current Level is " + _currentLevel.ToString();
            }
        }

        /// <summary>
        /// This internal class holds a list of Input Tray definitions.
        /// </summary>
        public class InputTray
        {
            /// <summary>
            /// InputTray fields start as null strings and 0 ints, which is what trays appended by
            /// the column setters carry until each column is written.
            /// </summary>
            public string ModelName
            {
                get { return _modelName; }
                set { _modelName = value; }
            }
            string _modelName;

            public string PaperSize
            {
                get { return _paperSize; }
                set { _paperSize = value; }
            }
            string _paperSize;

            public int MediaType
            {
                get { return _mediaType; }
                set { _mediaType = value; }
            }
            int _mediaType;

            public int CurrentLevel
            {
                get { return _currentLevel; }
                set { _currentLevel = value; }
            }
            int _currentLevel;

            public int MaxCapacity
            {
                get { return _maxCapacity; }
                set { _maxCapacity = value; }
            }
            int _maxCapacity;

			/// <summary>
			/// Override of ToString
			/// </summary>
			/// <returns></returns>
            public override string ToString()
            {
                // Example: ModelName "T1", PaperSize "A4", MediaType 2, CurrentLevel 50 and
                // MaxCapacity 250 give "Input Tray: T1 (A4). Media Type is 2. Capacity: 50/250"; a
                // null name or size leaves an empty spot.
                return "Input Tray: " + ModelName + " (" + PaperSize
                    + "). Media Type is " + MediaType.ToString() + ". Capacity: " + CurrentLevel.ToString()
                    + "/" + MaxCapacity.ToString();
            }
        }

        /// <summary>
        /// This internal class holds properties for the nic.
        /// </summary>
        public class Nic
        {
            /// <summary>
            /// Nic fields are reached both directly and through DeviceValue's MacAddress, HostName,
            /// NicVersion and SysName, which read and write these same fields.
            /// </summary>
            public string MacAddress
            {
                get { return _macAddress; }
                set { _macAddress = value; }
            }
            string _macAddress;

            public string HostName
            {
                get { return _hostName; }
                set { _hostName = value; }
            }
            string _hostName;

            public string Version
            {
                get { return _version; }
                set { _version = value; }
            }
            string _version;

            public string SysName
            {
                get { return _sysName; }
                set { _sysName = value; }
            }
            string _sysName;

            /// <summary>
            /// Override of ToString
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Example: HostName "h1", MacAddress "m1", SysName "s1" and Version "v1" give
                // "NIC: h1 (m1). SysName is s1. Version is v1".
                return "NIC: " + HostName + " (" + MacAddress + "). SysName is " + SysName
                    + ". Version is " + Version;
            }
        }

        /// <summary>
        /// This internal class holds a list of Media definitions.
        /// </summary>
        public class Media
        {
            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }
            string _name;

            /// <summary>
            /// Weight is a string while Density is an int, matching the casts in the MediaWeights
            /// and MediaDensities setters.
            /// </summary>
            public string Weight
            {
                get { return _weight; }
                set { _weight = value; }
            }
            string _weight;

            public int Density
            {
                get { return _density; }
                set { _density = value; }
            }
            int _density;

            /// <summary>
            /// Override of ToString
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Example: Name "Plain", Weight "80" and Density 3 give "Media: Plain . Weight =
                // 80. Density = 3"; the space before the first period is part of the format.
                return "Media: " + Name + " . Weight = " + Weight + ". Density = " + Density.ToString();
            }
        }

        /// <summary>
        /// This internal class holds a list of Channel definitions.
        /// </summary>
        public class Channel
        {
            public string Type
            {
                get { return _type; }
                set { _type = value; }
            }
            string _type;

            /// <summary>
            /// Override of ToString
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Example: Type "x" gives "Channel: Type is x".
                return "Channel: Type is " + Type;
            }
        }

        /// <summary>
        /// This internal class holds a list of PanelLanguage definitions.
        /// </summary>
        public class PanelLanguage
        {
            public string Language
            {
                get { return _language; }
                set { _language = value; }
            }
            string _language;

            /// <summary>
            /// Override of ToString
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // A null Language prints as "Panel Language: " with nothing after it.
                return "Panel Language: " + Language;
            }
        }
    }
}
namespace VELRITIX.AccessDevice.Attributes
{
    /// <summary>
    /// Only properties may carry this attribute, and by default at most once each. The class is
    /// internal, so only code in this assembly can name the type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class PropertyIdAttribute : Attribute
    {
        /// <summary>
        /// Set once by the constructor and never changed afterwards, so each tagged property keeps
        /// a fixed id.
        /// </summary>
        int _id;
        public PropertyIdAttribute(int id)
        {
            _id = id;
        }
        /// <summary>
        /// Exposed as a method rather than a property, so readers call PropertyId() on the
        /// attribute instance; for DeviceStatus it returns 5001.
        /// </summary>
        public int PropertyId()
        { return _id; }

    }
}
