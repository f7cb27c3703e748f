using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Shell;

namespace Ixtera.SAINT.BorderlessWindow
{
    /// <summary>
    /// Keeps a window without system style resizable at its edges through a <see cref="WindowChrome"/>;
    /// the OS shadow is drawn only if <see cref="DrawWindowOsShadow"/> is set.
    /// </summary>
    public class BorderlessWindowBehavior : Behavior<System.Windows.Window>
    {
        public bool DrawWindowOsShadow { get; set; }

        protected override void OnAttached()
        {
            base.OnAttached();
            WindowChrome.SetWindowChrome(AssociatedObject, new WindowChrome
            {
                CaptionHeight = 0,
                ResizeBorderThickness = SystemParameters.WindowResizeBorderThickness,
                GlassFrameThickness = DrawWindowOsShadow ? new Thickness(1) : new Thickness(0),
                UseAeroCaptionButtons = false
            });
        }

        protected override void OnDetaching()
        {
            WindowChrome.SetWindowChrome(AssociatedObject, null);
            base.OnDetaching();
        }
    }
}
