/*
 * Chooses the inherited Null or NotNull result for strings, optionally treating whitespace-only
 * text as empty.
 */
namespace Ixtera.GARVEREN.Converter
{
    using Ixtera.GARVEREN.Converter.BaseConverter;

    public class StringIsNullOrEmptyToBooleanConverter : NullOrEmptyConverter<string, bool>
    {
        public bool WhiteSpaceIsNull { get; set; }

        protected override System.Func<string, bool> IsEmptyPredicate
        {
            get
            {
                // With WhiteSpaceIsNull set, "  " counts as empty and selects Null.
                if (!WhiteSpaceIsNull)
                {
                    return string.IsNullOrEmpty;
                }

                return string.IsNullOrWhiteSpace;
            }
        }
    }
}
