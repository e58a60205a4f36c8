/*
 * Exception thrown by handlers whose XML document is used before Init has loaded it.
 */
namespace VELRITIX.AccessDevice.MediaCatalog.Exceptions
{
    public class HandlerNotInitedException : MediaCatalogControllerException
    {
        private string message;
        public HandlerNotInitedException (string message) : base(message)
        {
            this.message = message;
        }
    }
}
