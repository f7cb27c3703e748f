using System;
using System.Linq.Expressions;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    ///     Contains the data to customize the display of the dialog and allows to define columns in a type safe way
    /// </summary>
    /// <typeparam name="T">Type of items to display in the ItemPicker</typeparam>
    public class ItemPickerDialogArgs<T> : ItemPickerDialogArgs
    {
        /// <summary>
        /// Add a column
        /// </summary>
        /// <typeparam name="TPropertyType">Type of column's value</typeparam>
        /// <param name="columnExpression">Expression that points to the column's property</param>
        public void AddColumnDescriptor<TPropertyType>(Expression<Func<T, TPropertyType>> columnExpression)
        {
            AddColumnDescriptor<TPropertyType>(null, columnExpression);
        }

        /// <summary>
        /// Add a column, explicitly set header text
        /// </summary>
        /// <typeparam name="TPropertyType">Type of column's value</typeparam>
        /// <param name="header">Sets the column header. Displays the property name if left null</param>
        /// <param name="columnExpression">Expression that points to the column's property</param>
        public void AddColumnDescriptor<TPropertyType>(string header, Expression<Func<T, TPropertyType>> columnExpression)
        {
            AddColumnDescriptor<TPropertyType>(header, null, columnExpression);
        }

        /// <summary>
        /// Add a column, and explicitly set header text and filter text
        /// </summary>
        /// <typeparam name="TPropertyType">Type of column's value</typeparam>
        /// <param name="header">Sets the column header. Displays the property name if left null</param>
        /// <param name="watermark">Sets the column's filter text. Displays the header if left null</param>
        /// <param name="columnExpression">Expression that points to the column's property</param>
        public void AddColumnDescriptor<TPropertyType>(string header, string watermark, Expression<Func<T, TPropertyType>> columnExpression)
        {
            var memberExpression = columnExpression.Body as MemberExpression;

            if (memberExpression == null)
                throw new ArgumentException("Cannot parse columnExpression. Please provide a simple MemberExpression. E.g: 'it=>it.ColumnProperty'");

            Columns.Add(new ColumnDescriptor()
                {
                    Header = header ?? memberExpression.Member.Name,
                    Watermark = watermark ?? header ?? memberExpression.Member.Name,
                    MemberName = memberExpression.Member.Name
                });
        }
    }
}
