// Stand-in for the host program's API: the Fenvevo desktop program that loads part 111 as an
// add-in. That program is not rebuilt here; only the members part 111 calls are here.
using Fenvevo.Device.Controllers.DeviceAddressBookController;
using Fenvevo.Device.Controllers.DocumentBoxController.ValueObjects;
using Fenvevo.Device.Controllers.UserController.ValueObjects;
using Fenvevo.Device.Services.MultiSetService;

namespace Fenvevo.Device.Services.DeviceMultiSetService.Services
{
    /// <summary>
    /// The address book feature's service; what it has read is in its source controller.
    /// </summary>
    public class AddressBookService : IMultiSetService
    {
        public MultiSetAddressBookController SourceController { get; } = new MultiSetAddressBookController();
    }

    /// <summary>
    /// The document box feature's service; what it has read is in its box controller, which holds
    /// boxes instead of asking a device.
    /// </summary>
    public class DocumentBoxService : IMultiSetService
    {
        public FakeDocBoxController FakeBoxController { get; } = new FakeDocBoxController();
    }

    /// <summary>
    /// The user list feature's service; what it has read is in its user controller, which holds
    /// users instead of asking a device.
    /// </summary>
    public class UserListService : IMultiSetService
    {
        public FakeUserController FakeUserController { get; } = new FakeUserController();
    }

    /// <summary>
    /// A document box controller over boxes held in memory rather than on a device.
    /// </summary>
    public class FakeDocBoxController
    {
        public BoxListValue Boxes { get; } = new BoxListValue();
    }

    /// <summary>
    /// A user controller over users held in memory rather than on a device.
    /// </summary>
    public class FakeUserController
    {
        private readonly UserListValue users = new UserListValue();

        public int GetUsersCount()
        {
            return users.Users.Count;
        }

        public UserListValue GetUserList()
        {
            return users;
        }
    }
}
