/*
 * Declares an empty marker attribute that address book members such as IdOld carry.
 */
using System;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    public class NonSerializableABAttribute : Attribute
    {
    }
}
