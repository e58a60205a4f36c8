/*
 * Presents an in-memory sequence of T as a forward-only DbDataReader so it can be streamed into
 * SqlBulkCopy. Each public instance property of T is one column, and its ordinal is its position
 * in the GetProperties result. Each Read moves to the next element. Only Read, FieldCount,
 * GetOrdinal and GetValue do real work. The typed getters, both indexers, GetName, GetFieldType,
 * GetValues, IsDBNull and NextResult throw NotSupportedException, so a consumer must read values
 * through GetValue.
 */
using OBROVIK.Utility.Ioc.Attribute.Decorator.Service;
using System.Collections.Generic;
using System.Text.Json;
using OBROVIK.DataAccess.DbController.Controller;
using System.Reflection;
using System.Data.Common;
using System;
using System.Data;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace VELRITIX.DataAccess.Data.Helpers;

public class ObjectDataReader<T> : DbDataReader
{
    private IEnumerator<T> _enumerator;
    private List<PropertyInfo> _propertyInfos;
    private readonly int _recordsAffected;
    private readonly bool _hasRows;
    private readonly int _depth;

    public ObjectDataReader(IEnumerable<T> data)
    {
        _propertyInfos = new List<PropertyInfo>();
        // The enumerator is taken once here, so the reader makes a single pass. A null sequence
        // throws NullReferenceException at construction.
        _enumerator = data.GetEnumerator();

        // Columns are fixed at construction in this order. They must line up with the destination
        // columns built from the same GetProperties call.
        foreach (PropertyInfo p in typeof(T).GetProperties
                     (BindingFlags.Instance | BindingFlags.Public))
        {
            _propertyInfos.Add(p);
        }
    }

    public override int FieldCount => _propertyInfos.Count;

    public override bool IsClosed => _enumerator == null;

    public override bool Read()
    {
        return _enumerator.MoveNext();
    }

    public override System.Collections.IEnumerator GetEnumerator()
    {
        // Hands out the same enumerator that Read advances, so iterating it also moves the
        // reader's position.
        return _enumerator;
    }

    public override object GetValue(int ordinal)
    {   
        // Reads the property from the current element by reflection. Call it only after Read has
        // returned true.
        return _propertyInfos[ordinal].GetValue(_enumerator.Current);
    }
    
    public override int GetOrdinal(string name)
    {
        // Linear, case-sensitive search by property name. An unknown name throws
        // InvalidOperationException.
        for(var i = 0; i < _propertyInfos.Count; i++)
        {
            if (_propertyInfos[i].Name == name)
            {
                return i;
            }   
        }
        
        throw new InvalidOperationException("Unknown parameter name " + name);
        
    }
    
    public override bool GetBoolean(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override byte GetByte(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
    {   
        throw new NotSupportedException();
    }

    public override char GetChar(int ordinal)
    {   
        throw new NotSupportedException();
    }

    public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
    {
        throw new NotSupportedException();
    }

    public override string GetDataTypeName(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override DateTime GetDateTime(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override decimal GetDecimal(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override double GetDouble(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override Type GetFieldType(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override float GetFloat(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override Guid GetGuid(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override short GetInt16(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override int GetInt32(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override long GetInt64(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override string GetName(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override string GetString(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override int GetValues(object[] values)
    {
        throw new NotSupportedException();
    }

    public override bool IsDBNull(int ordinal)
    {
        throw new NotSupportedException();
    }

    public override object this[int ordinal] => throw new NotSupportedException();

    public override object this[string name] => throw new NotSupportedException();

    public override int RecordsAffected => _recordsAffected;

    public override bool HasRows => _hasRows;

    public override bool NextResult()
    {
        throw new NotSupportedException();
    }

    public override int Depth => _depth;
}
