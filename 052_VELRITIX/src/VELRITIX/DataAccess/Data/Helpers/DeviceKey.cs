namespace VELRITIX.DataAccess.Data.Helpers;

/// <summary>
/// One device selector (key) of a list passed to DataAccessUnlimitedHelper, as the single column of its temporary table.
/// </summary>
public class DeviceKey<T>
{
    public DeviceKey(T key)
    {
        Key = key;
    }

    public T Key { get; set; }
}
