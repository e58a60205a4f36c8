using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using OBROVIK.DataAccess.DbController.Controller;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VELRITIX.DataAccess.Data.DocumentBox.Helpers
{
	/// <summary>
	/// This is a IDbDataParameters generator for each type of on querying the database during runtime.
	/// This class locally "hardcodes" each variable of each paramaterized query. The order of the variables is equal to the order of the parameterized queries.
	/// The hardcoded variables must be checked and refreshed with each parameterized, raw or specific type of database query that can be found under "Queries".
	/// </summary>
	internal static class DocumentBoxDbParamsHelper
	{
		/// <summary>
		/// Creates a collection of parameters for a specified document box, including both key and additional parameters.
		/// </summary>
		/// <remarks>This is a IDbDataParameters generator for each type of SQL query.</remarks>
		/// <param name="controller">The IDbController instance used to manage the parameters.</param>
		/// <param name="deviceId">The unique identifier for the device.</param>
		/// <param name="box">The document box containing the parameters to be created.</param>
		/// <returns>An enumerable collection of IDbDataParameter representing the parameters for the specified document box.</returns>
		public static IEnumerable<IDbDataParameter> CreateBoxParameters(IDbController controller, string deviceId, VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox box)
		{
			// The key parameters come first and this method adds the remaining columns. Together
			// they supply every placeholder used by InsertBox and by UpdateBox, whose WHERE clause
			// also needs deviceId, number and type. Each parameter name must stay equal to its
			// placeholder without the "@".
			foreach (var param in CreateBoxKeyParameters(controller, deviceId, box.Number, box.Type))
			{
				// The method is lazy, so nothing is created until the sequence is enumerated.
				// Enumerating it twice creates a second, separate set of parameter objects.
				yield return param;
			}

			yield return controller.CreateParameter("isPasswordRequired", box.IsPasswordRequired);
			yield return controller.CreateParameter("owner", box.Owner);
			// A nullable enum cannot be cast straight to int, so it is unwrapped here. When it has
			// no value, null is passed so that authenticate_mode is stored as NULL instead of a
			// default number.
			yield return controller.CreateParameter("authenticateMode", box.AuthenticateMode.HasValue ? (int)box.AuthenticateMode.Value : null);
			yield return controller.CreateParameter("domain", box.Domain);
			yield return controller.CreateParameter("capacity", box.Capacity);
			yield return controller.CreateParameter("usedSpace", box.UsedSpace);
			yield return controller.CreateParameter("lifetime", box.Lifetime);
			yield return controller.CreateParameter("isShared", box.IsShared);
			yield return controller.CreateParameter("isOverwritable", box.IsOverwritable);
			yield return controller.CreateParameter("subAddress", box.SubAddress);
			yield return controller.CreateParameter("filesNumber", box.FilesNumber);
			// The property names differ from the placeholders: MustBeDeletedAfterPrint/Send bind
			// to toBeDeletedAfterPrint/Send, matching the to_be_deleted_after_* columns.
			yield return controller.CreateParameter("toBeDeletedAfterPrint", box.MustBeDeletedAfterPrint);
			yield return controller.CreateParameter("toBeDeletedAfterSend", box.MustBeDeletedAfterSend);
			yield return controller.CreateParameter("name", box.Name);
			yield return controller.CreateParameter("password", box.Password);
		}

		/// <summary>
		/// Creates enumerable collection of parameters for a specified device and box, including device ID, box number, and box type.
		/// </summary>
		/// <remarks>This is a IDbDataParameters generator for each type of SQL query.</remarks>
		/// <param name="controller">The IDbController instance used to manage the parameters.</param>
		/// <param name="deviceId">The unique identifier for the device.</param>
		/// <param name="number">The box number.</param>
		/// <param name="type">The type of the box.</param>
		/// <returns>An IEnumerable of IDbDataParameter representing the parameters for the specified device and box.</returns>
		public static IEnumerable<IDbDataParameter> CreateBoxKeyParameters(IDbController controller, string deviceId, int number, BoxType type)
		{
			// Also used on its own for SelectBox, where exactly these three values form the box
			// key.
			yield return CreateDeviceParameter(controller, deviceId);
			yield return controller.CreateParameter("number", number);
			// The box type is stored as its integer enum value, so changing the numeric values of
			// BoxType changes how existing rows match.
			yield return controller.CreateParameter("type", (int)type);
		}

		/// <summary>
		/// Creates a collection of database parameters for a specified device ID using the provided database controller.
		/// </summary>
		/// <remarks>This is a IDbDataParameters generator for each type of SQL query.</remarks>
		/// <param name="controller">The database controller used to create parameters.</param>
		/// <param name="deviceId">The identifier of the device for which parameters are to be created.</param>
		/// <returns>An enumerable collection of <see cref="IDbDataParameter"/> representing the created parameters.</returns>
		public static IEnumerable<IDbDataParameter> CreateDeviceParameters(IDbController controller, string deviceId)
		{
			// Covers every query that filters only by device, such as DeleteBoxes, DeleteDomains,
			// DeleteDeviceInfo, SelectDomains and SelectDeviceInfo.
			yield return CreateDeviceParameter(controller, deviceId);
		}

		/// <summary>
		/// Creates a collection of parameters for retrieving boxes by type, using the specified device ID and box type.
		/// </summary>
		/// <remarks>This is a IDbDataParameters generator for each type of SQL query.</remarks>
		/// <param name="controller">The database controller used to create the parameters.</param>
		/// <param name="deviceId">The unique identifier of the device.</param>
		/// <param name="type">The type of the box to retrieve.</param>
		/// <returns>An enumerable collection of <see cref="IDbDataParameter"/> representing the parameters for the specified device and box type.</returns>
		public static IEnumerable<IDbDataParameter> CreateGetBoxesByTypeParameters(IDbController controller, string deviceId, BoxType type)
		{
			// Matches SelectBoxesByType, which needs only deviceId and the integer type.
			yield return CreateDeviceParameter(controller, deviceId);
			yield return controller.CreateParameter("type", (int)type);
		}

		/// <summary>
		/// Creates a collection of parameters for a device domain based on the specified controller, device ID, and domain name.
		/// </summary>
		/// <remarks>This is a IDbDataParameters generator for each type of SQL query.</remarks>
		/// <param name="controller">The IDbController instance used to create parameters.</param>
		/// <param name="deviceId">The unique identifier for the device.</param>
		/// <param name="name">The name of the domain for which parameters are created.</param>
		/// <returns>An IEnumerable of IDbDataParameter containing the created parameters.</returns>
		public static IEnumerable<IDbDataParameter> CreateDomainParameters(IDbController controller, string deviceId, string name)
		{
			yield return CreateDeviceParameter(controller, deviceId);
			yield return controller.CreateParameter("name", name);
		}

		/// <summary>
		/// Creates a collection of parameters for device information based on the provided device ID and maximum quota.
		/// </summary>
		/// <remarks>This is a IDbDataParameters generator for each type of SQL query.</remarks>
		/// <param name="controller">The IDbController instance used to create parameters.</param>
		/// <param name="deviceId">The unique identifier for the device.</param>
		/// <param name="boxMaxQuota">The maximum quota for the box associated with the device.</param>
		/// <returns>An enumerable collection of IDbDataParameter containing the device parameters.</returns>
		public static IEnumerable<IDbDataParameter> CreateDeviceInfoParameters(IDbController controller, string deviceId, int boxMaxQuota)
		{
			// The quota is bound as given, and no range check is made here.
			yield return CreateDeviceParameter(controller, deviceId);
			yield return controller.CreateParameter("boxMaxQuota", boxMaxQuota);
		}

		/// <summary>
		/// Creates a collection of parameters for a specified device and its associated document boxes.
		/// </summary>
		/// <remarks>This is a IDbDataParameters generator for each type of SQL query.</remarks>
		/// <param name="controller">The IDbController instance used to create parameters.</param>
		/// <param name="deviceId">The unique identifier for the device.</param>
		/// <param name="documentBoxes">An array of LockedDocumentBox objects containing box numbers and types.</param>
		/// <returns>An enumerable collection of IDbDataParameter representing the parameters for the specified device and document boxes.</returns>
		public static IEnumerable<IDbDataParameter> CreateBoxesDetailsParameters(IDbController controller, string deviceId, LockedDocumentBox[] documentBoxes)
		{
			// The device parameter comes first, then one indexed number/type pair per box. For two
			// boxes the names are deviceId, number0, type0, number1, type1.
			yield return CreateDeviceParameter(controller, deviceId);

			// The index must follow the same order as the array passed to Queries.SelectBoxes, or
			// the pairs bind to the wrong conditions. An empty array yields only deviceId.
			for(int i = 0; i < documentBoxes.Count(); i++)
			{
				// This reads BoxNumber and BoxType from LockedDocumentBox, whose property names
				// differ from those on DocumentBox.
				yield return controller.CreateParameter($"number{i}", documentBoxes[i].BoxNumber);
				yield return controller.CreateParameter($"type{i}", (int)documentBoxes[i].BoxType);
			}
		}

		/// <summary>
		/// Creates a collection of parameters for a specified device and its associated document boxes.
		/// </summary>
		/// <remarks>This is a IDbDataParameters generator for each type of SQL query.</remarks>
		/// <param name="controller">The IDbController instance used to create parameters.</param>
		/// <param name="deviceId">The unique identifier for the device.</param>
		/// <param name="documentBoxes">A list of DocumentBox objects containing box numbers and types.</param>
		/// <returns>An enumerable collection of IDbDataParameter representing the parameters for the specified device and document boxes.</returns>
		public static IEnumerable<IDbDataParameter> CreateBoxesDetailsParameters(IDbController controller, string deviceId, List<VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox> documentBoxes)
		{
			// This is the List counterpart, used with the text from SelectForUpdate. The list must
			// be in the same order as the array given to that method.
			yield return CreateDeviceParameter(controller, deviceId);

			// The loop calls the LINQ Count() extension and indexes into the list, so a list
			// changed during enumeration goes out of step with the generated SQL.
			for(int i = 0; i < documentBoxes.Count(); i++)
			{
				yield return controller.CreateParameter($"number{i}", documentBoxes[i].Number);
				yield return controller.CreateParameter($"type{i}", (int)documentBoxes[i].Type);
			}
		}

		/// <summary>
		/// Device parameter creation.
		/// </summary>
		private static IDbDataParameter CreateDeviceParameter(IDbController controller, string deviceId)
			=> controller.CreateParameter("deviceId", deviceId);
	}
}
