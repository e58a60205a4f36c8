// Stand-in for the host program's API: the Fenvevo desktop program that loads part 111 as an
// add-in. That program is not rebuilt here; only the members part 111 calls are here. The
// services keep their feature's settings in the controllers part 111 reads, and read and write
// them as the feature's template document (see MultiSetService.cs).
using Fenvevo.Device.Controllers.DeviceAddressBookController;
using Fenvevo.Device.Controllers.DeviceAddressBookController.ValueObjects;
using Fenvevo.Device.Controllers.DocumentBoxController.ValueObjects;
using Fenvevo.Device.Controllers.UserController.ValueObjects;
using Fenvevo.Device.Services.MultiSetService;

namespace Fenvevo.Device.Services.DeviceMultiSetService.Services
{
    /// <summary>
    /// The address book feature's service; what it has read is in its source controller.
    /// </summary>
    public class AddressBookService : TemplateService
    {
        public MultiSetAddressBookController SourceController { get; } = new MultiSetAddressBookController();

        public override string Feature
        {
            get { return "AddressBook"; }
        }

        public override object Settings
        {
            get { return SourceController.Book; }
            set { SourceController.Book = (AddressBookValue)value; }
        }
    }

    /// <summary>
    /// The document box feature's service; what it has read is in its box controller, which holds
    /// boxes instead of asking a device.
    /// </summary>
    public class DocumentBoxService : TemplateService
    {
        public FakeDocBoxController FakeBoxController { get; } = new FakeDocBoxController();

        public override string Feature
        {
            get { return "DeviceDocumentBox"; }
        }

        public override object Settings
        {
            get { return FakeBoxController.Boxes; }
            set { FakeBoxController.Boxes = (BoxListValue)value; }
        }
    }

    /// <summary>
    /// The user list feature's service; what it has read is in its user controller, which holds
    /// users instead of asking a device.
    /// </summary>
    public class UserListService : TemplateService
    {
        public FakeUserController FakeUserController { get; } = new FakeUserController();

        public override string Feature
        {
            get { return "UserList"; }
        }

        public override object Settings
        {
            get { return FakeUserController.GetUserList(); }
            set { FakeUserController.Users = (UserListValue)value; }
        }
    }

    /// <summary>
    /// A document box controller over boxes held in memory rather than on a device.
    /// </summary>
    public class FakeDocBoxController
    {
        public BoxListValue Boxes { get; internal set; } = new BoxListValue();
    }

    /// <summary>
    /// A user controller over users held in memory rather than on a device.
    /// </summary>
    public class FakeUserController
    {
        internal UserListValue Users { get; set; } = new UserListValue();

        public int GetUsersCount()
        {
            return Users.Users.Count;
        }

        public UserListValue GetUserList()
        {
            return Users;
        }
    }
}
