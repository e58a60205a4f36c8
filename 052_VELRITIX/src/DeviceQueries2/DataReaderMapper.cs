using System.Collections.Generic;
using System.Data;

namespace DeviceQueries2;

/// <summary>
/// Class for quick handling of IDataReader from query result.
/// </summary>
internal static class DataReaderMapper
{
	/// <summary>
	/// Reads and generates List of model instance from given IDataReader.
	/// <para/> NOTE: This function calls IDataReader.Read() under the hood, so you should not
	/// call beforehead.
	/// </summary>
	/// <typeparam name="T">
	/// Type of model instance that will be returned.
	///</typeparam>
	///<param name="reader">IDataReader instance to be read.</param>
	///<param name="createMethodDelegate">Func object to specify delegate that creates new model instance of T type.</param>
	///<returns>List of new generated model instances.</returns>
	internal static List<T> ReadAll<T>(IDataReader reader, System.Func<IDataReader,T> createMethodDelegate)
	{
		// Starts empty, so a reader with no rows yields an empty list, never null.
		List<T> r = new List<T>();
		// Reads up to the end of the current result set only; later result sets are left unread,
		// and the reader is left open for the caller to dispose.
		while (reader.Read())
		{
			// The delegate runs once per row and should only read the current row; it must not
			// call Read itself or rows get skipped.
			T t = createMethodDelegate(reader);
			r.Add(t);
		}

		return r;
	}

	/// <summary>
	/// Reads and generates a model instance from given IDataReader.
	/// <para/> NOTE: This function calls IDataReader.Read() under the hood, so you should not
	/// call beforehead.
	/// </summary>
	/// <typeparam name="T">
	///	Type of model instance that will be returned.
	///	<para/> T must be a class object.
	///</typeparam>
	///<param name="reader">IDataReader instance to be read.</param>
	///<param name="createMethodDelegate">Func object to specify delegate that creates new model instance of T type.</param>
	///<returns>
	///	New model instance with populated values by the given IDataReader.
	///	If no data can be read from the IDataReader, null value will be returned.
	///</returns>
	internal static T? ReadFirst<T>(IDataReader reader, System.Func<IDataReader,T?> createMethodDelegate) where T : class
	{
		// Null stays the result when the reader has no row.
		T? t = null;
		// Reads at most one row; any further rows stay unread in the reader.
		if (reader.Read())
		{
			t = createMethodDelegate(reader);
		}

		return t;
	}
}
