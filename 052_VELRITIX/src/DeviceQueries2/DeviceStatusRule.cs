/*
 * Specialises the enum LIKE rule for the DeviceStatus column so that code 16 stands for a group.
 * Equality on that code expands into LIKE on codes 1 to 6, and inequality becomes LIKE 9. Every
 * other value uses the inherited parameterised clauses.
 */
using DeviceQueries3;
using VELRITIX.DataAccess.Data.Device.QueryBuilders;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace DeviceQueries2
{
   #region Using
   #endregion
   internal sealed class DeviceStatusRule : EnumLikeConstraintRule<DeviceStatus>
   {
      /// <summary>
      /// ToCode returns the numeric code whether the filter holds a number or a DeviceStatus name.
      /// Both "16" and any DeviceStatus name whose value is 16 therefore take the group branch.
      /// </summary>
      private const int StatusGroupCode=16;

      public DeviceStatusRule()
         :base(ColumnsTypes.DeviceStatus){
      }



      protected override string LikeClause(QueryBuilderContext context
         ,string columnName
         ,string aa)
      {
         if(this.ToCode(aa) == StatusGroupCode)
         {
            // The codes are written into the SQL as literals, so no parameter is created on this
            // branch.
            return $"{columnName} LIKE 1 OR\r\n                          {columnName} LIKE 2 OR\r\n                          {columnName} LIKE 3 OR\r\n                          {columnName} LIKE 4 OR\r\n                          {columnName} LIKE 5 OR\r\n                          {columnName} LIKE 6";
         }

         return base.LikeClause(context,columnName,aa);
      }

      protected override string NotLikeClause(QueryBuilderContext context
         ,string columnName
         ,string value)
      {
         if(this.ToCode(value) == StatusGroupCode)
         {
            // Inequality on the group code yields a positive LIKE on 9 rather than a NOT LIKE
            // clause.
            return $"{columnName} LIKE 9";
         }

         return base.NotLikeClause(context,columnName,value);
      }

      #region Constructors
      #endregion
   }
}
