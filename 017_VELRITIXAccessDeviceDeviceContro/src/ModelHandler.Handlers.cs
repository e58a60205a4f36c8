using System;
using System.Collections;
using System.IO;
using System.Xml;
using OBROVIK.Utility.Resources;
using VELRITIX.AccessDevice.DeviceController.Core.Common.XMLParser;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// The definition files of the model tables, embedded under def/: common/operator.xml (property
    /// ID to operator class), common/model-group.xml (models and their definition files),
    /// dev/&lt;devFile&gt;.xml and gateway/&lt;devFile&gt;.xml (logic tables), common/paper-size.xml
    /// and common/data-&lt;propId&gt;.xml (data tables). A file that is not embedded reads as empty.
    /// </summary>
    public partial class ModelHandler
    {
        private static readonly EmbeddedResourceManager definitions = new EmbeddedResourceManager(typeof(ModelHandler).Assembly);

        /// <summary>
        /// The path when the file is embedded, else null.
        /// </summary>
        protected static string EmbeddedOrNull(string path)
        {
            return definitions.IsFileExists(Path.GetFileName(path), Path.GetDirectoryName(path)) ? path : null;
        }

        protected virtual Hashtable loadLogicTableFile(string devFile, string kind)
        {
            var handler = new LogicTableHandler();
            string file = devFile == null ? null : EmbeddedOrNull(Path.Combine("def", kind, devFile + ".xml"));
            if (file != null)
            {
                new CreateParser(handler).Parse(file);
            }
            return Hashtable.Synchronized(handler.GetResult());
        }

        /// <summary>
        /// Loads the paper size table once: code to name, and name to size in inches and in mm.
        /// </summary>
        protected virtual void loadPaperSizeTable()
        {
            lock (_lock)
            {
                if (paperSizeCodeTable != null)
                {
                    return;
                }
                var handler = new PaperSizeHandler();
                string file = EmbeddedOrNull(Path.Combine(COMMON_FOLDER_PATH, "paper-size.xml"));
                if (file != null)
                {
                    new CreateParser(handler).Parse(file);
                }
                paperSizeNameList = SortedList.Synchronized(handler.Inch);
                paperSizeNameListMili = SortedList.Synchronized(handler.Mili);
                paperSizeCodeTable = Hashtable.Synchronized(handler.GetResult());
            }
        }

        /// <summary>
        /// &lt;operator id="5003" class="ModelNameOp"/&gt;: fills the operator name table of the
        /// handler being initialized.
        /// </summary>
        protected class OperatorHandler : DefaultHandler
        {
            public string FileName { get; } = EmbeddedOrNull(Path.Combine(COMMON_FOLDER_PATH, "operator.xml"));

            public override void StartElement(XmlReader reader)
            {
                if (reader.Name == "operator" && reader.GetAttribute("id") != null)
                {
                    getModelHandler().operatorNameTable[reader.GetAttribute("id")] = reader.GetAttribute("class");
                }
            }
        }

        /// <summary>
        /// &lt;model name="..." dev="..." ui="..." flag="..." vid="..." mid="..."/&gt;: one entry of
        /// the model table per model.
        /// </summary>
        protected class ModelGroupHandler : DefaultHandler
        {
            private readonly ModelHandler parent;

            public ModelGroupHandler(ModelHandler parent)
            {
                this.parent = parent;
            }

            public string FileName { get; } = EmbeddedOrNull(Path.Combine(COMMON_FOLDER_PATH, "model-group.xml"));

            public override void StartElement(XmlReader reader)
            {
                string name = reader.GetAttribute("name");
                if (reader.Name != "model" || name == null)
                {
                    return;
                }
                int.TryParse(reader.GetAttribute("vid"), out int vid);
                int.TryParse(reader.GetAttribute("mid"), out int mid);
                parent.modelTable[name] = new Model
                {
                    Name = name,
                    DevFile = reader.GetAttribute("dev"),
                    UiFile = reader.GetAttribute("ui"),
                    FlagFile = reader.GetAttribute("flag"),
                    Vid = vid,
                    Mid = mid
                };
            }
        }

        /// <summary>
        /// &lt;entry key="..." value="..."/&gt; of the data table of one property.
        /// </summary>
        protected class DataTableHandler : DefaultHandler
        {
            public DataTableHandler(ModelHandler parent, string propId)
            {
                Filename = EmbeddedOrNull(Path.Combine(COMMON_FOLDER_PATH, "data-" + propId + ".xml"));
            }

            public string Filename { get; }

            public Hashtable DataTable
            {
                get { return Hashtable.Synchronized(parsedTableFromXML); }
            }

            public override void StartElement(XmlReader reader)
            {
                if (reader.Name == "entry" && reader.GetAttribute("key") != null)
                {
                    parsedTableFromXML[reader.GetAttribute("key")] = reader.GetAttribute("value");
                }
            }
        }

        /// <summary>
        /// &lt;logic id="5003" type="1" access="ro" wsdl="na"/&gt;: how a model reaches a
        /// property (entry: where the web service controller finds it); the table is keyed by the
        /// decimal property ID.
        /// </summary>
        private class LogicTableHandler : DefaultHandler
        {
            public override void StartElement(XmlReader reader)
            {
                string id = reader.GetAttribute("id");
                if (reader.Name != "logic" || id == null)
                {
                    return;
                }
                int.TryParse(reader.GetAttribute("type"), out int type);
                parsedTableFromXML[id] = new Logic
                {
                    type = type,
                    access = reader.GetAttribute("access") ?? "na",
                    WsdlAccess = reader.GetAttribute("wsdl"),
                    WsdlEntry = reader.GetAttribute("entry")
                };
            }
        }

        /// <summary>
        /// &lt;paper-size code="..." name="..." inch="..." mili="..."/&gt;.
        /// </summary>
        private class PaperSizeHandler : DefaultHandler
        {
            public SortedList Inch { get; } = new SortedList();

            public SortedList Mili { get; } = new SortedList();

            public override void StartElement(XmlReader reader)
            {
                string name = reader.GetAttribute("name");
                if (reader.Name != "paper-size" || name == null || !int.TryParse(reader.GetAttribute("code"), out int code))
                {
                    return;
                }
                parsedTableFromXML[code] = name;
                Inch[name] = reader.GetAttribute("inch");
                Mili[name] = reader.GetAttribute("mili");
            }
        }
    }
}
