/*
 * Combines all bound values into one boolean with AND or OR, as chosen by BoolOperation.
 */
namespace Ixtera.GARVEREN.Converter
{
    using System;
    using System.Globalization;
    using System.Linq;

    public class BooleanMultiConverterExtension : MultiConverterExtensionBase
    {
        public BoolOperation BoolOperation { get; set; }

        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var result = false;

            switch (BoolOperation)
            {
                case BoolOperation.And:
                    // Values that are not bool are skipped; with none left, And gives true and Or
                    // gives false, and any other BoolOperation leaves the result false.
                    result = values.OfType<bool>().Aggregate(true, (b, b1) => b && b1);
                    break;
                case BoolOperation.Or:
                    result = values.OfType<bool>().Aggregate(false, (b, b1) => b || b1);
                    break;
            }

            return result;
        }
    }
}
