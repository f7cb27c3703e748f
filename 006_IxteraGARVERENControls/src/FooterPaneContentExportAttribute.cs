using System;
using System.ComponentModel.Composition;
using System.Windows;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Attribute that is be used to export footer pane content for an <see cref="ApplicationMenu"/>.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public class FooterPaneContentExportAttribute : ExportAttribute
    {
        /// <summary>
        /// Represents the contract that is described by this class.
        /// </summary>
        internal const string Contract = "Ixtera.GARVEREN.Controls.ApplicationMenu.FooterPaneContent";

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public FooterPaneContentExportAttribute()
            : base(Contract, typeof(FrameworkElement))
        {
        }
    }
}
