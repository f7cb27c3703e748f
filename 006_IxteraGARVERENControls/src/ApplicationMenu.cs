using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Ixtera.GARVEREN.Composition;
using Ixtera.GARVEREN.Modularity;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Control that represents a menu landing page for the application.
    /// </summary>
    public class ApplicationMenu : ItemsControl
    {
        /// <summary>
        /// Dependency property for <see cref="AuxiliaryPane"/>.
        /// </summary>
        public static readonly DependencyProperty AuxiliaryPaneProperty =
            DependencyProperty.Register(nameof(AuxiliaryPane), typeof(System.Collections.IList), typeof(ApplicationMenu),
                new PropertyMetadata(null, null, OnCoerceAuxiliaryPane));

        /// <summary>
        /// Dependency property for <see cref="FooterPaneContent"/>.
        /// </summary>
        public static readonly DependencyProperty FooterPaneContentProperty =
            DependencyProperty.Register(nameof(FooterPaneContent), typeof(object), typeof(ApplicationMenu),
                new PropertyMetadata(null, null, OnCoerceFooterPaneContent));

        static ApplicationMenu()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ApplicationMenu), new FrameworkPropertyMetadata(typeof(ApplicationMenu)));
            ItemsSourceProperty.OverrideMetadata(typeof(ApplicationMenu), new FrameworkPropertyMetadata(null, OnCoerceItemsSource));
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public ApplicationMenu()
        {
            this.AuxiliaryPane = new List<object>();
        }

        /// <summary>
        /// Gets the pane with optional items that can be used to navigate to dialogs, set theme, change culture, etc.
        /// </summary>
        public System.Collections.IList AuxiliaryPane
        {
            get => (System.Collections.IList)this.GetValue(AuxiliaryPaneProperty);
            set => this.SetValue(AuxiliaryPaneProperty, value);
        }

        /// <summary>
        /// Gets a footer pane that is rendered at the bottom of the landing page.
        /// </summary>
        public object FooterPaneContent
        {
            get => this.GetValue(FooterPaneContentProperty);
            set => this.SetValue(FooterPaneContentProperty, value);
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.CoerceValue(ItemsSourceProperty);
            this.CoerceValue(AuxiliaryPaneProperty);
            this.CoerceValue(FooterPaneContentProperty);
        }

        private static ImportHelper GetImports(DependencyObject d)
        {
            if (d.GetValue(Composition.Composition.ContainerProperty) is CompositionContainer container)
            {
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

        private static object OnCoerceAuxiliaryPane(DependencyObject d, object basevalue)
        {
            var baseValueAsList = basevalue as IList<object>;
            // Coerce if discovered collection is null or empty
            if ((basevalue == null) || (baseValueAsList != null && baseValueAsList.Count == 0))
            {
                var imports = GetImports(d);

                if (imports?.AuxiliaryPaneItems != null)
                {
                    basevalue = imports.AuxiliaryPaneItems;
                }
            }

            return basevalue;
        }

        private static object OnCoerceFooterPaneContent(DependencyObject d, object basevalue)
        {
            // Coerce if discovered item is null
            if (basevalue == null)
            {
                basevalue = GetImports(d)?.FooterPaneContent;
            }

            return basevalue;
        }

        private static object OnCoerceItemsSource(DependencyObject d, object basevalue)
        {
            // Coerce if discovered collection is null
            if (basevalue == null)
            {
                var imports = GetImports(d);

                if (imports?.ApplicationMenuItems != null)
                {
                    basevalue = imports.ApplicationMenuItems;
                }
            }

            return basevalue;
        }

        /// <summary>
        /// Helper class to import items per composite application structure,
        /// which can be used for binding in <see cref="ApplicationMenu"/>.
        /// </summary>
        private class ImportHelper
        {
            /// <summary>
            /// Gets the collection of application menu items that were found.
            /// </summary>
            public IReadOnlyCollection<IApplicationMenuItem> ApplicationMenuItems { get; private set; }

            /// <summary>
            /// Gets the collection of auxiliary pane items that were found.
            /// </summary>
            public IReadOnlyCollection<AuxiliaryPaneItem> AuxiliaryPaneItems { get; private set; }

            /// <summary>
            /// Gets a footer element for the <see cref="ApplicationMenu"/>.
            /// </summary>
            [Import(FooterPaneContentExportAttribute.Contract, AllowDefault = true)]
            public object FooterPaneContent { get; private set; }

            [ImportMany]
            private IEnumerable<Lazy<AuxiliaryPaneItem, IOrderedItemExportMetadata>> auxiliaryPanes
            {
                set
                {
                    this.AuxiliaryPaneItems = GetItems(value);
                }
            }

            [Import]
            private IModuleLocator moduleLocator
            {
                set
                {
                    this.ApplicationMenuItems = value.GetModules().OfType<IApplicationMenuItem>().ToList().AsReadOnly();
                }
            }

            private static System.Collections.ObjectModel.ReadOnlyCollection<T> GetItems<T>(IEnumerable<Lazy<T, IOrderedItemExportMetadata>> items)
            {
                return items.OrderBy(it => it.Metadata.Order).Select(it => it.Value).ToList().AsReadOnly();
            }
        }
    }
}
