/*
 * A WPF ScrollViewer whose key presses do nothing, so the keyboard doesn't scroll its content.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Ixtera.GARVEREN.Controls
{
    internal class StageScrollerScrollViewer : ScrollViewer
    {
        static StageScrollerScrollViewer()
        {
        }

        /// <summary>
        /// Not calling base.OnKeyDown skips ScrollViewer's arrow and page-key scrolling and leaves
        /// e unhandled.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            //Disable keydown by doing nothing.
        }
    }
}
