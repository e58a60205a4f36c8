namespace VELRITIX.DataAccess.Data.Helpers;

/// <summary>
/// One value of a list passed to DataAccessUnlimitedHelper, as the single column of its temporary table.
/// </summary>
public class WrappedValue<T>
{
    public WrappedValue(T value)
    {
        Value = value;
    }

    public T Value { get; set; }
}
