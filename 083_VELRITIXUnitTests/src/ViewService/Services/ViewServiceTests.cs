/*
 * Tests that the view service hands calls to its data access layers and returns what they give
 * back. Each test stubs one call on the mocked view data access, and for device info also on the
 * mocked device data access, then calls the service and checks the result. SetUp builds fresh
 * mocks and a fresh service before every test. It installs a mocked IoC container that serves a
 * Universal feature state and the device data access, since neither is passed to the service's
 * constructor. Null-view tests check that the service returns null when no view is found.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.View.Services;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node;
using Moq;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.UnitTests.ViewService.Services
{
    [TestFixture()]
    public class ViewServiceTests
    {
        Mock<IViewDataAccess> dataAccess;
        /// <summary>
        /// The logger is only handed to the service; no test checks what it logs.
        /// </summary>
        Mock<Microsoft.Extensions.Logging.ILogger<VELRITIX.Service.View.Services.ViewService>> _loggerMock;
        Mock<IRegistryClient> registryClient;
        Mock<IDeviceDataAccess> deviceDataAccess;
        /// <summary>
        /// This provider reaches the service only through the IoC container set up in SetUp.
        /// </summary>
        Mock<OBROVIK.Utility.FeatureSupport.IFeatureStateProvider> featureProvider;

        IViewService sut;

        [SetUp]
        public void SetUp()
        {
            _loggerMock = new Mock<Microsoft.Extensions.Logging.ILogger<VELRITIX.Service.View.Services.ViewService>>();
            registryClient = new Mock<IRegistryClient>();
            dataAccess = new Mock<IViewDataAccess>();
            featureProvider = new Mock<OBROVIK.Utility.FeatureSupport.IFeatureStateProvider>();
            deviceDataAccess = new Mock<IDeviceDataAccess>();

            // The static IoC holds this mock for the whole test run, but SetUp replaces it before
            // each test, so no stubs carry over between tests.
            Mock<IDependencyInjection> ioc = new Mock<IDependencyInjection>();
            // The Get stubs are added after registration. That works because the container keeps a
            // reference to this same mock object.
            IoC.CreateIoC(ioc.Object);
            // Stubs below that take a feature set expect Universal. If this changed, they would
            // not match and the loose mocks would return default values such as null, failing
            // those tests.
            featureProvider.Setup(da => da.GetFeatureState()).Returns(new FeatureState { FeatureSet = FeatureSet.Universal });
            ioc.Setup(o => o.Get<IFeatureStateProvider>()).Returns(featureProvider.Object);
            ioc.Setup(o => o.Get<IDeviceDataAccess>()).Returns(deviceDataAccess.Object);

            // The device data access is not a constructor argument. The service can only reach it
            // through the IoC setup above.
            sut = new VELRITIX.Service.View.Services.ViewService(_loggerMock.Object, registryClient.Object, dataAccess.Object);
        }

        #region ViewRegion

        [Test()]
        public void AddView_OnDefault()
        {
            var model = new DefaultViewModel();

            int? result = 1;

            // Moq matches the model argument against this same instance with Equals, together with
            // the literal id 1.
            dataAccess.Setup(o => o.AddView(model, 1)).Returns(result);

            int? response = this.sut.AddView(model, 1);

            ClassicAssert.AreEqual(result, response);
        }

        [Test()]
        public void EditView_OnDefault()
        {
            var model = new DefaultViewModel();

            bool result = true;

            dataAccess.Setup(o => o.EditView(model, 1)).Returns(result);

            bool response = this.sut.EditView(model, 1);

            ClassicAssert.AreEqual(result, response);
        }

        [Test()]
        public void CloneView_OnDefault()
        {
            var id = 1;

            int? result = 1;

            // The service call takes no feature set, yet the stub expects Universal. A pass
            // therefore shows the service adds the feature set it gets from the provider.
            dataAccess.Setup(o => o.CloneView(id, "en", FeatureSet.Universal)).Returns(result);

            int? response = this.sut.CloneView(id, "en");

            ClassicAssert.AreEqual(result, response);
        }

        [Test()]
        public void DeleteView_OnDefault()
        {
            var id = 1;

            bool result = true;

            dataAccess.Setup(o => o.DeleteView(id)).Returns(result);

            bool response = this.sut.DeleteView(id);

            ClassicAssert.AreEqual(result, response);
        }

        [Test()]
        public void GetView_OnDefault()
        {
            var id = 1;
            DefaultViewModel result = new DefaultViewModel {
                Id = 1,
                Name = "testView"
            };

            // GetView on the service takes only the id. The Universal argument again has to come
            // from the feature provider.
            dataAccess.Setup(o => o.GetView(id, FeatureSet.Universal)).Returns(result);

            var response = this.sut.GetView(id);

            // The same instance is expected back, so this also shows the service returns the model
            // without changing it.
            ClassicAssert.AreEqual(result, response);
        }

        [Test()]
        public void GetViews_OnDefault()
        {
            var id = 1;
            List<ViewModel> result = new List<ViewModel>
            {
                new DynamicViewModel {
                    Id = 1,
                    Name = "testView1"
                },
                new StaticViewModel {
                    Id = 2,
                    Name = "testView2"
                }
            };

            // The list mixes a dynamic and a static view to show that both kinds pass through
            // unchanged.
            dataAccess.Setup(o => o.GetViews(id)).Returns(result);

            var response = this.sut.GetViews(id);

            ClassicAssert.AreEqual(result, response);
        }

        [Test()]
        public void GetColumns_OnDefault()
        {
            var id = 1;
            ColumnsTypes[] result =
            {
                    ColumnsTypes.CreatedOn,
                    ColumnsTypes.CurrentMaintenanceCount
            };

            // Only column types for the Universal feature set are stubbed. Another set would
            // return null.
            dataAccess.Setup(o => o.GetColumns(id, FeatureSet.Universal)).Returns(result);

            var response = this.sut.GetColumns(id);

            ClassicAssert.AreEqual(result, response);
        }

        #endregion ViewRegion

        #region FolderRegion

        [Test()]
        public void AddFolder()
        {
            var name = "testFolder";
            int? parentViewId = 1;
            int result = 1;
            List<FolderNode> list = new List<FolderNode>
            {
                new FolderNode {Id = 1, Name = "testFolder1"}
            };

            // Folder 1 is both listed and reported as existing, which matches parentViewId 1, so a
            // parent lookup through either call succeeds.
            dataAccess.Setup(o => o.GetFolders()).Returns(list);
            dataAccess.Setup(o => o.FolderExist(1)).Returns(true);
            // The new folder id returned by the data layer, 1 here, is what the service is
            // expected to return.
            dataAccess.Setup(o => o.AddFolder(name, parentViewId)).Returns(result);

            var response = this.sut.AddFolder(name, parentViewId);

            ClassicAssert.AreEqual(result, response);
        }

        [Test()]
        public void DeleteFolder()
        {
            var id = 1;
            bool result = true;

            dataAccess.Setup(o => o.DeleteFolder(id)).Returns(result);

            bool response = this.sut.DeleteFolder(id);

            ClassicAssert.AreEqual(result, response);
        }

        [Test()]
        public void GetFolder()
        {
            var id = 1;

            FolderModel result = new FolderModel
            {
                Id = 1,
                Name = "testFolder"
            };

            dataAccess.Setup(o => o.GetFolder(id)).Returns(result);

            var response = this.sut.GetFolder(id);

            ClassicAssert.AreEqual(result, response);
        }

        [Test()]
        public void GetFolders()
        {
            List<FolderNode> list = new List<FolderNode>
            {
                new FolderNode {Id = 1, Name = "testFolder1"},
                new FolderNode {Id = 2, Name = "testFolder2"}
            };

            dataAccess.Setup(o => o.GetFolders()).Returns(list);

            var response = this.sut.GetFolders();

            ClassicAssert.AreEqual(list, response);
        }

        [Test()]
        public void RenameDeleteFolder()
        {
            var id = 1;
            string name = "testFolder3";
            bool result = true;

            // Renaming folder 1 to the new name is stubbed to succeed.
            dataAccess.Setup(o => o.RenameFolder(id, name)).Returns(result);

            var response = this.sut.RenameFolder(id, name);

            ClassicAssert.AreEqual(result, response);
        }

        #endregion FolderRegion

        [Test()]
        public void GetViewBaseInfo()
        {
            var id = 1;
            var view = new DefaultViewModel
            {
                Id = 1,
                Name = "testView"
            };
            // Only the length of this array matters: it gives the expected device count of 2.
            var deviceIds = new string[] { "deviceId1", "deviceId2" };

            // The expected info pairs the view name "testView" with the device count 2.
            var result = new DeviceViewInfo()
            {
                ViewName = view.Name,
                NumberOfDevices = deviceIds.Count()
            };

            dataAccess.Setup(o => o.GetView(id, FeatureSet.Universal)).Returns(view);
            // The count stub matches only this view instance, so the service must pass on the view
            // it got from GetView.
            deviceDataAccess.Setup(o => o.GetDeviceCount(view)).Returns(deviceIds.Count());

            var response = this.sut.GetViewBaseInfo(id);

            // The service builds a new info object, so its fields are compared one by one rather
            // than the objects themselves.
            ClassicAssert.AreEqual(result.NumberOfDevices, response.NumberOfDevices);
            ClassicAssert.AreEqual(result.ViewName, response.ViewName);
        }

        [Test()]
        public void GetViewBaseInfo_OnNullView()
        {
            var id = 1;
            DefaultViewModel view = null;

            // When the view lookup returns null, the service is expected to return null rather
            // than an info object.
            dataAccess.Setup(o => o.GetView(id, FeatureSet.Universal)).Returns(view);

            var response = this.sut.GetViewBaseInfo(id);

            ClassicAssert.AreEqual(null, response);
        }

        [Test()]
        public void GetViewDeviceIds()
        {
            var id = 1;
            var view = new DefaultViewModel
            {
                Id = 1,
                Name = "testView"
            };
            var deviceIds = new string[] { "deviceId1", "deviceId2" };

            dataAccess.Setup(o => o.GetView(id, FeatureSet.Universal)).Returns(view);
            // The ids are stubbed for the exact view instance returned by the GetView stub above.
            deviceDataAccess.Setup(o => o.GetDeviceIdsForView(view)).Returns(deviceIds);

            var response = this.sut.GetViewDeviceIds(id);

            // The expected ids are "deviceId1" and "deviceId2", in that order.
            ClassicAssert.AreEqual(deviceIds, response);
        }

        [Test()]
        public void GetViewDeviceIds_OnNullView()
        {
            var id = 1;
            DefaultViewModel view = null;

            // With no view found, the service is expected to return null rather than an empty list
            // of ids.
            dataAccess.Setup(o => o.GetView(id, FeatureSet.Universal)).Returns(view);

            var response = this.sut.GetViewDeviceIds(id);

            ClassicAssert.AreEqual(null, response);
        }
    }
}
