using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;
using Ixtera.GARVEREN.Controls.Resources;

namespace Ixtera.GARVEREN.Controls.Markup
{
    /// <summary>
    /// Gets a GARVEREN Style for theming from the resource dictionary via <see cref="WpfResourceProvider{TResource,TResourceKey}"/>
    /// </summary>
    [MarkupExtensionReturnType(typeof(Style))]
    public class StyleExtension : WpfResourceMarkupExtensionBase<Style, StyleResourceKey>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StyleExtension"/> class.
        /// </summary>
        /// <param name="resourceKey">The resource key.</param>
        public StyleExtension(StyleResourceKey resourceKey) : base(resourceKey)
        {
        }
    }
}
