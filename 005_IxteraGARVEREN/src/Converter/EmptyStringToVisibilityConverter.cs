namespace Ixtera.GARVEREN.Converter
{
    using System;
    using System.Windows;

    using Ixtera.GARVEREN.Converter.BaseConverter;

    public class EmptyStringToVisibilityConverter : NullOrEmptyConverter<string, Visibility>
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="EmptyStringToVisibilityConverter" /> class.
        ///     The <see cref="InvertConditionConverterExtensionBase{TResult}.Null" /> property is initialized with <see
        ///     cref="Visibility.Visible" />
        ///     and the <see cref="InvertConditionConverterExtensionBase{TResult}.NotNull" /> property with <see cref="Visibility.Collapsed" />.
        /// </summary>
        public EmptyStringToVisibilityConverter()
        {
            Null = Visibility.Visible;
            NotNull = Visibility.Collapsed;
        }

        /// <summary>
        ///     Gets the empty predicate.
        /// </summary>
        /// <value>The empty predicate.</value>
        protected override Func<string, bool> IsEmptyPredicate
        {
            get
            {
                return string.IsNullOrEmpty;
            }
        }
    }
}
