using System;
using System.ComponentModel.Composition;
using Ixtera.GARVEREN.Modularity;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Attribute that is be used to export items to the <see cref="ApplicationMenu"/>.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public class AuxiliaryPaneItemExportAttribute : ExportAttribute, IOrderedItemExportMetadata
    {
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="order">The order index for the export.</param>
        public AuxiliaryPaneItemExportAttribute(int order)
            : base(typeof(AuxiliaryPaneItem))
        {
            this.Order = order;
        }

        /// <summary>
        /// Gets the order index for the export.
        /// </summary>
        public int Order { get; }
    }
}
