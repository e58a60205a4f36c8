/*
 * Gives the model handlers a shared way to load their XML configuration once, from a path relative
 * to the directory of the executing assembly.
 */
namespace VELRITIX.AccessDevice.JobController.ModelHandling
{
    using System.IO;
    using System.Reflection;
    using System.Xml;

    using JobListing;

    public class BaseHandler
    {
        protected string HANDLER_FILENAME = string.Empty;

        protected XmlDocument document;

        /// <summary>
        /// Loads the file named by HANDLER_FILENAME on the first call and keeps that document
        /// afterwards, so later calls return true without reading again. A missing file throws
        /// FileNotFoundException carrying the full path.
        /// </summary>
        public bool Init()
        {
            if (this.document == null)
            {
                FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
                FileInfo file = new FileInfo(Path.Combine(fi.Directory.FullName, HANDLER_FILENAME));

                if (!file.Exists)
                {
                    throw new System.IO.FileNotFoundException("Job Models file located at '" + file.FullName + "' not found.");
                }

                this.document = new XmlDocument();
                this.document.Load(file.FullName);

                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Always throws NotInitedException; callers use it as the guard when the document is still
        /// null.
        /// </summary>
        protected void ThrowNotInitedException(BaseHandler handler)
        {
            throw new NotInitedException("Not Inited");
        }
    }
}
