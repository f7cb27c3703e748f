/*
 * Defines a grid column whose cell templates come from its owning MetaDataGrid instead of being
 * set on the column. The constructor binds the column's four template properties to the grid's
 * MetaColumn template properties, so a change on the grid updates every such column. When neither
 * a display template nor a selector is available, it builds a default cell of two stacked text
 * blocks bound to the grid's label and sub-label property names. Without an editing template or
 * selector it produces no editing element, and it stays read-only exactly while both are absent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    ///     Maps the property paths from this class onto its DataGridCells CellTemplate
    /// </summary>
    internal class MetaColumn : DataGridTemplateColumn
    {
        private readonly MetaDataGrid metaDataGrid;

        /// <summary>
        /// Overriding the metadata attaches OnEditingTemplateChanged to both editing-template
        /// properties for this type only, so read-only state follows them however they change,
        /// including through the bindings set up below.
        /// </summary>
        static MetaColumn()
        {
            CellEditingTemplateProperty.OverrideMetadata(typeof(MetaColumn),
                new FrameworkPropertyMetadata(OnEditingTemplateChanged));
            CellEditingTemplateSelectorProperty.OverrideMetadata(typeof(MetaColumn),
                new FrameworkPropertyMetadata(OnEditingTemplateChanged));
        }

        public MetaColumn(MetaDataGrid metaDataGrid)
        {
            this.metaDataGrid = metaDataGrid;
            // Starts read-only; when the grid already has an editing template, the binding set up
            // on the next line flips it through OnEditingTemplateChanged.
            IsReadOnly = true;
            SetTemplateBindings();
            CanUserResize = false;
            SortMemberPath = "_";
            CanUserSort = true;
            CanUserReorder = false;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            // base will instantiate the template, but we want a null when no template is assigned.
            if (CellEditingTemplate != null || CellEditingTemplateSelector != null)
            {
                return base.GenerateEditingElement(cell, dataItem);
            }

            // Returns null rather than letting the base instantiate an empty template.
            return null;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            if (CellTemplate != null || CellTemplateSelector != null)
            {
                return base.GenerateElement(cell, dataItem);
            }

            // create default cell content
            const double padding = 19;
            // The margin is 19 on the left and 20 on the right.
            var panel = new StackPanel
            {
                Margin = new Thickness(padding, 0, padding + 1 /*extra padding for sort arrow*/, 0),
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch
            };
            panel.Children.Add(CreateLabelTextBlock());
            panel.Children.Add(CreateSubLabelTextBlock());
            return panel;
        }

        private static void OnEditingTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = d as MetaColumn;
            if (self != null)
            {
                // Example: binding a non-null editing template makes the column editable; clearing
                // both template and selector makes it read-only again.
                self.IsReadOnly = self.CellEditingTemplate == null && self.CellEditingTemplateSelector == null;
                self.NotifyPropertyChanged(e.Property.Name);
            }
        }

        private TextBlock CreateLabelTextBlock()
        {
            var result = CreateTextBlock();
            result.FontSize = 18;
            result.FontWeight = FontWeights.Bold;
            result.Margin = new Thickness(0, 14, 0, 0);
            // The binding has no Source, so it resolves against the cell's DataContext, the row
            // item. The path is whatever property name the grid names as the label.
            SetMetaColumnBinding(result, TextBlock.TextProperty, metaDataGrid.MetaColumnLabelPropertyName,
                metaDataGrid.MetaColumnLabelConverter);

            return result;
        }

        private TextBlock CreateSubLabelTextBlock()
        {
            var result = CreateTextBlock();
            result.FontSize = 12;
            result.Margin = new Thickness(0, 1, 0, 0);
            SetMetaColumnBinding(result, TextBlock.TextProperty, metaDataGrid.MetaColumnSubLabelPropertyName,
                metaDataGrid.MetaColumnSubLabelConverter);

            return result;
        }

        private TextBlock CreateTextBlock()
        {
            var result = new TextBlock();
            // Follows the Foreground of the nearest DataGridCell ancestor, so the text takes
            // whatever colour the cell currently has.
            var binding = new Binding
            {
                Path = new PropertyPath("Foreground"),
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(DataGridCell), 1)
            };
            BindingOperations.SetBinding(result, TextBlock.ForegroundProperty, binding);
            result.HorizontalAlignment = HorizontalAlignment.Stretch;
            result.VerticalAlignment = VerticalAlignment.Top;
            // TryFindResource returns null when the key is missing, leaving the text block with
            // its default style.
            result.Style = metaDataGrid.TryFindResource("GARVEREN_TextBlock") as Style;
            return result;
        }

        private void SetMetaColumnBinding(FrameworkElement element, DependencyProperty property, string path,
            IValueConverter converter = null)
        {
            // A null element is skipped; the converter may be null, in which case the value is
            // shown as is.
            if (element != null)
            {
                var binding = new Binding(path) { Converter = converter };
                element.SetBinding(property, binding);
            }
        }

        private void SetTemplateBinding(DependencyProperty source, DependencyProperty target)
        {
            // Uses the dependency property's registered name as the path, with the owning grid as
            // source.
            var binding = new Binding
            {
                Path = new PropertyPath(source.Name),
                Source = metaDataGrid
            };
            BindingOperations.SetBinding(this, target, binding);
        }

        private void SetTemplateBindings()
        {
            SetTemplateBinding(MetaDataGrid.MetaColumnTemplateProperty, CellTemplateProperty);
            SetTemplateBinding(MetaDataGrid.MetaColumnTemplateSelectorProperty, CellTemplateSelectorProperty);
            SetTemplateBinding(MetaDataGrid.MetaColumnEditingTemplateProperty, CellEditingTemplateProperty);
            SetTemplateBinding(MetaDataGrid.MetaColumnEditingTemplateSelectorProperty, CellEditingTemplateSelectorProperty);
        }
    }
}
