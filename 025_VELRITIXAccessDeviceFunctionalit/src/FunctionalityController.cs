/*
 * Logs in to a device, reads its HyPAS application list, converts it to domain objects and logs
 * out again. The constructor builds a login controller and a HyPAS controller from the device
 * parameters. GetFunctionalityInfo uses them in order: login, then fetch and convert, then logout
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.HyPASController;
using VELRITIX.AccessDevice.HyPASController.Helpers.ObrovikConverters;
using VELRITIX.AccessDevice.HyPASController.Types;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.HyPASApplications;

using Microsoft.Extensions.Logging;

using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.FunctionalityController
{
	public class FunctionalityController : IFunctionalityController
	{
		private readonly ILoginController _loginController;
		private readonly IHyPASController _hypasController;
		private static readonly ILogger<FunctionalityController> Logger = OBROVIK.Utility.Common.Log.Logger.Create<FunctionalityController>();
		/// <summary>
		/// Resolved once, when the type is first used, so the IoC container must already hold an
		/// IFeatureStateProvider by then.
		/// </summary>
		private static readonly bool _isProdBuild = IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet ==FeatureSet.Production;

		public FunctionalityController(DeviceAdaptorParams deviceAdaptorParams, bool isWsdlSupportedInterface = true)
		{
			// A null BaseModelName falls back to ModelName, and both controllers are chosen by the
			// resulting name.
			var baseModelName = deviceAdaptorParams.BaseModelName ?? deviceAdaptorParams.ModelName;
			var userValue = new UserValue(deviceAdaptorParams.LoginUserName, deviceAdaptorParams.LoginPassword); 		
			
			var adaptorParams = new AdaptorParams(deviceAdaptorParams);
			_loginController = LoginController.GetLoginController(adaptorParams, baseModelName, string.Empty);
			_hypasController = HyPASBaseController.GetController(baseModelName, userValue, adaptorParams, 5, 60, OBROVIK.Utility.Common.Log.Logger.Create<HyPASBaseController>(), isWsdlSupportedInterface);
		}

		/// <summary>
		/// Returns null if anything throws while fetching or converting, so callers must handle a
		/// null result as well as a null HyPasApplications.
		/// </summary>
		public FunctionalityInfo GetFunctionalityInfo()
		{
			var functionalityInfo = new FunctionalityInfo();
			USERTOKEN_ENTRY userToken = null;
			try
			{
				// Login returns null instead of throwing when it fails, so the fetch below still
				// runs, with a null token.
				userToken = Login();

				functionalityInfo.HyPasApplications = GetHyPasApplications(userToken);
				
				return functionalityInfo;
			}
			catch (Exception ex)
			{
				Logger.LogError(ex, "GetFunctionalityInfo: Exception occurred during getting HyPAS applications");
			}
			finally
			{
				// Runs on both the success and the exception path; when login produced no token,
				// Logout only logs a warning.
				Logout(userToken);
			}

			// Reached only after an exception has been caught and logged.
			return null;
		}

		private USERTOKEN_ENTRY Login()
		{
			Logger.LogDebug("Login(): Started");

			try
			{
				var loginResult = _loginController.Login(true);

				if (loginResult.ResultCode == LoginResult.LoginResultCodeType.Success)
				{
					Logger.LogDebug("Login(): Login performed successfully");

					return loginResult.UserToken;
				}

				// A login result that is not Success gives a null token, the same outcome as an
				// exception.
				Logger.LogWarning("Login(): Login failed. Result code = " + loginResult.ResultCode);
				return null;
			}
			catch (Exception e)
			{
				Logger.LogError("Login(): Exception occurred during login: " + e);
				return null;
			}
		}

		private void Logout(USERTOKEN_ENTRY token)
		{
			Logger.LogDebug("Logout(): Started");

			// A null token means there is no session to close, so the controller is not called.
			if (token == null)
			{
				Logger.LogWarning("Logout(): Provided token is empty");
				return;
			}

			try
			{
				_loginController.Logout(token);
			}
			catch (Exception e)
			{
				Logger.LogError("Logout(): Exception occurred during logout: " + e);
			}

			Logger.LogDebug("Logout(): Finished");
		}

		private List<HyPASApplication> GetHyPasApplications(USERTOKEN_ENTRY userToken)
		{
			Logger.LogDebug("GetHyPasApplications(): Start obtaining applications");
			
			// Exceptions from the controller are not caught here; they reach GetFunctionalityInfo.
			var applications = _hypasController.GetApplications(userToken);
			
			Logger.LogDebug("GetHyPasApplications(): Start converting values");
			var hypasConverter = new HyPASConverter();
			//convert into target type
			var convertedApplications = applications?.Select(x => hypasConverter.Convert(x)).
			ToList();

			Logger.LogDebug("GetHyPasApplications(): Applications list converted and is ready to use");

			return convertedApplications;
		}
	}

	public interface IFunctionalityController
	{
		FunctionalityInfo GetFunctionalityInfo();
	}
}
