using System;
using System.ComponentModel.Composition;
using System.Windows;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// A <see cref="MainWindowExportAttribute"/> is used to export <see cref="Window"/> objects as application windows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MainWindowExportAttribute : ExportAttribute
    {
        /// <summary>
        /// A value that can be used as contract name in a <see cref="MainWindowExportAttribute"/> or <see cref="ImportAttribute"/> attribute.
        /// </summary>
        internal const string Contract = "Ixtera.GARVEREN.Controls.MainWindow.Shell";

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public MainWindowExportAttribute()
            : base(Contract, typeof(Window))
        {
        }
    }
}
