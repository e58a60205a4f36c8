/*
 * Turns device, document box and document data into named database parameters by calling the
 * controller's CreateParameter for each value. Every builder is a lazy iterator, so no parameter
 * exists until the caller enumerates the sequence, and each new enumeration creates a fresh set.
 * Box identity comes in two naming schemes, deviceId/number/type and deviceId/boxNumber/boxType,
 * and the larger builders start with one of them. The list builders add an index to each name so
 * one command can carry many boxes.
 */
using OBROVIK.DataAccess.DbController.Controller;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DeviceQueries2
{
    static class DocumentBoxParameters
    {
        /// <summary>
        /// Yields 23 parameters: the three deviceId/number/type key values, then twenty box fields
        /// in a fixed order. A null Box throws only when enumeration reaches the first Box access,
        /// not at the call.
        /// </summary>
        public static IEnumerable<IDbDataParameter> BuildDocumentBoxParameters(IDbController controller, string deviceId, DocumentBox Box)
        {
            // Reuses the number/type naming, not boxNumber/boxType, so any command fed by this
            // sequence binds the key under those names.
            foreach (var parameter in BuildBoxNumberTypeParameters(controller, deviceId, Box.Number, Box.Type))
                yield return parameter;
            yield return controller.CreateParameter("isPasswordRequired", Box.IsPasswordRequired);
            yield return controller.CreateParameter("owner", Box.Owner);
            // The nullable cast passes a missing mode on as a null value instead of failing; a set
            // mode goes in as its integer value.
            yield return controller.CreateParameter("authenticateMode", (int?)Box.AuthenticateMode);
            yield return controller.CreateParameter("domain", Box.Domain);
            yield return controller.CreateParameter("capacity", Box.Capacity);
            yield return controller.CreateParameter("usedSpace", Box.UsedSpace);
            yield return controller.CreateParameter("lifetime", Box.Lifetime);
            yield return controller.CreateParameter("isShared", Box.IsShared);
            yield return controller.CreateParameter("isOverwritable", Box.IsOverwritable);
            yield return controller.CreateParameter("subAddress", Box.SubAddress);
            yield return controller.CreateParameter("filesNumber", Box.FilesNumber);
            yield return controller.CreateParameter("toBeDeletedAfterPrint", Box.MustBeDeletedAfterPrint);
            yield return controller.CreateParameter("toBeDeletedAfterSend", Box.MustBeDeletedAfterSend);
            yield return controller.CreateParameter("name", Box.Name);
            yield return controller.CreateParameter("password", Box.Password);
            yield return controller.CreateParameter("documentResolution", Box.DocumentResolution);
            yield return controller.CreateParameter("documentColor", Box.DocumentColor);
            yield return controller.CreateParameter("storingSize", Box.StoringSize);
            yield return controller.CreateParameter("documentType", Box.DocumentType);
            yield return controller.CreateParameter("uploadDate", Box.UploadDate);
        }

        /// <summary>
        /// Same three key values as BuildBoxNumberTypeParameters but named boxNumber and boxType;
        /// the enum goes in as its integer value.
        /// </summary>
        public static IEnumerable<IDbDataParameter> BuildBoxKeyParameters(IDbController controller, string deviceId, int boxNumber, BoxType boxType)
        {
            yield return controller.CreateParameter("deviceId", deviceId);
            yield return controller.CreateParameter("boxNumber", boxNumber);
            yield return controller.CreateParameter("boxType", (int)boxType);
        }

        /// <summary>
        /// Shared by most builders so the "deviceId" name is spelled in one place;
        /// BuildBoxKeyParameters and BuildDocumentKeyParameters write it inline with the same name.
        /// </summary>
        private static IDbDataParameter CreateDeviceIdParameter(IDbController controller, string deviceId)
        {
            return controller.CreateParameter("deviceId", deviceId);
        }

        /// <summary>
        /// Yields exactly three parameters: deviceId, number and the box type as an integer.
        /// </summary>
        public static IEnumerable<IDbDataParameter> BuildBoxNumberTypeParameters(IDbController controller, string deviceId, int number, BoxType type)
        {

            yield return CreateDeviceIdParameter(controller, deviceId);
            yield return controller.CreateParameter("number", number);
            yield return controller.CreateParameter("type", (int)type);
        }

        public static IEnumerable<IDbDataParameter> BuildDeviceIdParameters(IDbController controller, string deviceId)
        {
            yield return CreateDeviceIdParameter(controller, deviceId);
        }

        /// <summary>
        /// Filters on a device and a box type without a box number.
        /// </summary>
        public static IEnumerable<IDbDataParameter> BuildDeviceTypeParameters(IDbController controller, string deviceId, BoxType type)
        {
            yield return CreateDeviceIdParameter(controller, deviceId);
            yield return controller.CreateParameter("type", (int)type);
        }

        public static IEnumerable<IDbDataParameter> BuildBoxQuotaParameters(IDbController controller, string deviceId, int boxMaxQuota)
        {
            yield return CreateDeviceIdParameter(controller, deviceId);
            yield return controller.CreateParameter("boxMaxQuota", boxMaxQuota);
        }

        public static IEnumerable<IDbDataParameter> BuildNamedDeviceParameters(IDbController controller, string deviceId, string name)
        {
            yield return CreateDeviceIdParameter(controller, deviceId);
            yield return controller.CreateParameter("name", name);
        }

        /// <summary>
        /// Yields the three boxNumber/boxType key values followed by nine document fields, twelve
        /// in all.
        /// </summary>
        public static IEnumerable<IDbDataParameter> BuildDocumentDetailParameters(IDbController controller, string deviceId, int number, BoxType type, DocumentBoxDocument document)
        {
            foreach (var parameter in BuildBoxKeyParameters(controller, deviceId, number, type))
                yield return parameter;
            yield return controller.CreateParameter("documentName", document.DocumentName);
            yield return controller.CreateParameter("documentCreated", document.DateTime);
            yield return controller.CreateParameter("pageCount", document.PageCount);
            // The parameter named pageSize carries the document's StoringSize, so a binding that
            // expects pageSize gets the storing size value.
            yield return controller.CreateParameter("pageSize", document.StoringSize);
            // Color and resolution use the same nullable cast as authenticateMode, so an unset
            // value becomes null.
            yield return controller.CreateParameter("color", (int?)document.Color);
            yield return controller.CreateParameter("resolution", (int?)document.Resolution);
            yield return controller.CreateParameter("dataSize", document.DocumentSize);
            yield return controller.CreateParameter("documentType", document.DocumentType);
            yield return controller.CreateParameter("filePath", document.FilePath);
        }

        /// <summary>
        /// Identifies one document by device, numeric id and name together, with no box key.
        /// </summary>
        public static IEnumerable<IDbDataParameter> BuildDocumentKeyParameters(IDbController controller, string deviceId, int documentId, string documentName)
        {
            yield return controller.CreateParameter("deviceId", deviceId);
            yield return controller.CreateParameter("documentId", documentId);
            yield return controller.CreateParameter("documentName", documentName);
        }

        /// <summary>
        /// Yields deviceId, then a numbered number/type pair for each locker in array order. For
        /// two lockers the names are deviceId, number0, type0, number1 and type1, five parameters
        /// in all; an empty array yields only deviceId.
        /// </summary>
        public static IEnumerable<IDbDataParameter> BuildLockedBoxesParameters(IDbController controller, string deviceId, LockedDocumentBox[] Lockers)
        {
            yield return CreateDeviceIdParameter(controller, deviceId);
            for (int i = 0; i < Lockers.Count(); i++)
            {
                // The index suffix keeps names unique within one command; a consumer must build
                // matching numbered placeholders for the same count and order.
                yield return controller.CreateParameter("number" + i, Lockers[i].BoxNumber);
                yield return controller.CreateParameter("type" + i, (int)Lockers[i].BoxType);
            }
        }

        /// <summary>
        /// Same numbered scheme as BuildLockedBoxesParameters, but reads Number and Type from full
        /// DocumentBox entries. Three boxes give seven parameters, number0 to number2 and type0 to
        /// type2 after deviceId.
        /// </summary>
        public static IEnumerable<IDbDataParameter> BuildBoxListParameters(IDbController controller, string deviceId, List<DocumentBox> documentBox)
        {
            yield return CreateDeviceIdParameter(controller, deviceId);
            for (int i = 0; i < documentBox.Count(); i++)
            {
                yield return controller.CreateParameter("number" + i, documentBox[i].Number);
                yield return controller.CreateParameter("type" + i, (int)documentBox[i].Type);
            }
        }
    }
}
