/*
 * Turns a list of objects into a DataTable with one column per property of T and one row per list
 * item. Nullable column types are unwrapped, and the table takes T's type name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Ixtera.GARVEREN.Extensions
{
    /// <summary>
    /// Extensions for <see cref="List{T}"/>.
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>
        /// Converts a <see cref="List{T}"/> to a <see cref="DataTable"/>.
        /// </summary>
        /// <typeparam name="T">Generic type</typeparam>
        /// <param name="objectList">List to convert to a <see cref="DataTable"/>.</param>
        /// <returns>(<see cref="DataTable"/>) Filled data table.</returns>
        public static DataTable ToDataTable<T>(this IList<T> objectList)
        {
            // Columns come from T's descriptors, not from each item's runtime type, so properties
            // that only subtypes have are not exported.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof (T));
            var table = new DataTable();
            foreach (PropertyDescriptor prop in properties)
            {
                Type underlyingType = Nullable.GetUnderlyingType(prop.PropertyType);
                if (underlyingType != null)
                {
                    // DataTable columns do not accept Nullable<> types, so int? becomes an int
                    // column; a null value then becomes DBNull in the row.
                    table.Columns.Add(prop.Name, underlyingType);
                }
                else
                {
                    table.Columns.Add(prop.Name, prop.PropertyType);
                }
            }
            // One buffer is reused for every row. Rows.Add copies the values into the new row, so
            // the next pass can overwrite the buffer.
            var values = new object[properties.Count];
            foreach (var objectElement in objectList)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = properties[i].GetValue(objectElement);
                }
                table.Rows.Add(values);
            }
            table.TableName = typeof (T).Name;
            return table;
        }
    }
}
