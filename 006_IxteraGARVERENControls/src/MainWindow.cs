/*
 * Provides the main window shell: an application menu, application and company logos, an
 * open/closed flag for the menu and a quick-access item list. The application logo and
 * quick-access items are coerced. When left null, or the list empty, they fall back to plug-in
 * exports found through a MEF CompositionContainer read from the window's
 * Composition.ContainerProperty. OnApplyTemplate re-runs both coercions, so the container must be
 * set on the window by then. The import helper is composed once per container and reused by all
 * later coercions.
 */
namespace Ixtera.GARVEREN.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Linq;
    using System.Windows;

    using Ixtera.GARVEREN.Composition;
    using Ixtera.GARVEREN.Controls.Primitives;

    /// <summary>
    /// A new shell for the application.
    /// </summary>
    public class MainWindow : Primitives.Window
    {
        #region Static Fields

        /// <summary>
        /// Identifies the ApplicationLogo dependency property.
        /// </summary>
        public static readonly DependencyProperty ApplicationLogoProperty;

        /// <summary>
        /// Identifies the ApplicationMenu dependency property.
        /// </summary>
        public static readonly DependencyProperty ApplicationMenuProperty;

        /// <summary>
        /// Identifies the CompanyLogo dependency property.
        /// </summary>
        public static readonly DependencyProperty CompanyLogoProperty;

        /// <summary>
        /// Identifies the IsMenuOpen dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMenuOpenProperty;

        /// <summary>
        /// Identifies the QuickAccessToolbar dependency property.
        /// </summary>
        public static readonly DependencyProperty QuickAccessToolBarProperty;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Gets or sets the quick access tool bar.
        /// </summary>
        /// <value>The quick access tool bar.</value>
        public List<object> QuickAccessToolBar
        {
            get
            {
                return (List<object>)this.GetValue(QuickAccessToolBarProperty);
            }

            set
            {
                this.SetValue(QuickAccessToolBarProperty, value);
            }
        }

        /// <summary>
        /// Initializes static members of the <see cref="MainWindow"/> class. 
        /// </summary>
        static MainWindow()
        {
            // Only ApplicationLogo and QuickAccessToolBar carry coercion callbacks. Coercion runs
            // on every set and again on CoerceValue, so a null logo can still resolve to the
            // imported one.
            ApplicationLogoProperty = DependencyProperty.Register(
                "ApplicationLogo", 
                typeof(object), 
                typeof(MainWindow), 
                new FrameworkPropertyMetadata(null, null, OnCoerceApplicationLogo));

            // There is no default menu instance in the metadata; OnApplyTemplate creates one per
            // window, so windows do not share a menu object.
            ApplicationMenuProperty = DependencyProperty.Register(
                "ApplicationMenu", 
                typeof(ApplicationMenu), 
                typeof(MainWindow), 
                new FrameworkPropertyMetadata(null));

            CompanyLogoProperty = DependencyProperty.Register(
                "CompanyLogo", 
                typeof(object), 
                typeof(MainWindow), 
                new PropertyMetadata(null));

            // BindsTwoWayByDefault makes bindings on IsMenuOpen two-way unless they set a Mode.
            IsMenuOpenProperty = DependencyProperty.Register(
                "IsMenuOpen", 
                typeof(bool), 
                typeof(MainWindow), 
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

            // Registered as IList with a null default; the constructor's empty list is the first
            // value the coercion sees.
            QuickAccessToolBarProperty = DependencyProperty.Register(
                "QuickAccessToolBar", 
                typeof(IList), 
                typeof(MainWindow), 
                new PropertyMetadata(null, null, OnCoerceQuickAccessToolBar));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(MainWindow), new FrameworkPropertyMetadata(typeof(MainWindow)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
        {
            // The empty list is a local value, and the coercion treats an empty IList<object> like
            // null, so imported items replace it once a container is reachable. If no container is
            // set yet, GetImports returns null and the empty list stays until OnApplyTemplate
            // coerces again.
            this.QuickAccessToolBar = new List<object>();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the application logo.
        /// </summary>
        /// <value>
        /// The application logo.
        /// </value>
        public object ApplicationLogo
        {
            get
            {
                return this.GetValue(ApplicationLogoProperty);
            }

            set
            {
                this.SetValue(ApplicationLogoProperty, value);
            }
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Called when a call to <c>ApplyTemplate</c> completes.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // ReadLocalValue reports only values set directly or bound on this window, so a menu
            // supplied by a style still counts as unset and is overridden by the new instance.
            // SetCurrentValue leaves later local sets or bindings free to replace it.
            if (this.ReadLocalValue(ApplicationMenuProperty) == DependencyProperty.UnsetValue)
            {
                this.SetCurrentValue(ApplicationMenuProperty, new ApplicationMenu());
            }

            // Re-coercing here picks up imports once the window's container is available;
            // otherwise a window built before the container was set would keep its empty toolbar
            // and null logo.
            this.CoerceValue(QuickAccessToolBarProperty);
            this.CoerceValue(ApplicationLogoProperty);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the application menu.
        /// </summary>
        /// <value>
        /// Creates the visual elements of <see cref="ApplicationMenu"/>.
        /// </value>
        public ApplicationMenu ApplicationMenu
        {
            get
            {
                return (ApplicationMenu)this.GetValue(ApplicationMenuProperty);
            }

            set
            {
                this.SetValue(ApplicationMenuProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the company logo.
        /// </summary>
        /// <value>
        /// The company logo.
        /// </value>
        public object CompanyLogo
        {
            get
            {
                return this.GetValue(CompanyLogoProperty);
            }

            set
            {
                this.SetValue(CompanyLogoProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the menu is open.
        /// </summary>
        /// <value>
        /// <c>true</c> if the menu is open; otherwise, <c>false</c>.
        /// </value>
        public bool IsMenuOpen
        {
            get
            {
                return (bool)this.GetValue(IsMenuOpenProperty);
            }

            set
            {
                this.SetValue(IsMenuOpenProperty, value);
            }
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Closes the menu.
        /// </summary>
        public void CloseMenu()
        {
            this.SetValue(IsMenuOpenProperty, false);
        }

        /// <summary>
        /// Opens the menu.
        /// </summary>
        public void OpenMenu()
        {
            this.SetValue(IsMenuOpenProperty, true);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Coerces the application logo.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="basevalue">The base value.</param>
        /// <returns>The coerced value.</returns>
        private static object OnCoerceApplicationLogo(DependencyObject d, object basevalue)
        {
            // Only a null logo triggers the lookup, and any non-null value is returned unchanged.
            // With no container or no logo export, the result stays null.
            if (basevalue == null)
            {
                var imports = GetImports(d);
                basevalue = imports?.ApplicationLogo;
            }

            return basevalue;
        }

        /// <summary>
        /// Coerces the quick access tool bar.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="basevalue">The basevalue.</param>
        /// <returns>Return the coerced value.</returns>
        private static object OnCoerceQuickAccessToolBar(DependencyObject d, object basevalue)
        {
            // Falls back to imports when the value is null or an IList<object> with no items; for
            // example, the constructor's new List<object>() is replaced by the imported, ordered
            // items. A non-empty list or a value that is not an IList<object> is kept. The
            // original value is also kept when there is no container or no item list.
            var i = basevalue as IList<object>;
            if ((basevalue == null) || ((i != null) && (i.Count == 0)))
            {
                var imports = GetImports(d);
                if (imports?.QuickAccessItems != null)
                {
                    basevalue = imports.QuickAccessItems.ToList();
                }
            }

            return basevalue;
        }

        /// <summary>
        /// Gets the imports helper.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <returns>The imports helper.</returns>
        private static ImportHelper GetImports(DependencyObject d)
        {
            // Reads the container from the window; without one, null is returned and both
            // coercions keep their base value.
            var container = d.GetValue(Composition.ContainerProperty) as CompositionContainer;
            if (container != null)
            {
                // On the first call no ImportHelper is found, so one is built, registered as an
                // export of the container and has its imports filled once. Later calls on the same
                // container, including from other windows that share it, get that same helper.
                // SatisfyImportsOnce does not enable recomposition, so exports added to the
                // container afterwards are not picked up.
                var imports = container.GetExportedValueOrDefault<ImportHelper>();
                if (imports == null)
                {
                    imports = new ImportHelper();
                    container.ComposeExportedValue(imports);
                    container.SatisfyImportsOnce(imports);
                }

                return imports;
            }

            return null;
        }
        #endregion

        /// <summary>
        /// A helper class for the MEF imports.
        /// </summary>
        private class ImportHelper
        {
            #region Properties

            /// <summary>
            /// Gets the application logo.
            /// </summary>
            /// <value>
            /// The application logo.
            /// </value>
            [Import("Ixtera.GARVEREN.Controls.ApplicationMenu.ApplicationLogo", AllowDefault = true)]
            public FrameworkElement ApplicationLogo
            {
                // AllowDefault lets composition succeed with no matching export, and the logo then
                // stays null.
                get; private set;
            }

            /// <summary>
            /// Gets the quick access items.
            /// </summary>
            /// <value>
            /// The quick access items.
            /// </value>
            public IReadOnlyCollection<object> QuickAccessItems
            {
                // Filled only through QuickAccessItemsInternal, when MEF sets that import.
                get; private set;
            }
            #endregion

            #region Methods

            /// <summary>
            /// Gets the items.
            /// </summary>
            /// <typeparam name="T">The type of the export.</typeparam>
            /// <param name="items">The items to sort.</param>
            /// <returns>The sorted collection.</returns>
            private static System.Collections.ObjectModel.ReadOnlyCollection<T> GetItems<T>(IEnumerable<Lazy<T, IOrderedItemExportMetadata>> items)
            {
                // Sorts by each export's Order metadata in ascending order, keeping import order
                // for ties because OrderBy is stable. It then reads Value, which creates every
                // lazy export right away rather than on display. For example, exports ordered 20
                // and 10 come out as the 10 item, then the 20 item.
                return items.OrderBy(it => it.Metadata.Order).Select(it => it.Value).ToList().AsReadOnly();
            }
            #endregion

            #region Public Properties

            /// <summary>
            /// Sets the quick access items.
            /// </summary>
            /// <value>
            /// The quick access items.
            /// </value>
            [ImportMany("Ixtera.GARVEREN.Controls.MainWindow.QuickAccessToolbarItem")]
            private IEnumerable<Lazy<object, IOrderedItemExportMetadata>> QuickAccessItemsInternal
            {
                set
                {
                    // MEF sets this private write-only property during SatisfyImportsOnce, and the
                    // sorted snapshot is stored in QuickAccessItems. With no exports, ImportMany
                    // supplies an empty sequence, so the result is an empty read-only collection,
                    // not null.
                    this.QuickAccessItems = GetItems(value);
                }
            }
            #endregion
        }
    }
}
