using System.Reflection;
using System.Windows.Controls;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// The application's logo as text: the program's title (AssemblyTitle of the entry assembly, else its name).
    /// </summary>
    public class Logo : TextBlock
    {
        public Logo()
        {
            var entryAssembly = Assembly.GetEntryAssembly();
            this.Text = entryAssembly?.GetCustomAttribute<AssemblyTitleAttribute>()?.Title ?? entryAssembly?.GetName().Name;
        }
    }
}
