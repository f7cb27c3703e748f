namespace Ixtera.GARVEREN.Converter
{
    /// <summary>
    ///     Converter which converts <see langword="null" /> values to <see langword="Boolean" /> values.
    /// </summary>
    public class NullToBooleanConverter : NullConverter<bool>
    {
        public NullToBooleanConverter()
        {
            // Initialize null values
            Null = false;
            NotNull = true;
        }
    }
}
