using System.Linq.Expressions;
using System.Xml.Linq;

namespace Ixtera.GARVEREN.Serialization
{
    /// <summary>
    /// <para>
    /// An abstract base XML converter class for <see cref="Expression" />.
    /// A custom class must overwrite both methods to convert the expression.
    /// </para>
    /// </summary>
    public abstract class CustomExpressionXmlConverter
    {
        /// <summary>
        /// Converts the specified XML element to an expression.
        /// </summary>
        /// <param name="expressionXml">The XML element.</param>
        /// <param name="e">The converted expression.</param>
        /// <returns><c>true</c> if the XML element could be transformed; otherwise <c>false</c>.</returns>
        public abstract bool TryDeserialize(XElement expressionXml, out Expression e);

        /// <summary>
        /// Converts the specified expression to an XML element.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="x">The converted XML element.</param>
        /// <returns><c>true</c> if the expression could be transformed; otherwise <c>false</c>.</returns>
        public abstract bool TrySerialize(Expression expression, out XElement x);
    }
}
