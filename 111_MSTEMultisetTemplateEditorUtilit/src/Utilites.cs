using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace MSTE.MultisetTemplateEditorUtilites
{
    /// <summary>
    /// The editor's start options (OEM brands, help file) and the change of a template file from
    /// the command line. The options are read from the host program's AppContext: the data
    /// "MSTE.OemBrands" (brands, comma-separated) and the switches "MSTE.UseAllOemBrands" and
    /// "MSTE.AddJalrovikModelInOem". With none set the editor starts as the maker's own, not as an
    /// OEM's.
    /// </summary>
    public static class Utilites
    {
        private static bool? isAddJalrovikModelInOem;

        /// <summary>The OEM brands whose models are offered.</summary>
        public static List<string> GetOemBrand
        {
            get
            {
                var brands = new List<string>();
                string setting = AppContext.GetData("MSTE.OemBrands") as string;
                if (!string.IsNullOrEmpty(setting))
                {
                    foreach (string brand in setting.Split(','))
                    {
                        if (brand.Trim().Length > 0)
                        {
                            brands.Add(brand.Trim());
                        }
                    }
                }
                return brands;
            }
        }

        /// <summary>Whether the editor runs for OEM brands: when all or some brands are set.</summary>
        public static bool IsOem
        {
            get { return IsUseAllOemBrands || GetOemBrand.Count > 0; }
        }

        /// <summary>Whether every OEM brand of the model tables is offered.</summary>
        public static bool IsUseAllOemBrands
        {
            get
            {
                bool enabled;
                return AppContext.TryGetSwitch("MSTE.UseAllOemBrands", out enabled) && enabled;
            }
        }

        /// <summary>
        /// Whether the maker's own models are offered too in an OEM start. The user's choice in
        /// the dialogs replaces the configured value for the rest of the run.
        /// </summary>
        public static bool IsAddJalrovikModelInOem
        {
            get
            {
                if (isAddJalrovikModelInOem == null)
                {
                    bool enabled;
                    isAddJalrovikModelInOem = AppContext.TryGetSwitch("MSTE.AddJalrovikModelInOem", out enabled) && enabled;
                }
                return isAddJalrovikModelInOem.Value;
            }
            set { isAddJalrovikModelInOem = value; }
        }

        /// <summary>The editor's help file, beside the plug-in.</summary>
        public static string HelpFilePath
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(Utilites).Assembly.Location) ?? string.Empty, "MSTE.chm"); }
        }

        /// <summary>
        /// Puts the settings file <paramref name="template"/> into <paramref name="templateFile"/>
        /// as its feature <paramref name="feature"/>. A multi-file template (.zip) holds one file
        /// per feature, named after it ("AddressBook.xml"): that entry is replaced, or added. A
        /// single-file template is the feature's file itself, and is replaced.
        /// </summary>
        public static void ModifyTemplateFile(string templateFile, string template, string feature)
        {
            if (!".zip".Equals(Path.GetExtension(templateFile), StringComparison.OrdinalIgnoreCase))
            {
                File.Copy(template, templateFile, true);
                return;
            }

            string entryName = feature + ".xml";
            using (ZipArchive archive = ZipFile.Open(templateFile, ZipArchiveMode.Update))
            {
                foreach (ZipArchiveEntry entry in new List<ZipArchiveEntry>(archive.Entries))
                {
                    if (string.Equals(entry.FullName, entryName, StringComparison.OrdinalIgnoreCase))
                    {
                        entry.Delete();
                    }
                }
                archive.CreateEntryFromFile(template, entryName);
            }
        }
    }
}
