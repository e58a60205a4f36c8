/*
 * Builds the column-name-to-formatter table for size profile export and import, in the same
 * constructor-then-Initialize order as the media group mapper. Value columns use a shared default
 * formatter that writes null as an empty string and reads text back unchanged. The three
 * Dimension_*Supported flag columns share one BooleanFormater built from two label keys.
 */
using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using OBROVIK.Utility.Common.Email.Abstract;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DeviceMediaCatalog
{
    class SizeProfileColumnMapper
    {
        private SizeProfileObj _sizeProfileObj;
        private List<ExportSizeProfileModel> _dataSource;
        private ILanguageLocalizer _languageLocalizer;
        PropertyInfo[] _properties;

        private FormulaFormater<object> defaultColumnFormater = new FormulaFormater<object>(value => value == null ? string.Empty : value.ToString(), text => text);
        private IDictionary<string, IColumnFormater> columnFormaters = new Dictionary<string, IColumnFormater>();

        public SizeProfileColumnMapper(List<ExportSizeProfileModel> dataSource, ILanguageLocalizer languageLocalizer, PropertyInfo[] properties)
        {
            _dataSource = dataSource;
            _languageLocalizer = languageLocalizer;
            _properties = properties;

            Initialize();
        }

        public IDictionary<string, IColumnFormater> GetColumnFormatters()
        {
            return columnFormaters;
        }

        public IDictionary<string, IImportFormater> ToImportFormatters()
        {
            // Produces a new dictionary on each call; any formatter that is not an IImportFormater
            // becomes a null value.
            return columnFormaters.ToDictionary(kvp => kvp.Key, kvp => kvp.Value as IImportFormater);
        }

        private void Initialize()
        {
            // Created once per Initialize call and shared by the three Supported columns, with the
            // yes label passed first and the no label second.
            var BooleanFormater = new BooleanFormater("str_lbl_Yes", "str_lbl_No");

            Add_Formater("Size_list", defaultColumnFormater);
            Add_Formater("Dimension_unitSupported", BooleanFormater);
            Add_Formater("Dimension_unit", defaultColumnFormater);
            Add_Formater("Dimension_xSupported", BooleanFormater);
            Add_Formater("Dimension_x", defaultColumnFormater);
            Add_Formater("Dimension_ySupported", BooleanFormater);
            Add_Formater("Dimension_y", defaultColumnFormater);
            Add_Formater("Size_profile_id", defaultColumnFormater);
        }

        private void Add_Formater(string key, IColumnFormater value)
        {
            // A duplicate key makes Dictionary.Add throw, so each column name may be registered
            // only once.
            columnFormaters.Add(key, value);
        }
    }
}
