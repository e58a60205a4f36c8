/*
 * Does the same job for Firebird. It creates a global temporary table named after the tick count,
 * inserts each object with its own parameterised statement, and substitutes a SELECT over that
 * table for named placeholders. Table and column names are always double-quoted, so they keep
 * their case and a name made only of digits is accepted.
 */
using OBROVIK.Utility.Ioc.Attribute.Decorator.Service;
using System.Collections.Generic;
using System.Text.Json;
using OBROVIK.DataAccess.DbController.Controller;
using System.Reflection;
using System.Linq;
using System.Data.Common;
using System;
using System.Text;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace VELRITIX.DataAccess.Data.Helpers;

public class DataAccessUnlimitedHelperFirebird : BaseUnlimitedHelper
{
    private readonly IDbController _dbController;
    private PropertyInfo[] _properties;
    internal DataAccessUnlimitedHelperFirebird(IDbController dbController)
    {
        _dbController = dbController;
    }

    internal ObjectDataReader<T> CreateDataReader<T>(IEnumerable<T> data)
    {
        return new ObjectDataReader<T>(data);
    }


    public override string GetSelectUnlimitedQuery<T>(IEnumerable<T> parameters, string query, string[] replaceableParameters = null)
    {

        // This call has to run first, because it fills _properties, which the inserts and
        // the SELECT list below both depend on.
        var tableName = CreateTemporaryTable(parameters);

        foreach (var item in parameters)
        {
            // No column list is given, so values bind by position. This relies on _properties
            // being the same array, in the same order, that defined the table's columns.
            _dbController.ExecuteNonQuery($"INSERT INTO \"{tableName}\" VALUES ({string.Join(",", _properties.Select(p => "@" + p.Name))})",
                _properties.Select(p => _dbController.CreateParameter(p.Name, p.GetValue(item))).ToArray());
        }

        var propertiesDeclarationInQuery = new StringBuilder();

        foreach (var property in _properties)
        {
            propertiesDeclarationInQuery.Append($" \"{property.Name}\",");
        }

        propertiesDeclarationInQuery.Length -= 1;

        var replaceToPart = $"SELECT {(propertiesDeclarationInQuery)} FROM \"{tableName}\"";
        if (replaceableParameters != null)
            foreach (var replaceableParameter in replaceableParameters)
            {
                if (!string.IsNullOrWhiteSpace(replaceableParameter))
                {
                    // There is no IN step here. With "@ids", "(@ids)" is deleted, and "IN (:ids)"
                    // becomes "IN (SELECT "Id" FROM "<ticks>")".
                    query = query
                        .Replace("(" + replaceableParameter + ")", "");
                    var replaceableWithoutMutation = replaceableParameter.Remove(0, 1);
                    query = query.Replace(":" + replaceableWithoutMutation, replaceToPart);
                }
            }

        return query;
    }

    private string CreateTemporaryTable<T>(IEnumerable<T> data)
    {
        // The name is only the digit string of DateTime.Now.Ticks, which is why it is quoted
        // wherever it appears.
        var name = DateTime.Now.Ticks.ToString();

        _properties = typeof(T)
            .GetProperties(BindingFlags.Public | BindingFlags.Instance);

        var listOfAllProperties = new StringBuilder();

        foreach (var p in _properties)
        {
            // Each column gets a leading space and quotes, so the DDL column names match the
            // quoted names in the inserts and the SELECT exactly.
            listOfAllProperties.Append($" \"{p.Name}\" {GetColumnTypeForTempraryTable(p.PropertyType)},");
        }

        listOfAllProperties.Length -= 1;

        // Each statement commits on its own, so the rows are kept on commit for the connection.
        var query = $"CREATE GLOBAL TEMPORARY table \"{name}\" ({listOfAllProperties}) ON COMMIT PRESERVE ROWS";
        _dbController.ExecuteNonQuery(query);
        return name;
    }

    private string GetColumnTypeForTempraryTable(Type p)
    {
        // Only exactly int becomes INTEGER. Every other type is stored as 64-character text.
        var columnType = "VARCHAR(64)";
        if (p == typeof(int))
        {
            columnType = "INTEGER";
        }

        return columnType;
    }
}
