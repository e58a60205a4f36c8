/*
 * Loads, once per process, a mapping from each brand's model names to the models' own names out of
 * an embedded XML file, and keeps it for all callers. The first read of Instance builds a handler,
 * has the parser feed it each element through StartElement, and stores it; a brand element opens a
 * per-brand dictionary that the model elements after it fill.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Common.XMLParser;

namespace VELRITIX.AccessDevice.DeviceController
{
    public partial class ModelHandler
    {
        /// <summary>
        /// Names under which other brands sell the models: brand to (brand's model name to own
        /// model name), from def/common/oem-model.xml
        /// (&lt;brand name="..."&gt;&lt;model name="..." model="..."/&gt;&lt;/brand&gt;).
        /// </summary>
        public class OemModelHandler : DefaultHandler
        {
            private static readonly object instanceLock = new object();
            private static OemModelHandler instance;
            private Dictionary<string, string> currentBrand;

            protected OemModelHandler()
            {
            }

            public static OemModelHandler Instance
            {
                get
                {
                    // The lock covers the null check and the parse, so concurrent first readers
                    // wait; if Parse throws, instance stays null and the next read tries again.
                    lock (instanceLock)
                    {
                        if (instance == null)
                        {
                            var handler = new OemModelHandler();
                            string file = EmbeddedOrNull(Path.Combine(COMMON_FOLDER_PATH, "oem-model.xml"));
                            // A missing file still stores a handler with an empty mapping, so the
                            // file is never looked for again.
                            if (file != null)
                            {
                                new CreateParser(handler).Parse(file);
                            }
                            instance = handler;
                        }
                        return instance;
                    }
                }
            }

            public Dictionary<string, Dictionary<string, string>> OemToJalrovikModelNameMapping { get; } = new Dictionary<string, Dictionary<string, string>>();

            public override void StartElement(XmlReader reader)
            {
                string name = reader.GetAttribute("name");
                if (name == null)
                {
                    return;
                }
                if (reader.Name == "brand")
                {
                    // A brand name seen again reuses its dictionary, so repeated brand elements
                    // merge.
                    if (!OemToJalrovikModelNameMapping.TryGetValue(name, out currentBrand))
                    {
                        currentBrand = new Dictionary<string, string>();
                        OemToJalrovikModelNameMapping[name] = currentBrand;
                    }
                }
                else if (reader.Name == "model" && currentBrand != null)
                {
                    // Models before any brand are dropped, a repeated model name keeps the last
                    // value, and a missing model attribute stores null. Example: brand X holding
                    // model name A, model B gives mapping[X][A] = B.
                    currentBrand[name] = reader.GetAttribute("model");
                }
            }
        }
    }
}
