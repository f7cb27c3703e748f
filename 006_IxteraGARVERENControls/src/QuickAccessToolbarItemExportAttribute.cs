using System;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Ixtera.GARVEREN.Modularity;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Attribute that is used to export quick access toolbar items of the shell.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public class QuickAccessToolbarItemExportAttribute : ExportAttribute, IOrderedItemExportMetadata
    {
        /// <summary>
        /// A value that can be used as contract name in a <see cref="QuickAccessToolbarItemExportAttribute"/> or <see cref="ImportAttribute" />
        /// </summary>
        internal const string Contract = "Ixtera.GARVEREN.Controls.MainWindow.QuickAccessToolbarItem";

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="order">The order index for the export.</param>
        public QuickAccessToolbarItemExportAttribute(int order)
            : base(Contract)
        {
            this.Order = order;
        }

        /// <summary>
        /// Gets the order index for the export.
        /// </summary>
        public int Order { get; }
    }
}
