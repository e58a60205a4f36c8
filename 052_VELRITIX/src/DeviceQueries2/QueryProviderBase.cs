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
	public abstract string InsertSql { get; }
	public abstract string InsertSqlTemplate { get; }
	public abstract string UpdateSql { get; }
	public abstract string UpdateSqlTemplate { get; }
	public abstract string DeleteSql { get; }
	public abstract string DeleteSqlTemplate { get; }
	public abstract string SelectSql { get; }
	public abstract string SelectSqlTemplate { get; }
	public abstract string CountSql { get; }
	public abstract string CountSqlTemplate { get; }
	public abstract string ExistsSql { get; }
	public abstract string ExistsSqlTemplate { get; }
	public abstract string PagingSql { get; }
	public abstract string PagingSqlTemplate { get; }
	public abstract string LastInsertIdSql { get; }
	/// <summary>
	/// From here on the members are internal, so only code in this assembly can reach them even
	/// though the class implements a public interface.
	/// </summary>
	internal abstract string LastInsertIdSqlTemplate { get; }
	internal abstract string OrderBySql { get; }
	/// <summary>
	/// Takes the ids as unsigned values, so a negative id cannot be passed in.
	/// </summary>
	internal abstract string InsertSqlFor(IEnumerable<uint> ids);
	internal abstract string InsertSqlForTemplate(IEnumerable<uint> ids);
	internal abstract string JoinSql { get; }
	internal abstract string JoinSqlTemplate { get; }
	internal abstract string GroupBySql { get; }
	internal abstract string GroupBySqlTemplate { get; }
	internal abstract string HavingSql { get; }
	internal abstract string HavingSqlTemplate { get; }
	internal abstract string LimitSql { get; }
	internal abstract string LimitSqlTemplate { get; }
	internal abstract string OffsetSql { get; }
	internal abstract string OffsetSqlTemplate { get; }
	internal abstract string TransactionSql { get; }
	internal abstract string TransactionSqlTemplate { get; }
	internal abstract string CommitSql { get; }
	internal abstract string RollbackSql { get; }
}
