using System;
using System.Windows.Markup;
using Ixtera.GARVEREN.Controls.Resources;

namespace Ixtera.GARVEREN.Controls.Markup
{
    /// <summary>
    /// Gets a GARVEREN resource for theming from the resource dictionary via <see cref="WpfResourceProvider{TResource,TResourceKey}"/>
    /// </summary>
    public abstract class WpfResourceMarkupExtensionBase<TResource, TResourceKey> : MarkupExtension
        where TResource : class
        where TResourceKey : struct, IConvertible
    {
        private readonly TResourceKey resourceKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="WpfResourceMarkupExtensionBase{TResource,TResourceKey}"/> class.
        /// </summary>
        /// <param name="resourceKey">The resource key.</param>
        protected WpfResourceMarkupExtensionBase(TResourceKey resourceKey)
        {
            this.resourceKey = resourceKey;
        }

        /// <summary>
        /// Provides a resource TResource by it's given resourceKey via <see cref="WpfResourceProvider{TResource,TResourceKey}.ProvideResource"/>.
        /// </summary>
        /// <param name="serviceProvider"></param>
        /// <returns></returns>
        public override object ProvideValue(IServiceProvider serviceProvider) =>
            WpfResourceProvider<TResource, TResourceKey>.ProvideResource(this.resourceKey);
    }
}
