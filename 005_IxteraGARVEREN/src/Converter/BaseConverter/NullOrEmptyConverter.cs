/*
 * Maps a value to one of the inherited Null or NotNull results, treating values of type T that the
 * derived class's predicate calls empty the same as null.
 */
namespace Ixtera.GARVEREN.Converter.BaseConverter
{
    using System;
    using System.Globalization;

    public abstract class NullOrEmptyConverter<T, TResult> : NullConverter<TResult>
    {
        protected abstract Func<T, bool> IsEmptyPredicate { get; }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return this.Null;
            }

            // Without a predicate every non-null value gives NotNull, whatever its type, and no
            // type check is made.
            if (IsEmptyPredicate == null)
            {
                return this.NotNull;
            }

            if (!(value is T))
            {
                throw new NotSupportedException("Can only convert from " + typeof(T).FullName);
            }

            return IsEmptyPredicate((T)value) ? this.Null : this.NotNull;
        }
    }
}
