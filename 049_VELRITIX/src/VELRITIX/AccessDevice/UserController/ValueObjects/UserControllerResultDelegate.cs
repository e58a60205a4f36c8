namespace VELRITIX.AccessDevice.UserController.ValueObjects
{
    /// <summary>
    /// Called by a user controller once per processed item of a batch operation.
    /// </summary>
    public delegate void UserControllerResultDelegate(object sender, UserControllerResult result);
}
