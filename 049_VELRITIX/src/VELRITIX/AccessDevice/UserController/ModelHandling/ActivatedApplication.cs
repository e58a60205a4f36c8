/*
 * Mutable pair of an application name and an application number. The constructor sets both through
 * the properties. Nothing here checks or converts them, so either may be null.
 */
namespace VELRITIX.AccessDevice.UserController.ModelHandling
{
    public class ActivatedApplication
    {
        private string appName;
        private string appNumber;

        public string AppName
        {
            get { return this.appName; }
            set { this.appName = value; }
        }

        public string AppNumber
        {
            get { return this.appNumber; }
            set { this.appNumber = value; }
        }

        public ActivatedApplication(string applicationName, string applicationNumber)
        {
            this.AppName = applicationName;
            this.AppNumber = applicationNumber;
        }

    }
}
