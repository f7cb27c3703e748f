using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Bootstrapper.ViewModels;

namespace Ixtera.SAINT.Bootstrapper.Views
{
	public class MaskCommandTemplateSelector : DataTemplateSelector
    { 
        private ShellViewModel shellViewModel; 

        public MaskCommandTemplateSelector() 
        { 
            if (WixBootstrapper.CompositionContainer == null)
                return;
            shellViewModel = WixBootstrapper.CompositionContainer.GetExportedValue<ShellViewModel>(); 
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) 
        { 
            var command = item as GARVERENCommand; 
            var element = container as FrameworkElement;

            if ((command == null) || (element == null)) 
                return null;

            string prefix = "Center";

            //Prepare a list of all current mask GARVERENCommands
            var commands = shellViewModel.CurrentDialogMaskCommands.Concat(shellViewModel.CurrentDialogMask.MaskCommands).ToList();

            if (commands.FirstOrDefault() == command)
                prefix = "Start";
            else if (commands.LastOrDefault() == command)
                prefix = "End";

            string resourceKey = $"CommandTemplate_{prefix}"; 
            return element.FindResource(resourceKey) as DataTemplate; 
        } 

    } 
}
