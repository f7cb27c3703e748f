using System.Windows.Markup;
using System.Windows.Media;
using Ixtera.GARVEREN.Controls.Resources;

namespace Ixtera.GARVEREN.Controls.Markup
{
    /// <summary>
    /// Gets a GARVEREN Brush for theming from the resource dictionary via <see cref="WpfResourceProvider{TResource,TResourceKey}"/>
    /// </summary>
    [MarkupExtensionReturnType(typeof(Brush))]
    public class BrushExtension : WpfResourceMarkupExtensionBase<Brush, BrushResourceKey>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BrushExtension"/> class.
        /// </summary>
        /// <param name="resourceKey">The resource key.</param>
        public BrushExtension(BrushResourceKey resourceKey) : base(resourceKey)
        {
        }
    }
}
