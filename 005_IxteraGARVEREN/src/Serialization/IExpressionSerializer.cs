namespace Ixtera.GARVEREN.Serialization
{
    using System.Linq.Expressions;
    using System.Xml.Linq;

    /// <summary>
    /// Expression serializer.
    /// </summary>
    public interface IExpressionSerializer
    {
        /// <summary>
        /// De-serializes the specified XML Element to an expression of 
        /// the specified type.
        /// </summary>
        Expression<T> Deserialize<T>(XElement xmlElement);

        /// <summary>
        /// Serializes the specified expression to an XML Element.
        /// </summary>
        XElement Serialize(Expression expression);
    }
}
