using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace DeviceQueries2;

/// <summary>
/// Declares the SQL text a provider supplies, each statement paired with a Template variant;
/// concrete providers fill in every member, so adding one here forces every subclass to implement
/// it.
/// </summary>
internal abstract class QueryProviderBase : IQueryProviderType
{
	public abstract string InsertSql();
	public abstract string InsertSqlTemplate();
	public abstract string UpdateSql();
	public abstract string UpdateSqlTemplate();
	public abstract string DeleteSql();
	public abstract string DeleteSqlTemplate();
	public abstract string SelectSql();
	public abstract string SelectSqlTemplate();
	public abstract string CountSql();
	public abstract string CountSqlTemplate();
	public abstract string ExistsSql();
	public abstract string ExistsSqlTemplate();
	public abstract string PagingSql();
	public abstract string PagingSqlTemplate();
	public abstract string LastInsertIdSql();
	/// <summary>
	/// From here on the members are internal, so only code in this assembly can reach them even
	/// though the class implements a public interface.
	/// </summary>
	internal abstract string LastInsertIdSqlTemplate();
	internal abstract string OrderBySql();
	/// <summary>
	/// Takes the ids as unsigned values, so a negative id cannot be passed in.
	/// </summary>
	internal abstract string InsertSqlFor(IEnumerable<uint> ids);
	internal abstract string InsertSqlForTemplate(IEnumerable<uint> ids);
	internal abstract string JoinSql();
	internal abstract string JoinSqlTemplate();
	internal abstract string GroupBySql();
	internal abstract string GroupBySqlTemplate();
	internal abstract string HavingSql();
	internal abstract string HavingSqlTemplate();
	internal abstract string LimitSql();
	internal abstract string LimitSqlTemplate();
	internal abstract string OffsetSql();
	internal abstract string OffsetSqlTemplate();
	internal abstract string TransactionSql();
	internal abstract string TransactionSqlTemplate();
	internal abstract string CommitSql();
	internal abstract string RollbackSql();
}
