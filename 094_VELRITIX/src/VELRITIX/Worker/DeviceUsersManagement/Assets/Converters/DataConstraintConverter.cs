/*
 * Copies the character set and length between the controller's FieldDescription and the domain
 * DataConstraint. Null input returns null in either direction.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;

public sealed class DataConstraintConverter
{
    public static DataConstraint Convert(FieldDescription description)
    {
        if (description == null)
            return null;

        // Each call builds a new object, and both fields are assigned as they stand.
        return new DataConstraint
        {
            CharacterSet = description.CharacterSet,
            Length = description.Length
        };
    }

    /// <summary>
    /// The overload is picked from the argument's static type, so a DataConstraint variable reaches
    /// this method.
    /// </summary>
    public static FieldDescription? Convert(DataConstraint constraint)
    {
        if (constraint == null)
            return null;

        return new FieldDescription
        {
            CharacterSet = constraint.CharacterSet,
            Length = constraint.Length
        };
    }
}
