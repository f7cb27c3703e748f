/*
 * Holds the settings a caller fills in to configure an item picker dialog: titles, empty-state
 * messages, button tooltips, the available and selected item sets, column descriptors, size,
 * parent window and help command. The type does no work beyond its constructor. The constructor
 * starts with an empty column collection and a NaN width and height; every other member stays at
 * its CLR default until set. The member path, converter and converter parameter properties for
 * selection and order match the binding settings that ItemPickerItem uses to read those values
 * from each wrapped item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;
using Ixtera.GARVEREN.Controls.Resources;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    ///     Contains the data to customize the display of the dialog
    /// </summary>
    public class ItemPickerDialogArgs
    {
        public ItemPickerDialogArgs()
        {
            // Columns starts empty rather than null, so the generic AddColumnDescriptor overloads
            // can add to it without creating it first.
            Columns = new ColumnDescriptorCollection();
            // The DefaultValue(Double.NaN) attributes below only describe a default to designers
            // and serializers and assign nothing; these two lines are what give a new instance
            // NaN, which WPF sizing treats as no explicit size.
            Width = Double.NaN;
            Height = Double.NaN;
        }

        public bool AllowSelectAll { get; set; }

        public string AllSelectedMessage { get; set; }

        public string AllSelectedTitle { get; set; }

        public IEnumerable AvailableItems { get; set; }

        public string AvailableTitle { get; set; }

        /// <summary>
        /// Defines column behavior
        /// </summary>
        public ColumnDescriptorCollection Columns { get; set; }

        public string DialogTitle { get; set; }

        public string EmptyFilteredMessage { get; set; }

        public string EmptyFilteredTitle { get; set; }

        [DefaultValue(Double.NaN)]
        public double Height { get; set; }

        public IValueConverter IsSelectedMemberConverter { get; set; }

        public object IsSelectedMemberConverterParameter { get; set; }

        public string IsSelectedMemberPath { get; set; }

        public bool IsSelectionOrdered { get; set; }

        public int? MaxSelectedItemCount { get; set; }

        public string MoveDownCommandTooltip { get; set; }

        public string MoveUpCommandTooltip { get; set; }

        public IValueConverter OrderMemberConverter { get; set; }

        public object OrderMemberConverterParameter { get; set; }

        public string OrderMemberPath { get; set; }

        public Window Parent { get; set; }

        public IEnumerable SelectedItems { get; set; }

        public string SelectedTitle { get; set; }

        public string SelectionCountFormat { get; set; }

        public string SelectionEmptyMessage { get; set; }

        public string SelectionEmptyTitle { get; set; }

        public ICommand ShowHelpCommand { get; set; }

        [DefaultValue(Double.NaN)]
        public double Width { get; set; }

        public string SelectCommandTooltip { get; set; }

        public string UnselectCommandTooltip { get; set; }

        public string MarkAllCommandTooltip { get; set; }

        public string UnmarkAllCommandTooltip { get; set; }
    }
}
