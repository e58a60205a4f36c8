namespace VELRITIX.DataAccess.Data.Helpers;

/// <summary>
/// One value of a list passed to DataAccessUnlimitedHelper, as the single column of its temporary table.
/// </summary>
public class ItemWrapper<T>
{
    public ItemWrapper(T item)
    {
        Item = item;
    }

    public T Item { get; set; }
}
