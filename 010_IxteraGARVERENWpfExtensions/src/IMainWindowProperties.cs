using System;
using System.Windows.Media;

namespace Ixtera.GARVEREN.WpfExtensions
{
    /// <summary>
    /// What a program may export to shape the <see cref="DefaultMainWindow"/> the bootstrapper shows when the program
    /// exports no main window of its own; a null value keeps the default.
    /// </summary>
    public interface IMainWindowProperties
    {
        double? Height { get; }

        ImageSource Icon { get; }

        Uri IconUri { get; }

        double? MaxHeight { get; }

        double? MaxWidth { get; }

        double? MinHeight { get; }

        double? MinWidth { get; }

        /// <summary>
        /// The name of the region the window's content is.
        /// </summary>
        string RegionName { get; }

        string Title { get; }

        double? Width { get; }
    }
}
