/*
 * Turns data reader rows into smart discovery models, task ids and a device count. Each list
 * reader passes a per-row mapper to one shared loop that reads every row and collects the mapped
 * results. The count reader keeps only the first column of the last row. The mappers look up
 * columns by name, so the queries must return exactly those column names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VELRITIX.DataAccess.Data.SmartDiscovery.Models;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.Common.Common;

namespace VELRITIX.DataAccess.Data.SmartDiscovery.Converter;

public class SmartDiscoveryConverter
{
	/// <summary>
	/// Reads until the reader is exhausted, so an empty result set gives an empty list rather than
	/// null.
	/// </summary>
	private static List<T> DataReaderTraversal<T>(IDataReader reader, Func<IDataReader, T> func)
	{
		List<T> list = new List<T>();
		while (reader.Read())
		{
			T item = func(reader);
			list.Add(item);
		}
		return list;
	}

	internal static List<DeviceIpInfo> ReadDeviceIpList(IDataReader reader)
	{
		return DataReaderTraversal(reader, ToIpData);
	}

	internal static int ReadDisconnectedCount(IDataReader reader)
	{
		// -1 is returned when the query yields no row; with several rows, the last row's value
		// wins.
		int result = -1;
		while (reader.Read())
		{
			result = Convert.ToInt32(reader.GetValue(0));
		}
		return result;
	}

	internal static IEnumerable<int> ReadUnresolvedTaskIds(IDataReader reader)
	{
		return DataReaderTraversal(reader, ToTaskId);
	}

	internal static IEnumerable<SmartDiscoveryJobInfo> ReadJobInfoList(IDataReader reader)
	{
		return DataReaderTraversal(reader, ToJobInfo);
	}

	private static SmartDiscoveryJobInfo ToJobInfo(IDataReader reader)
	{
		return new SmartDiscoveryJobInfo
		{
			SmartDiscoveryStartTime = reader.GetDateTime(reader.GetOrdinal("before_ts")),
			SmartDiscoveryEndTime = reader.GetDateTime(reader.GetOrdinal("after_ts")),
			ConnectedDevicesBeforeSmartDiscovery = reader.GetInt32(reader.GetOrdinal("before_count")),
			ConnectedDevicesAfterSmartDiscovery = reader.GetInt32(reader.GetOrdinal("after_count"))
		};
	}

	private static int ToTaskId(IDataReader reader)
	{
		return Convert.ToInt32(reader.GetValue(0));
	}

	private static DeviceIpInfo ToIpData(IDataReader reader)
	{
		return new DeviceIpInfo
		{
			DeviceId = reader.GetString(reader.GetOrdinal("device_id")),
			IpAddress = reader.IsDBNull(reader.GetOrdinal("ip_address")) ? null : reader.GetString(reader.GetOrdinal("ip_address")),
			SortableIp = reader.IsDBNull(reader.GetOrdinal("sortable_ip")) ? default : IpHelper.GetSortableIp(reader.GetString(reader.GetOrdinal("sortable_ip"))),
			Status = reader.GetEnum<VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus>("status")
		};
	}
}
