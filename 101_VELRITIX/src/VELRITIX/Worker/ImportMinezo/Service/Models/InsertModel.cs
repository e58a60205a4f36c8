/*
 * Holds one parsed INSERT row: the table name plus parallel lists, where Values[i] belongs to
 * Fields[i].
 */
using System.Collections.Generic;

namespace VELRITIX.Worker.ImportMinezo.Service.Models;

internal class InsertModel
{
    public string Table;
    public List<string> Fields = new List<string>();
    public List<object> Values = new List<object>();
    /// <summary>
    /// T must match the stored type: string, int or bool. A direct cast to any other type throws.
    /// </summary>
    internal T GetValueByKey<T>(string key)
        {
        if(Fields.Contains(key))
        {
            return (T)Values[Fields.IndexOf(key)];
        }

        return default(T);
    }

    internal bool? GetValueByKey(string key)
    {
        if (Fields.Contains(key))
        {
            return bool.Parse((string)Values[Fields.IndexOf(key)]);
        }

        return null;
    }
}
