using System;
using Ixtera.GARVEREN.Controls.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Ixtera.GARVEREN.Controls.Markup
{
    /// <summary>
    /// Gets a GARVEREN Style for theming from the resource dictionary via <see cref="WpfResourceProvider{TResource,TResourceKey}"/>
    /// </summary>
    [MarkupExtensionReturnType(typeof(Style))]
    public class IconExtension : WpfResourceMarkupExtensionBase<Style, IconResourceKey>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IconExtension"/> class.
        /// </summary>
        /// <param name="resourceKey">The resource key.</param>
        public IconExtension(IconResourceKey resourceKey) : base(resourceKey)
        {
        }

        /// <summary>
        /// Markup-extension to produce a target icon for simple binding to a <see cref="ContentControl.Content"/>.
        /// The markup-extension will produce something like this:
        /// {garveren:Icon TargetIcon}
        /// <![CDATA[<ContentControl Content="{Binding TheIcon}" />]]>
        /// If the target is unknown, it returns the style directly.
        /// </summary>
        /// <param name="serviceProvider"></param>
        /// <returns></returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var provider = serviceProvider?.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;

            if (provider?.TargetProperty == ContentControl.ContentProperty)
            {
                return this.ProvideContentControl(serviceProvider);
            }

            return base.ProvideValue(serviceProvider);
        }

        private ContentControl ProvideContentControl(IServiceProvider serviceProvider)
        {
            var control = new ContentControl {Style = base.ProvideValue(serviceProvider) as Style};
            return control;
        }
    }
}
