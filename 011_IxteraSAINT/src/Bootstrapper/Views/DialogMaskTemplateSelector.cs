/*
 * Chooses a WPF DataTemplate for each dialog mask view model at runtime. The constructor takes
 * ShellViewModel from the MEF container once. For each item, SelectTemplate looks up the view type
 * registered for the item's runtime type. CreateTemplate then writes and parses XAML that displays
 * that view, so no templates need to be declared in resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels;

namespace Ixtera.SAINT.Bootstrapper.Views
{
    public class DialogMaskTemplateSelector : DataTemplateSelector
    {
        private ShellViewModel shellViewModel;

        public DialogMaskTemplateSelector()
        {           
            // If the composition container has not been created yet, the constructor returns early
            // and shellViewModel stays null.
            if (WixBootstrapper.CompositionContainer == null)
                return;

            this.shellViewModel = WixBootstrapper.CompositionContainer.GetExportedValue<ShellViewModel>();
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var contentPresenter = container as ContentPresenter;
            var maskViewModel = item as IDialogMaskViewModel;
            if (contentPresenter != null && item != null && maskViewModel != null)
            {
                // The lookup key is the runtime type of the view model, not a declared base type.
                Type viewType = this.shellViewModel.DialogMaskViews[maskViewModel.GetType()];
                // A new template is parsed on every call, because nothing is cached.
                return this.CreateTemplate(item.GetType(), viewType);
            }
            
            return base.SelectTemplate(item, container);
        }
    
        private DataTemplate CreateTemplate(Type viewModelType, Type viewType)
        {
            // Doubled braces are escaped by string.Format. For RestartRequiredViewModel and
            // RestartRequiredView, the result is <DataTemplate DataType="{x:Type
            // vm:RestartRequiredViewModel}"><v:RestartRequiredView /></DataTemplate>. A null
            // viewType produces an empty template.
            var content = viewType != null
                ? string.Format(
                    "<DataTemplate DataType=\"{{x:Type vm:{0}}}\"><v:{1} /></DataTemplate>",
                    viewModelType.Name,
                    viewType.Name)
                : string.Format(
                    "<DataTemplate DataType=\"{{x:Type vm:{0}}}\"></DataTemplate>",
                    viewModelType.Name);

            var context = new ParserContext();
            context.XamlTypeMapper = new XamlTypeMapper(new string[0]);
            // This maps the prefix vm to the CLR namespace and assembly of the view model. The
            // XmlnsDictionary entry below must use the same "vm" URI so the parser can resolve vm:
            // names.
            context.XamlTypeMapper.AddMappingProcessingInstruction("vm", viewModelType.Namespace, viewModelType.Assembly.FullName);
            if (viewType != null)
            {
                context.XamlTypeMapper.AddMappingProcessingInstruction("v", viewType.Namespace, viewType.Assembly.FullName);
            }

            context.XmlnsDictionary.Add(string.Empty, "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            context.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
            context.XmlnsDictionary.Add("vm", "vm");
            if (viewType != null)
            {
                context.XmlnsDictionary.Add("v", "v");
            }
            
            // XamlReader.Parse returns an object, so the result is cast to DataTemplate.
            var template = (DataTemplate)XamlReader.Parse(content, context);
            return template;
        }
    }
}
