using System.IO;
using System.Reflection;
using System.Xml;

namespace UserControllerInternal
{
    /// <summary>
    /// Holds the catalogue document of a model loader. The file path is relative to the
    /// assembly's folder and set by the subclass constructor.
    /// </summary>
    internal class UserModelLoaderBase
    {
        protected XmlDocument _data;
        protected string _filePath = string.Empty;

        /// <summary>
        /// Loads the catalogue of the given loader once; a missing file throws
        /// FileNotFoundException.
        /// </summary>
        protected static void DataInitialize(UserModelLoaderBase loader)
        {
            if (loader._data != null)
            {
                return;
            }

            var folder = Path.GetDirectoryName(typeof(UserModelLoaderBase).GetTypeInfo().Assembly.Location);
            var file = new FileInfo(Path.Combine(folder!, loader._filePath));
            if (!file.Exists)
            {
                throw new FileNotFoundException("exc_user_file_not_found", file.FullName);
            }

            var document = new XmlDocument();
            using (var stream = File.OpenRead(file.FullName))
            {
                document.Load(stream);
            }

            loader._data = document;
        }
    }
}
