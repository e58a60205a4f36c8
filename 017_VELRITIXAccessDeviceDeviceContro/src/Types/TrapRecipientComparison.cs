using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
  /// <summary>
  /// Order-sensitive equality check for trap recipient lists; items are compared pairwise by
  /// position, so the same recipients in a different order count as different.
  /// </summary>
  public sealed class TrapRecipientComparison:List<TrapRecipient>
  { 
    public static bool Compare(IList firstCollection, IList secondCollection)
    {
      // returns true if both lists are null
      if (firstCollection == null && secondCollection == null)
      {
        return true; 
      }

      // returns false even if one of the list is null.
      if ((firstCollection == null) || (secondCollection == null))
      {
        return false;
      }

      // set the return value to true
      bool res = true;
    
      // checks if number of items in both list is same or not
      if (firstCollection.Count != secondCollection.Count)
      {
        return false;
      }

      // compare individual values
      for (int i = 0; i < firstCollection.Count; i++)
      {
        // Uses each element's own Equals, so a null element in the first list throws instead of
        // comparing.
        if (!firstCollection[i].Equals(secondCollection[i]))
        {
          // change the value to false
          res = false;

          // break
          break;
        }
      }

      return res; 
    }
  }
}
