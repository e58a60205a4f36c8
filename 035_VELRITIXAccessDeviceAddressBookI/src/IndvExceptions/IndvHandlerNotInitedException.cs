/*
 * Exception that, when built with a message, hands it to the base and also keeps a copy in a
 * private field; the parameterless constructor leaves that field null.
 */
namespace VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions
{
    public class IndvHandlerNotInitedException : IndvAddressBookControllerException
    {
        #region Fields

        string _property;

        #endregion

        #region Constructors

        public IndvHandlerNotInitedException()
        {
        }

        public IndvHandlerNotInitedException(string message)
            : base(message)
        {
            this._property = message;
        }

        #endregion
    }
}
