using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Data;
using System.ComponentModel;
using Ixtera.GARVEREN.Converter;
using System.Windows.Controls.Primitives;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Represents a control that displays data in a customizable grid.
    /// </summary>
    public class MetaDataGrid : DataGrid
    {
        #region Private Fields

        private bool isControlInitialized = false;

        #endregion

        #region Static Constructors

        static MetaDataGrid()
        {
            DetailsBorderBrushProperty = DependencyProperty.Register("DetailsBorderBrush", typeof(Brush), typeof(MetaDataGrid), new PropertyMetadata((Brush)null));

            DetailsBorderThicknessProperty = DependencyProperty.Register("DetailsBorderThickness", typeof(Thickness), typeof(MetaDataGrid), new PropertyMetadata(new Thickness(0.0)));

            MetaColumnBorderVisibilityPropertyKey = DependencyProperty.RegisterReadOnly("MetaColumnBorderVisibility", typeof(Visibility), typeof(MetaDataGrid), new PropertyMetadata(Visibility.Visible, null, OnCoerceMetaColumnBorderVisibility));

            MetaColumnBorderVisibilityProperty = MetaColumnBorderVisibilityPropertyKey.DependencyProperty;

            MetaColumnCellStyleProperty = DependencyProperty.Register("MetaColumnCellStyle", typeof(Style), typeof(MetaDataGrid), new PropertyMetadata(null, OnMetaColumnCellStyleChanged, OnCoerceMetaColumnCellStyle));

            MetaColumnEditingTemplateProperty = DependencyProperty.Register("MetaColumnEditingTemplate", typeof(DataTemplate), typeof(MetaDataGrid), new PropertyMetadata((DataTemplate)null));

            MetaColumnEditingTemplateSelectorProperty = DependencyProperty.Register("MetaColumnEditingTemplateSelector", typeof(DataTemplateSelector), typeof(MetaDataGrid), new PropertyMetadata((DataTemplateSelector)null));

            MetaColumnTemplateProperty = DependencyProperty.Register("MetaColumnTemplate", typeof(DataTemplate), typeof(MetaDataGrid), new PropertyMetadata((DataTemplate)null));

            MetaColumnTemplateSelectorProperty = DependencyProperty.Register("MetaColumnTemplateSelector", typeof(DataTemplateSelector), typeof(MetaDataGrid), new PropertyMetadata((DataTemplateSelector)null));

            MetaColumnWidthProperty = DependencyProperty.Register("MetaColumnWidth",
                                                                    typeof(double),
                                                                    typeof(MetaDataGrid),
                                                                    new PropertyMetadata(352.0,
                                                                    OnMetaColumnWidthChanged));

            DetailViewRowStyleProperty = DependencyProperty.Register(
                                                 "DetailViewRowStyle",
                                                 typeof(Style),
                                                 typeof(MetaDataGrid),
                                                 new PropertyMetadata((PropertyChangedCallback)null));

            IsMetaColumnIconVisibleProperty = DependencyProperty.Register("IsMetaColumnIconVisible", typeof(bool), typeof(MetaDataGrid), new PropertyMetadata(false));

            MetaColumnIconStyleProperty = DependencyProperty.Register("MetaColumnIconStyle", typeof(Style), typeof(MetaDataGrid), new PropertyMetadata((PropertyChangedCallback)null));

            MetaColumnSortItemsProperty = DependencyProperty.Register("MetaColumnSortItems", typeof(ObservableCollection<MetaColumnSortItem>), typeof(MetaDataGrid), new PropertyMetadata((PropertyChangedCallback)null));

            SelectedMetaColumnSortItemProperty = DependencyProperty.Register("SelectedMetaColumnSortItem", typeof(MetaColumnSortItem), typeof(MetaDataGrid), new PropertyMetadata(null, OnSelectedMetaColumnSortItemPropertyChanged));

            DefaultMetaColumnHeaderLabelProperty = DependencyProperty.Register("DefaultMetaColumnHeaderLabel", typeof(String), typeof(MetaDataGrid), new PropertyMetadata(null, new PropertyChangedCallback(OnDefaultMetaColumnHeaderLabelChanged)));

            MetaColumnHeaderLabelProperty = DependencyProperty.Register("MetaColumnHeaderLabel", typeof(Object), typeof(MetaDataGrid), new PropertyMetadata(default(object), null, new CoerceValueCallback(OnCoerceMetaColumnHeaderLabel)));

            IsDetailRowViewVisibleProperty = DependencyProperty.Register("IsDetailRowViewVisible", typeof(bool), typeof(MetaDataGrid), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(MetaDataGrid), new FrameworkPropertyMetadata(typeof(MetaDataGrid)));
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the MetaDataGrid class.
        /// </summary>
        public MetaDataGrid()
        {
            MetaColumnLabelConverter = new ToUpperStringConverter();

            // Initialize MetaColumnSortItems
            MetaColumnSortItems = new ObservableCollection<MetaColumnSortItem>();

            Loaded += OnLoaded;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the default header label for the MetaColumn.
        /// </summary>
        /// <value>The value is a string.</value>
        public string DefaultMetaColumnHeaderLabel
        {
            get { return (string)GetValue(DefaultMetaColumnHeaderLabelProperty); }
            set { SetValue(DefaultMetaColumnHeaderLabelProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush used to draw the border surrounding a detail row.
        /// </summary>
        /// <value>The value is a brush.</value>
        public Brush DetailsBorderBrush
        {
            get { return (Brush)GetValue(DetailsBorderBrushProperty); }
            set { SetValue(DetailsBorderBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the border thickness of a detail row.
        /// </summary>
        /// <value>The value is a thickness.</value>
        public Thickness DetailsBorderThickness
        {
            get { return (Thickness)GetValue(DetailsBorderThicknessProperty); }
            set { SetValue(DetailsBorderThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style that is applied to the detail row.
        /// </summary>
        /// <value>The value is a style.</value>
        public Style DetailViewRowStyle
        {
            get { return (Style)GetValue(DetailViewRowStyleProperty); }
            set { SetValue(DetailViewRowStyleProperty, value); }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the detail row is visible.
        /// </summary>
        /// <value>The value is a <see cref="System.Boolean"/>.</value>
        public bool IsDetailRowViewVisible
        {
            get { return (bool)GetValue(IsDetailRowViewVisibleProperty); }
            set { SetValue(IsDetailRowViewVisibleProperty, value); }
        }


        /// <summary>
        /// Gets or sets a boolean indicating whether to show a visual indicator.
        /// </summary>
        /// <value>The value is a <see cref="System.Boolean"/>.</value>
        public bool IsMetaColumnIconVisible
        {
            get { return (bool)GetValue(IsMetaColumnIconVisibleProperty); }
            set { SetValue(IsMetaColumnIconVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style that is applied to each row in the meta column.
        /// </summary>
        /// <value>The value is a style.</value>
        public Style MetaColumnCellStyle
        {
            get { return (Style)GetValue(MetaColumnCellStyleProperty); }
            set { SetValue(MetaColumnCellStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the data template definition that is used when a meta column item is in edit mode.
        /// </summary>
        /// <value>The value is a data template.</value>
        public DataTemplate MetaColumnEditingTemplate
        {
            get { return (DataTemplate)GetValue(MetaColumnEditingTemplateProperty); }
            set { SetValue(MetaColumnEditingTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the data template selector that allows an application writer to provide custom template-selection logic for editing template in the meta column. 
        /// </summary>
        /// <value>The value is a data template selector.</value>
        public DataTemplateSelector MetaColumnEditingTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(MetaColumnEditingTemplateSelectorProperty); }
            set { SetValue(MetaColumnEditingTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style of the visual indicator.
        /// </summary>
        /// <value>The value is a style.</value>
        public Style MetaColumnIconStyle
        {
            get { return (Style)GetValue(MetaColumnIconStyleProperty); }
            set { SetValue(MetaColumnIconStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value converter that is used on property <see cref="MetaColumnLabelPropertyName"/> .
        /// </summary>
        /// <value>The value is a value converter.</value>
        public IValueConverter MetaColumnLabelConverter { get; set; }

        /// <summary>
        /// Gets or sets the name of the property that is used to display content in the MetaLabel area.
        /// </summary>
        /// <value>The value is a string.</value>
        public string MetaColumnLabelPropertyName { get; set; }

        /// <summary>
        /// Gets or sets the observable collection of <see cref="MetaColumnSortItem"/>. These items are used to sort the MetaColumn's content.  
        /// </summary>
        /// <value>The value is a observable collection of item with type <see cref="MetaColumnSortItem"/>.</value>
        public ObservableCollection<MetaColumnSortItem> MetaColumnSortItems
        {
            get { return (ObservableCollection<MetaColumnSortItem>)GetValue(MetaColumnSortItemsProperty); }
            set { SetValue(MetaColumnSortItemsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value converter that is used on property <see cref="MetaColumnSubLabelPropertyName"/> .
        /// </summary>
        /// <value>The value is a value converter.</value>
        public IValueConverter MetaColumnSubLabelConverter { get; set; }

        /// <summary>
        /// Gets or sets the name of the property that is used to display content in the MetaSubLabel area.
        /// </summary>
        /// <value>The value is a string.</value>
        public string MetaColumnSubLabelPropertyName { get; set; }

        /// <summary>
        /// Gets or sets the data template definition that is used to display the meta column item.
        /// </summary>
        /// <value>The value is a data template.</value>
        public DataTemplate MetaColumnTemplate
        {
            get { return (DataTemplate)GetValue(MetaColumnTemplateProperty); }
            set { SetValue(MetaColumnTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets a custom template for the meta column.
        /// </summary>
        /// <value>The value is a data template selector.</value>
        public DataTemplateSelector MetaColumnTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(MetaColumnTemplateSelectorProperty); }
            set { SetValue(MetaColumnTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of MetaColumn.
        /// </summary>
        /// <value>The value is a double.</value>
        public double MetaColumnWidth
        {
            get { return (double)GetValue(MetaColumnWidthProperty); }
            set { SetValue(MetaColumnWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected item of the MetaColumn property <see cref="MetaColumnSortItems"/> .
        /// </summary>
        /// <value>The value is an item with type <see cref="MetaColumnSortItem"/>.</value>
        public MetaColumnSortItem SelectedMetaColumnSortItem
        {
            get { return (MetaColumnSortItem)GetValue(SelectedMetaColumnSortItemProperty); }
            set { SetValue(SelectedMetaColumnSortItemProperty, value); }
        }


        #endregion

        #region Public Methods

        public override void OnApplyTemplate()
        {
            Brush dataGridBackground = Background;

            base.OnApplyTemplate();

            Background = dataGridBackground;
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Occurs when the value of the ItemsSource property changes.
        /// </summary>
        /// <param name="oldValue">The previous values of the <see cref="System.Windows.Controls.DataGrid.ItemsSource"/></param>
        /// <param name="newValue">The current value of the <see cref="System.Windows.Controls.DataGrid.ItemsSource"/></param>
        /// <remarks>
        /// Informs you that the value of the <see cref="System.Windows.Controls.DataGrid.ItemsSource"/> property in a DataGrid control 
        /// has changed, reapplies the sort settings to one of the columns in the DataGrid control. 
        /// The column can be a MetaColumn type and its sort method is defined in the <see cref="MetaColumnSortItem"/>. 
        ///  </remarks> 
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);

            // if ItemsSource has been changed, reapply sort...
            if (SelectedMetaColumnSortItem != null && IsLoaded)
            {
                SetSortDescriptionForMetaColumn(SelectedMetaColumnSortItem, SelectedMetaColumnSortItem.SortDirection);
            }
        }

        protected override void OnLoadingRow(DataGridRowEventArgs e)
        {
            base.OnLoadingRow(e);

            e.Row.MouseDoubleClick += OnRowMouseDoubleClick;
            e.Row.Selected += OnRowSelected;
        }

        protected override void OnSorting(DataGridSortingEventArgs eventArgs)
        {
            // Clear the MetaColumn's sorting indicator in the case of standard column sorting
            if (eventArgs.Column.DisplayIndex > 0)
            {
                SelectedMetaColumnSortItem = null;
                MetaColumnHeaderLabel = DefaultMetaColumnHeaderLabel;

                ListCollectionView dataView = CollectionViewSource.GetDefaultView(ItemsSource) as ListCollectionView;
                if (dataView != null)
                {
                    dataView.CustomSort = null;
                }

                base.OnSorting(eventArgs);

                return;
            }

            // Sorting using MetaColumn.
            MetaColumnSortItem metaColumnSortItemNew;
            if (SelectedMetaColumnSortItem == null)
            {
                metaColumnSortItemNew = MetaColumnSortItems.FirstOrDefault(item => item.IsSelected);

                if (metaColumnSortItemNew != null)
                {
                    SelectedMetaColumnSortItem = MetaColumnSortItems.FirstOrDefault(item => item.IsSelected);
                }
                else
                {
                    SelectedMetaColumnSortItem = MetaColumnSortItems.FirstOrDefault();
                }
            }
            else
            {
                ListSortDirection sortDirection = SelectedMetaColumnSortItem.SortDirection == ListSortDirection.Descending ? ListSortDirection.Ascending : ListSortDirection.Descending;
                SetSortDescriptionForMetaColumn(SelectedMetaColumnSortItem, sortDirection);
                SelectedMetaColumnSortItem.SortDirection = sortDirection;
            }
        }

        protected override void OnUnloadingRow(DataGridRowEventArgs e)
        {
            e.Row.MouseDoubleClick -= OnRowMouseDoubleClick;
            e.Row.Selected -= OnRowSelected;

            base.OnUnloadingRow(e);
        }

        #endregion

        #region Internal Events

        internal DataGridRow ActivceRow;

        #endregion

        #region Private Properties


        internal object MetaColumnHeaderLabel
        {
            get { return GetValue(MetaColumnHeaderLabelProperty); }
            set { SetValue(MetaColumnHeaderLabelProperty, value); }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Dependency Property CoerceValue method for the <see cref="MetaColumnBorderVisibility"/> property.
        /// </summary>
        /// <param name="d">MetaDataGrid which holds the <see cref="MetaColumnBorderVisibility"/> property.</param>
        /// <param name="basevalue">The value to coerce.</param>
        /// <returns>The coerced value.</returns>
        private static object OnCoerceMetaColumnBorderVisibility(DependencyObject d, object basevalue)
        {
            MetaDataGrid grid = d as MetaDataGrid;

            if (grid != null)
            {
                // Do not throw an exception since this is called over and over (redundantly) until MetaDataGrid 
                // has been fully contructed.
                if (grid.Columns.Count == 1 || grid.Columns.All(it => it is MetaColumn || it.Visibility != Visibility.Visible))
                {
                    MetaColumn metaColumn = grid.Columns.OfType<MetaColumn>().FirstOrDefault();

                    if (metaColumn != null && Math.Abs(metaColumn.ActualWidth - grid.ActualWidth) < double.Epsilon)
                    {
                        return Visibility.Collapsed;
                    }

                    return Visibility.Visible;
                }
            }

            return basevalue;
        }

        /// <summary>
        /// Dependency Property CoerceValue method for the <see cref="MetaColumnCellStyle"/> property.
        /// </summary>
        /// <param name="d">MeteDataGrid which holds the <see cref="MetaColumnCellStyle"/> property.</param>
        /// <param name="basevalue">The value to coerce.</param>
        /// <returns>The coerced value.</returns>
        private static object OnCoerceMetaColumnCellStyle(DependencyObject d, object basevalue)
        {
            FrameworkElement element = d as FrameworkElement;

            if (basevalue == null && element != null)
            {
                return element.TryFindResource(new ComponentResourceKey(typeof(MetaDataGrid), "GARVEREN_MetaDataGrid_MetaColumnCellStyle")) as Style;
            }

            return basevalue;
        }

        private static object OnCoerceMetaColumnHeaderLabel(DependencyObject d, object basevalue)
        {
            MetaDataGrid metaDataGrid = d as MetaDataGrid;

            if ((metaDataGrid != null) && (basevalue == null))
            {
                return metaDataGrid.DefaultMetaColumnHeaderLabel;
            }

            return basevalue;
        }

        private static void OnDefaultMetaColumnHeaderLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(MetaColumnHeaderLabelProperty);
        }

        private static void OnMetaColumnCellStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MetaDataGrid dataGrid = d as MetaDataGrid;

            if (dataGrid != null)
            {
                foreach (MetaColumn it in dataGrid.Columns.OfType<MetaColumn>())
                {
                    it.CellStyle = e.NewValue as Style;
                }
            }
        }

        private static void OnMetaColumnWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dataGrid = d as DataGrid;
            if (dataGrid != null && dataGrid.Columns.Count > 0)
            {
                MetaColumn metaColumn = dataGrid.Columns.OfType<MetaColumn>().FirstOrDefault();
                if (metaColumn != null)
                {
                    metaColumn.Width = (double)e.NewValue;
                }
            }

            d.CoerceValue(MetaColumnBorderVisibilityProperty);
        }

        static void OnSelectedMetaColumnSortItemPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MetaDataGrid metaDataGrid = obj as MetaDataGrid;

            if (metaDataGrid != null && metaDataGrid.SelectedMetaColumnSortItem != null)
            {
                metaDataGrid.SetSortDescriptionForMetaColumn(metaDataGrid.SelectedMetaColumnSortItem, metaDataGrid.SelectedMetaColumnSortItem.SortDirection);
            }
        }

        #endregion

        #region Private Methods

        private void AddFixedMetaColumn()
        {
            this.FrozenColumnCount = 1;

            MetaColumn metacol = new MetaColumn(this);
            metacol.Width = this.MetaColumnWidth;
            metacol.HeaderStyle = this.TryFindResource(new ComponentResourceKey(typeof(MetaDataGrid), "GARVEREN_MetaDataGrid_MetaColumnHeaderStyle")) as Style;

            this.CoerceValue(MetaColumnCellStyleProperty);

            metacol.CellStyle = this.MetaColumnCellStyle;

            this.Columns.Insert(0, metacol);

            this.CoerceValue(MetaColumnBorderVisibilityProperty);
        }

        private void ApplyDataGridTextColumnElementStyle()
        {
            // Apply ElementStyle to MetaDataGrid Text Columns
            foreach (DataGridTextColumn dgc in this.Columns.OfType<DataGridTextColumn>())
            {
                dgc.ElementStyle = this.TryFindResource(new ComponentResourceKey(typeof(MetaDataGrid), "GARVEREN_MetaDataGrid_TextColumnElementStyle")) as Style;
            }
        }

        private void ClearSortIndicators()
        {
            foreach (var column in this.Columns.Where(col => col.IsFrozen == false && col.SortDirection.HasValue))
            {
                column.SortDirection = null;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            if (!isControlInitialized)
            {
                isControlInitialized = true;

                AddFixedMetaColumn();
                ApplyDataGridTextColumnElementStyle();

                SelectedMetaColumnSortItem = MetaColumnSortItems.FirstOrDefault(item => item.IsSelected);

                if (SelectedMetaColumnSortItem != null)
                {
                    SetSortDescriptionForMetaColumn(SelectedMetaColumnSortItem, SelectedMetaColumnSortItem.SortDirection);
                }
            }
        }

        private void OnRowMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DataGridRow dataGridRow = sender as DataGridRow;
            if (dataGridRow != null && dataGridRow.IsSelected && this.DetailViewRowStyle != null)
            {
                IsDetailRowViewVisible = !IsDetailRowViewVisible;
            }
        }

        private void OnRowSelected(object sender, RoutedEventArgs e)
        {
            DataGridRow dataGridRow = sender as DataGridRow;
            if (dataGridRow != null && ActivceRow != null)
            {
                if (dataGridRow.Item != ActivceRow.Item)
                {
                    IsDetailRowViewVisible = false;
                }
            }
            ActivceRow = sender as DataGridRow;
        }

        private void SetSortDescriptionForMetaColumn(MetaColumnSortItem metaColumnSortItem, ListSortDirection sortDirection)
        {
            ClearSortIndicators();

            var dataView = CollectionViewSource.GetDefaultView(ItemsSource) as CollectionView;
            var listCollectionView = dataView as ListCollectionView;
            if (dataView != null)
            {
                if (listCollectionView != null && metaColumnSortItem.SortComparer != null)
                {
                    // set sort order in comparer in order to sort descending if required...
                    metaColumnSortItem.SortComparer.SortDirection = sortDirection;

                    // set IComparer for sorting with CollectionView...
                    listCollectionView.CustomSort = metaColumnSortItem.SortComparer;
                }
                else
                {
                    // remove IComparer...
                    if (listCollectionView != null)
                    {
                        listCollectionView.CustomSort = null;
                    }
                    SortDescription sortDescription = new SortDescription(metaColumnSortItem.PropertyName, sortDirection);
                    dataView.SortDescriptions.Clear();
                    dataView.SortDescriptions.Add(sortDescription);
                }

                MetaColumnHeaderLabel = metaColumnSortItem.HeaderLabel;
            }
        }

        #endregion

        #region Private Properties

        protected internal Visibility MetaColumnBorderVisibility
        {
            get { return (Visibility)GetValue(MetaColumnBorderVisibilityProperty); }
            private set { SetValue(MetaColumnBorderVisibilityPropertyKey, value); }
        }
        #endregion

        #region Public Dependency Properties

        /// <summary>
        /// Defines the <see cref="DefaultMetaColumnHeaderLabel"/> property.
        /// </summary>
        public static readonly DependencyProperty DefaultMetaColumnHeaderLabelProperty;

        /// <summary>
        /// Defines the <see cref="DetailsBorderBrush"/> property.
        /// </summary>
        /// <remarks>
        /// Identifies the DetailsBorderBrush dependency property.
        /// </remarks>
        public static readonly DependencyProperty DetailsBorderBrushProperty;

        /// <summary>
        /// Defines the <see cref="DetailsBorderThickness"/> property.
        /// </summary>
        /// <remarks>
        /// Identifies the DetailsBorderThickness dependency property.
        /// </remarks>
        public static readonly DependencyProperty DetailsBorderThicknessProperty;

        /// <summary>
        /// Defines the <see cref="DetailViewRowStyle"/> property.
        /// </summary>
        /// <remarks>
        /// Identifies the DetailViewRowStyle dependency property.
        /// </remarks>
        public static readonly DependencyProperty DetailViewRowStyleProperty;

        /// <summary>
        /// Defines the <see cref="IsMetaColumnIconVisible"/> property.
        /// </summary>
        public static readonly DependencyProperty IsMetaColumnIconVisibleProperty;

        /// <summary>
        /// Defines the <see cref="MetaColumnCellStyle"/> property.
        /// </summary>
        public static readonly DependencyProperty MetaColumnCellStyleProperty;

        /// <summary>
        /// Defines the <see cref="MetaColumnEditingTemplate"/> property.
        /// </summary>
        /// <remarks>
        /// This property is used in cases where the data preferd to show default editing template defined in resource.
        /// </remarks>
        public static readonly DependencyProperty MetaColumnEditingTemplateProperty;

        /// <summary>
        /// Defines the <see cref="MetaColumnEditingTemplateSelector"/> property.
        /// </summary>
        /// <remarks>
        /// This is also useful to override the CellEditingTemplate as an editing style for the data in the MetaColumn.
        /// </remarks>
        public static readonly DependencyProperty MetaColumnEditingTemplateSelectorProperty;

        /// <summary>
        /// Defines the <see cref="MetaColumnIconStyle"/> property.
        /// </summary>
        /// <remarks>
        /// Defines property used to change the appearance of the MetaColumn Icon.
        /// </remarks>
        public static readonly DependencyProperty MetaColumnIconStyleProperty;

        /// <summary>
        /// Defines the <see cref="MetaColumnSortItems"/> property.
        /// </summary>
        /// <remarks>
        /// This property is used to specify which sorting settings are allowed.
        /// </remarks>
        public static readonly DependencyProperty MetaColumnSortItemsProperty;

        /// <summary>
        /// Defines the <see cref="MetaColumnTemplate"/> property.
        /// </summary>
        /// <remarks>
        /// This property is used to provide a template for data to be bound in the MetaColumn.
        /// </remarks>
        public static readonly DependencyProperty MetaColumnTemplateProperty;

        /// <summary>
        /// Defines the <see cref="MetaColumnTemplateSelector"/> property.
        /// </summary>
        /// <remarks>
        /// This property is used to provide template data for custom template style to be bound in the MetaColumn.
        /// </remarks>
        public static readonly DependencyProperty MetaColumnTemplateSelectorProperty;

        /// <summary>
        /// Defines the <see cref="MetaColumnWidth"/> property.
        /// </summary>
        /// <remarks>
        /// This property is used to change the width of the MetaColumn.
        /// </remarks>
        public static readonly DependencyProperty MetaColumnWidthProperty;

        /// <summary>
        /// Defines the <see cref="SelectedMetaColumnSortItem"/> property.
        /// </summary>
        /// <remarks>
        /// This property is used to specify which column is selected to sort the DataGrid.
        /// </remarks>
        public static readonly DependencyProperty SelectedMetaColumnSortItemProperty;

        /// <summary>
        /// Identifies the IsDetailRowViewVisible dependency property
        /// </summary>
        public static readonly DependencyProperty IsDetailRowViewVisibleProperty;

        #endregion

        #region Private Members

        /// <summary>
        /// Define the DependencyProperty to hold the visibility of border on MetaDataGrid.
        /// </summary>
        private static readonly DependencyPropertyKey MetaColumnBorderVisibilityPropertyKey;

        #endregion

        #region Internal Properties

        internal static readonly DependencyProperty MetaColumnHeaderLabelProperty;

        #endregion

        #region Protected Properties

        protected internal static readonly DependencyProperty MetaColumnBorderVisibilityProperty;

        #endregion
    }
}
