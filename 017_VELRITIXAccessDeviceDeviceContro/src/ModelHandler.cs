/*
 * Provides one process-wide lookup service for device models. It parses XML definition files into
 * tables of models, operator class names, per-property logic entries, paper sizes and data tables,
 * and answers queries against them. getModelHandler creates the single instance under a lock and
 * runs init. init loads the operator names and the model table before any logic table, because
 * getLogic first resolves a Model and then looks up its logic table by that model's device file.
 * Logic and data tables are cached in synchronized hashtables on first use, and the JALROVIK and
 * GENERIC logic tables are preloaded. loadPaperSizeTable is called before every paper size query.
 */
using OBROVIK.Utility.Resources;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using VELRITIX.AccessDevice.DeviceController.Core.Common.XMLParser;
using System.Reflection;

namespace VELRITIX.AccessDevice.DeviceController
{
    public partial class ModelHandler
    {

        #region Constructor

        /// <summary>
        /// Protected, so callers obtain the instance through getModelHandler, which also runs init.
        /// Until init has run, every table field is null.
        /// </summary>
        protected ModelHandler()
        {
        }
        #endregion

        /// <summary>
        /// The order matters: loadModelTable must fill modelTable before the preload reads it, and
        /// loadedLogicTableList must exist before loadLogicTable stores into it.
        /// </summary>
        protected void init()
        {
            loadOperatorName();
            loadModelTable();

            loadedLogicTableList = Hashtable.Synchronized(new Hashtable(2));

            //Preload LogicTable
            Model mdl = (Model)modelTable[MODEL_JALROVIK];
            // A missing JALROVIK or GENERIC entry in the model file skips its preload instead of
            // failing init.
            if (mdl != null)
            {
                loadLogicTable(mdl);
            }
            mdl = (Model)modelTable[MODEL_GENERIC];
            if (mdl != null)
            {
                loadLogicTable(mdl);
            }

            // Starts empty. loadDataTable adds each data table the first time getTableData or
            // getTable asks for its id.
            dataTableList = Hashtable.Synchronized(new Hashtable(0));
        }
        #region public PaperSizeMapList property
        /// <summary>
        /// Make available to other classes the papersize name, in-char size and mili size dictionary.
        /// </summary>
        public virtual ArrayList PaperSizeMapList
        {
            get
            {
                // A new two-element list is built on every call. Index 0 holds paperSizeNameList
                // and index 1 holds paperSizeNameListMili, so callers depend on that order. The
                // sorted lists are added by reference, not copied.
                ArrayList paperSizeMaplist = ArrayList.Synchronized(new ArrayList(2));

                this.loadPaperSizeTable();

                paperSizeMaplist.Add(paperSizeNameList);
                paperSizeMaplist.Add(paperSizeNameListMili);

                return paperSizeMaplist;
            }
        }
        #endregion

        public Hashtable ModelTable
        {
            get
            {
                return modelTable;
            }
        }

        private static ModelHandler instance = null;

        /// <summary>
        /// Directory of the assembly that contains ModelHandler.
        /// </summary>
        public static string root = Path.GetDirectoryName(typeof(ModelHandler).GetTypeInfo().Assembly.Location);

        protected static string COMMON_FOLDER_PATH = Path.Combine("def", "common");
        private const string DEV = "dev";
        private const string GATEWAY = "gateway";

        /// <summary>
        /// getOperatorName puts one of these two prefixes in front of the operator name to form the
        /// full type name.
        /// </summary>
        private const string OP_PACKAGE_PATH = "VELRITIX.AccessDevice.DeviceController.Operators.";
        private const string OP_GATEWAY_PACKAGE_PATH = "VELRITIX.AccessDevice.DeviceController.GatewayOperators.";

        protected const string MODEL_JALROVIK = "JALROVIK";
        protected const string MODEL_GENERIC = "GENERIC";

        protected const int MH_FILE_NOT_FOUND = 16842753;
        protected const int MH_INSTANCE_NOT_FOUND = 16842754;
        protected const int MH_INVALID_PARAMETER = 33619971;

        private Hashtable operatorNameTable;
        protected Hashtable loadedLogicTableList;
        protected Hashtable modelTable;
        private SortedList paperSizeNameListMili;
        private SortedList paperSizeNameList;
        private Hashtable paperSizeCodeTable;
        private Hashtable dataTableList;

        /// <summary>
        /// Guards only the creation of the singleton, not later reads of the tables.
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// Returns the single ModelHandler instance, creating and initializing it on first use.
        /// </summary>
        /// <returns>ModelHandler instance</returns>
        public static ModelHandler getModelHandler()
        {
            // init runs inside the lock, so a second thread waits until the first has finished
            // initializing. No caller of this method ever sees a half-initialized instance.
            lock (_lock)
            {
                if (instance == null)
                {
                    instance = new ModelHandler();
                    instance.init();
                }
                return instance;
            }

        }

        /// <summary>
        /// Gets the logicType for the parameter propId.
        /// </summary>
        /// <param name="propID">Id to get the logicType.</param>
        /// <param name="modelName">logicType of the modelName</param>
        /// <returns>The type of the logic table.</returns>
        public virtual int getLogicType(int propID, string modelName)
        {
            // The result is -1 when the model has no entry for the property. It is 0 when the
            // entry's access is "na", and otherwise the entry's type. For example, an entry with
            // access "na" and type 3 yields 0.
            int ret = -1;
            Logic logic = getLogic(propID, modelName);

            if (logic != null)
            {
                if (logic.access.Equals("na"))
                {
                    ret = 0;
                }
                else
                {
                    ret = logic.type;
                }
            }
            else
            {
                ret = -1;
            }
            return ret;
        }

        ///<summary>Gets the logic attribute</summary>
        ///<param name="propID">property id</param>
        ///<param name="modelName">the name of model</param>
        ///<returns>logic attribute</returns>
        public string getWsdlAccess(int propID, string modelName)
        {
            Logic logic = getLogic(propID, modelName);

            if (logic != null)
            {
                // "na" is returned both when the property has no entry and when its WsdlAccess is
                // null, so callers cannot tell these two cases apart.
                return logic.WsdlAccess ?? "na";
            }
            else
            {
                return "na";
            }
        }

        ///<summary>Gets where the web service controller finds the property, or null</summary>
        public string getWsdlEntry(int propID, string modelName)
        {
            // Null when the property has no logic entry or the entry has no WsdlEntry.
            return getLogic(propID, modelName)?.WsdlEntry;
        }

        public virtual string getLogicAttribute(int propID, string modelName)
        {
            Logic logic = getLogic(propID, modelName);

            if (logic != null)
            {
                // The raw access string, which getLogicType compares against "na".
                return logic.access;
            }
            else
            {
                return null;
            }
        }

        ///<summary>Get Operator object's full name for the propId.</summary>
        ///<param name="propId">Property Id.</param>
        ///<returns>Object's name including package name.</returns>
        public virtual string getOperatorName(int propId)
        {
            // operatorNameTable is keyed by decimal strings, so propId 42 is looked up as "42".
            string sPropId = Convert.ToString(propId);
            string operatorName;

            //Look operator by propId first
            if ((operatorName = (string)operatorNameTable[sPropId]) == null)
            {
                //Look operator by category
                if (propId < 0)
                {
                        return null;
                }
                else if ((propId & 0x00100000) != 0)
                {
                    // Category fallback: the first matching bit wins, so an id with both bits set
                    // uses the 0x00100000 entry. For example, id 0x00100005 (1048581), if it has
                    // no entry of its own, uses the entry keyed "1048576".
                    operatorName = (string)operatorNameTable[Convert.ToString(0x00100000)];
                }
                else if ((propId & 0x00200000) != 0)
                {
                    operatorName = (string)operatorNameTable[Convert.ToString(0x00200000)];
                }
                else
                {
                        return null;
                }
            }

            // Ids above 10000000 get the gateway prefix; all others get the plain operator prefix.
            // For example, 10000001 resolves under GatewayOperators.
            var result = new StringBuilder(propId > 10000000 ? OP_GATEWAY_PACKAGE_PATH : OP_PACKAGE_PATH);
            result.Append(operatorName);
            return result.ToString();
        }

        ///<summary>Gets the name of the paper size by the code.</summary>
        ///<param name="code">the code to search.</param>
        ///<returns>name of the paper size.</returns>
        ///<seealso cref="ModelHandler.PaperSizeHandler"/>
        public virtual string getPaperSize(int code)
        {
            // A NullReferenceException, such as the one raised when paperSizeCodeTable was never
            // set, is turned into a null result. An unknown code also yields null.
            try
            {
                this.loadPaperSizeTable();
                return (string)paperSizeCodeTable[code];
            }
            catch (NullReferenceException)
            {
                return null;
            }
        }

        ///<summary>Gets the code of the paper size by the name.</summary>
        ///<param name="name">the name to search.</param>
        ///<returns>paper size code.</returns>
        ///<seealso cref="ModelHandler.PaperSizeHandler" />
        public virtual int getPaperSizeCode(string name)
        {
            try
            {
                this.loadPaperSizeTable();

                // Keys are int codes. Both ContainsValue and the loop scan every entry. With
                // duplicate names, the key returned is whichever the Hashtable enumerates first,
                // and that order is unspecified.
                if (paperSizeCodeTable.ContainsValue(name))
                {
                    foreach (DictionaryEntry entry in paperSizeCodeTable)
                    {
                        if ((string)entry.Value == name)
                        {
                            return (int)entry.Key;
                        }
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
            // 0 means the name was not found or the table was unavailable.
            return 0;
        }

        ///<summary>Gets the value of the key from TableData.</summary>
        ///<param name="propId">the id to search.</param>
        ///<param name="key">the key to be looked up.</param>
        ///<returns>value associated with the key.</returns>
        ///<seealso cref="ModelHandler.DataTableHandler" />
        public virtual string getTableData(int propId, string key)
        {
            // The string form of the id is the cache key, the same form loadDataTable stores
            // under.
            string sPropId = Convert.ToString(propId);
            Hashtable dataTable = (Hashtable)dataTableList[sPropId];

            if (dataTable == null)
            {
                dataTable = loadDataTable(sPropId);
            }
            if (dataTable != null)
                return (string)dataTable[key];
            else
                return null;
        }

        ///<summary>Gets the Hashtable by its ID.</summary>
        ///<param name="propId"> the id to search.</param>
        ///<returns>Hashtable Object.</returns>
        public virtual Hashtable getTable(int propId)
        {
            string sPropId = Convert.ToString(propId);
            Hashtable dataTable = (Hashtable)dataTableList[sPropId];

            if (dataTable == null)
            {
                dataTable = loadDataTable(sPropId);
            }
            if (dataTable == null)
            {
                return null;
            }
            else
            {
                // Returns a synchronized shallow copy, so callers can add or remove keys without
                // changing the cached table. The values themselves are shared.
                return Hashtable.Synchronized(new Hashtable(dataTable));
            }
        }

        protected virtual Hashtable loadDataTable(string propId)
        {
            //Make Handler.
            DataTableHandler dataHandler = new DataTableHandler(this, propId);
            Hashtable dataTable = null;

            try
            {
                //Parse xml data file.
                CreateParser parser = new CreateParser(dataHandler);
                System.Type thisType = GetType();
                // With no file name, parsing is skipped and whatever DataTable the handler holds
                // is cached as is.
                if (dataHandler.Filename != null)
                {
                    parser.Parse(dataHandler.Filename);
                }
                dataTable = dataHandler.DataTable;
                // Stored under the string id so that later getTableData and getTable calls find it
                // without reparsing.
                dataTableList[propId] = dataTable;
            }
            catch (NullReferenceException)
            {
                System.Type thisType = GetType();
                _ = (new System.Uri(System.IO.Path.GetFullPath(dataHandler.Filename))) == (System.Uri)null;
            }

            // Null when a NullReferenceException occurred before the table was read from the
            // handler.
            return dataTable;
        }

        protected void loadOperatorName()
        {
            // The table is replaced on every call, so calling this again discards the earlier
            // operator names before the file is parsed.
            operatorNameTable = Hashtable.Synchronized(new Hashtable());
            OperatorHandler opHandler = new OperatorHandler();
            CreateParser parser = new CreateParser(opHandler);
            System.Type thisType = GetType();
            if (opHandler.FileName != null)
            {
                parser.Parse(opHandler.FileName);
            }
        }

        protected virtual void loadModelTable()
        {
            // Reset to an empty synchronized table before parsing. getModel and init read from it
            // afterwards.
            modelTable = Hashtable.Synchronized(new Hashtable());
            ModelGroupHandler groupHandler = new ModelGroupHandler(this);
            CreateParser parser = new CreateParser(groupHandler);
            System.Type thisType = GetType();
            if (groupHandler.FileName != null)
            {
                parser.Parse(groupHandler.FileName);
            }
        }

        protected virtual Logic getLogic(int propID, string modelName)
        {
            Model model = getModel(modelName);
            // Logic tables are cached per device file, so models that share a file also share one
            // table.
            Hashtable logicTable = (Hashtable)loadedLogicTableList[model.devFile];

            if (logicTable == null)
            {
                logicTable = loadLogicTable(model);
            }
            // Entries are keyed by the decimal string of the property id. A missing entry yields
            // null, which the public getters treat as "no logic".
            return (Logic)logicTable[Convert.ToString(propID)];
        }

        ///<summary>Gets the model by its name, falling back to the OEM mapping and then to the generic model.</summary>
        ///<param name="modelName">the name of model</param>
        ///<returns>Model object.</returns>
        public virtual Model getModel(string modelName)
        {
            Model model = null;

            // A null name goes straight to the GENERIC model.
            if (modelName == null)
            {
                model = (Model)modelTable[MODEL_GENERIC];
                return model;
            }

            model = (Model)modelTable[modelName];
            if (model == null)
            {
                // Used only when the name is not itself a key in modelTable. The first brand whose
                // mapping contains the name decides the target model name, and later brands are
                // not checked.
                foreach (KeyValuePair<string, Dictionary<string, string>> brand in OemModelHandler.Instance.OemToJalrovikModelNameMapping)
                {
                    if (brand.Value.ContainsKey(modelName))
                    {
                        string jalrovikModelName = brand.Value[modelName];
                        model = (Model)modelTable[jalrovikModelName];
                        break;
                    }
                }
            }
            // This also covers a mapped name that is absent from modelTable. For example, a name M
            // mapped to N, with no model N loaded, ends up on GENERIC.
            if (model == null)
            {
                model = (Model)modelTable[MODEL_GENERIC];
            }
            return model;
        }

        public virtual Hashtable loadLogicTable(Model model)
        {
            // The dev file is loaded first and the gateway entries are copied over it, so a
            // gateway entry replaces a dev entry with the same property key.
            Hashtable logicTable = loadLogicTableFile(model.DevFile, DEV);
            Hashtable gatewayTable = loadLogicTableFile(model.DevFile, GATEWAY);

            foreach (object key in gatewayTable.Keys)
            {
                logicTable[key] = gatewayTable[key];
            }
            // The merged table is cached under the device file, so getLogic reuses it instead of
            // reparsing both files.
            loadedLogicTableList[model.DevFile] = logicTable;
            return (Hashtable)loadedLogicTableList[model.DevFile];
        }

        private Hashtable loadLogicTableFile_Placeholder_Unused()
        {
            return null;
        }
    }
}
