/*
 * Builds localized HTML notification messages over HTTP. A derived controller names itself as T
 * and sets OperationName. On construction the controller gets a localizer for the current culture.
 * On a POST it fills the shared HTML template, turning each placeholder key into localized text
 * and drawing the status from the request's operation result. A separate static helper fills a
 * fixed table row for the not-connected case, using a caller-supplied localize function.
 */
using System;
using System.Globalization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Notifications.Helpers;
using OBROVIK.Utility.Notifications.Models;

namespace OBROVIK.Utility.Notifications.Controllers
{
	[Authorize]
	public abstract class NotificationController<T> : Controller where T : NotificationController<T>
	{
		protected readonly ILogger<T> Logger;
		protected readonly ILanguageLocalizer Localizer;
		/// <summary>
		/// Static fields in a generic class exist once per closed type, so each derived controller
		/// loads and keeps its own copy of the template.
		/// </summary>
		protected static readonly string Template = MessageUtils.LoadResource<NotificationController<T>>("Resources.Default.html");

        protected static readonly string NotConnectedTemplate = @"<tr style=""margin-top: 15px;"">
	        <td style = ""margin-left:20px;"" >
		        {{MAILNOTIFY_TASK_DEVICE_SETTINGS}}
	        </td>
	        <td> 
		        <b>{{MAILNOTIFY_STATUS}}</b> {{TASK_STATUS}} ({{DETAILED_STATUS}}) 
	        </td>
        </tr>";

		private string _operationName;

		/// <summary>
		/// Used as the localization key for TASK_TYPE; it stays null unless a derived class assigns
		/// or overrides it.
		/// </summary>
		protected virtual string OperationName{
			get => _operationName;
			set => _operationName = value;
		}

		public NotificationController(ILogger<T> logger){
			Logger = logger ?? throw new ArgumentNullException(nameof(logger));

			// The culture is read once here, so the localizer is fixed to the culture current when
			// the controller is constructed.
			var localizerLazy = IoC.Instance().GetLazy<ILocalizer>();
			Localizer = localizerLazy.Value.Get(CultureInfo.CurrentCulture.Name);
		}

		[Route("notification-message/build")]
		[Produces(typeof(OkObjectResult))]
		[HttpPost]
		[Versions("v1.2")]
		public IActionResult BuildMessage([FromBody] BuildMessageRequest request){
			// A missing or unparsable body gives a 400 whose body is the text "request".
			if (request == null){
				return new BadRequestObjectResult(nameof(request));
			}
			Logger.LogDebug("Request to build a notification message retrieved", request.OperationParameters);

			try{
				return new OkObjectResult(BuildNotificationMessage(request));
			}
			catch (InvalidOperationException exception){
				Logger.LogError(exception.Message + ". " + exception.StackTrace);
				return new BadRequestResult();
			}
		}

		protected virtual string BuildNotificationMessage(BuildMessageRequest request){
			// Two keys get computed values. For example, a Cancelled status makes TASK_STATUS the
			// localization of MAILNOTIFY_CANCELLED. Every other key is localized as it stands.
			var message = Utils.TemplateReplace(Template, key => {
				switch (key) {
					case "TASK_TYPE":
						return Localizer.Localize(OperationName);
					case "TASK_STATUS":
						return Localizer.Localize(request.OperationResult.Status.GetResultKey());
					default:
						return Localizer.Localize(key);
				}
			});

			return message;
		}

		/// <summary>
		/// The status is always the localized failure text, and the detail is always the
		/// localization of DEVICE_SETTINGS_DETAILS_4. Any remaining key is passed straight to
		/// localize.
		/// </summary>
		protected static string GetNotConnectedResponse(Func<string, string> localize){
			var message = Utils.TemplateReplace(NotConnectedTemplate,
				key => {
					switch (key) {
						case "TASK_STATUS":
							return localize("MAILNOTIFY_FAILED");
						case "DETAILED_STATUS":
							return localize("DEVICE_SETTINGS_DETAILS_4");
						default:
							return localize(key);
					}
				});
			return message;
		}
	}
}
