using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;
using ICSharpCode.Core;

namespace MSTE.MultisetTemplateEditorUtilites
{
    /// <summary>
    /// Helpers around the feature copiers: which copier a template file belongs to, and the
    /// columns of the progress window's details.
    /// </summary>
    public static class CoperUtilites
    {
        /// <summary>
        /// The copier of the feature a single-file (XML) template holds: the one whose name, less
        /// its spaces, is the name of the file's root element ("Device Document Box" for
        /// DeviceDocumentBox), in any letter case. Null for a file that is no XML, for a
        /// multi-file template (it holds several features) and when no copier matches.
        /// </summary>
        public static IMultiSetCopier GetTemplateType(string fileName)
        {
            string rootName;
            try
            {
                using (XmlReader reader = XmlReader.Create(fileName))
                {
                    reader.MoveToContent();
                    rootName = reader.LocalName;
                }
            }
            catch (XmlException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }

            foreach (IMultiSetCopier copier in AddInTree.BuildItems("/Fenvevo/DeviceMultiSet/Copiers/ForMste", new Object(), false))
            {
                if (string.Equals(copier.Name.Replace(" ", string.Empty), rootName, StringComparison.OrdinalIgnoreCase))
                {
                    return copier;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the progress window's details to two columns: the file and its status.
        /// </summary>
        public static void SetProgressFileColumns(LoadingWindow loadingWindow)
        {
            ListView details = loadingWindow.DetailsList;
            details.Columns.Clear();
            details.Columns.Add(LocalizeManager.GetLocalized("progress_file"), 220);
            details.Columns.Add(LocalizeManager.GetLocalized("progress_status"), 220);
        }
    }
}
