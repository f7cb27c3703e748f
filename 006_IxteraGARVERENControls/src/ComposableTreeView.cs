/*
 * Fills a WPF tree from MEF exports and keeps the tree selection and a Guid property in step.
 * OnApplyTemplate resolves a composition container and collects the exports of
 * ComposableTreeViewItemType. It wraps and sorts them, links children to parents through ParentId,
 * and makes the accessible root sections the ItemsSource. Selection works both ways. Selecting an
 * item writes its Id to SelectedItemId. Setting SelectedItemId calls SelectItem. SelectItem waits
 * until item containers exist, then expands branches depth-first to find the target. The
 * isAutoGeneratingContainers flag keeps those programmatic expansions from selecting items the way
 * a user expansion does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using Ixtera.GARVEREN.Composition;
using Ixtera.GARVEREN.Controls.Extensions;
using Ixtera.GARVEREN.Converter;
using Ixtera.GARVEREN.ServiceLocation;
using Ixtera.GARVEREN.Settings;
using Ixtera.GARVEREN.Controls.Behaviors;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// A type written as the XAML content of this control becomes the export contract type.
    /// </summary>
    [ContentProperty("ComposableTreeViewItemType")]
    public class ComposableTreeView : TreeView
    {
        #region Fields

        /// <summary>
        /// Read only in OnApplyTemplate; changing it later has no effect until the template is
        /// applied again.
        /// </summary>
        public static readonly DependencyProperty AutoGenerationModeProperty =
            DependencyProperty.Register("AutoGenerationMode", typeof(TreeViewAutoGenerationMode), typeof(ComposableTreeView), new PropertyMetadata(TreeViewAutoGenerationMode.Default));

        /// <summary>
        /// The export contract type passed to GetExports; exports whose values do not implement
        /// IComposableTreeViewItem are dropped.
        /// </summary>
        public static readonly DependencyProperty ComposableTreeViewItemTypeProperty =
            DependencyProperty.Register("ComposableTreeViewItemType", typeof(Type), typeof(ComposableTreeView), new PropertyMetadata(null));

        /// <summary>
        /// Has no change callback; the coercion runs when OnApplyTemplate calls CoerceValue.
        /// </summary>
        public static readonly DependencyProperty CompositionContainerProperty = DependencyProperty.Register(
            "CompositionContainer", typeof(CompositionContainer), typeof(ComposableTreeView), new PropertyMetadata(null, null, OnCoerceCompositionContainer));

        /// <summary>
        /// With FirstChild, selecting a section that has subsections moves the selection to its
        /// first subsection.
        /// </summary>
        public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register(
            "SelectionMode", typeof(TreeViewSelectionMode), typeof(ComposableTreeView), new PropertyMetadata(TreeViewSelectionMode.Default));

        /// <summary>
        /// Updated by OnSelectedItemChanged through SetCurrentValue, so a binding on it keeps
        /// working; setting it from outside starts a SelectItem.
        /// </summary>
        public static readonly DependencyProperty SelectedItemIdProperty =
          DependencyProperty.Register("SelectedItemId", typeof(Guid?), typeof(ComposableTreeView), new PropertyMetadata(null, OnSelectedItemIdChanged));

        /// <summary>
        /// True only while ExpandAndSelectItem changes IsExpanded, so ManageExpanded does not turn
        /// those expansions into selections.
        /// </summary>
        private bool isAutoGeneratingContainers;

        #endregion

        #region Constructors

        public ComposableTreeView()
        {
            // A resource reference, so the style follows later changes to the "GARVEREN_TreeView"
            // resource.
            this.SetResourceReference(StyleProperty, "GARVEREN_TreeView");
            var treeViewTextBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
            treeViewTextBlockFactory.SetBinding(TextBlock.TextProperty, new Binding("Caption") { Converter = new ToUpperStringConverter() });
            // Every level shows Caption in upper case and takes its children from SubSections, so
            // nesting comes from the data and not from extra templates.
            var template = new HierarchicalDataTemplate
            {
                DataType = typeof(IComposableTreeViewItem),
                ItemsSource = new Binding("SubSections"),
                VisualTree = treeViewTextBlockFactory
            };

            ItemTemplate = template;
            // Hooking the expansion handlers and the default selection must wait for Loaded, when
            // top-level containers can exist.
            Loaded += OnLoaded;
        }

        #endregion

        #region Properties

        public TreeViewAutoGenerationMode AutoGenerationMode
        {
            get { return (TreeViewAutoGenerationMode)GetValue(AutoGenerationModeProperty); }
            set { SetValue(AutoGenerationModeProperty, value); }
        }

        public Type ComposableTreeViewItemType
        {
            get { return (Type)GetValue(ComposableTreeViewItemTypeProperty); }
            set { SetValue(ComposableTreeViewItemTypeProperty, value); }
        }

        public CompositionContainer CompositionContainer
        {
            get { return (CompositionContainer)GetValue(CompositionContainerProperty); }
            set { SetValue(CompositionContainerProperty, value); }
        }

        public Guid? SelectedItemId
        {
            get { return (Guid?)GetValue(SelectedItemIdProperty); }
            set { SetValue(SelectedItemIdProperty, value); }
        }

        public TreeViewSelectionMode SelectionMode
        {
            get { return (TreeViewSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>
        /// Private wrapper over ItemsControl.ItemsSourceProperty; in this class it is assigned only
        /// at the end of OnApplyTemplate.
        /// </summary>
        private IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsControl.ItemsSourceProperty); }
            set { SetValue(ItemsControl.ItemsSourceProperty, value); }
        }

        #endregion

        #region Public Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var sections = new ObservableCollection<HierarchicalComposableTreeViewItem>();

            // Forces the fallback chain when no container was set: the attached Composition
            // container first, then ServiceFactory.Container.
            CoerceValue(CompositionContainerProperty);
            // If no container is found, the existing ItemsSource is left as it was.
            if (CompositionContainer != null)
            {
                // Sorting happens before wrapping, so roots and each child list keep comparer
                // order; for example, StackRank 1 comes before 2, and equal ranks are ordered by
                // type name.
                var allSections =
                    CompositionContainer.GetExports(ComposableTreeViewItemType, null, null)
                        .Select(export => export.Value)
                        .OfType<IComposableTreeViewItem>()
                        .OrderBy(item => item, new ComposableTreeViewItemComparer())
                        .Select(item => new HierarchicalComposableTreeViewItem(item)).ToList();

                foreach (var section in allSections)
                {
                    // An inaccessible section is never shown as a root, but it still gets its
                    // children linked; its children are not roots either, because they have a
                    // ParentId.
                    if (section.HasAccess)
                    {
                        //only add sections on level one
                        if (!section.ParentId.HasValue)
                        {
                            sections.Add(section);
                        }
                    }

                    var current = section;
                    // Example: A has no parent, B has parent A and access, C has parent A without
                    // access; A.SubSections becomes [B]. The scan over all sections makes building
                    // the tree quadratic in the export count.
                    var childs = allSections.Where(s =>
                    {
                        if (s.ParentId.HasValue)
                        {
                            return (s.ParentId.Value.Equals(current.Id)) && s.HasAccess;
                        }
                        return false;
                    }).ToList();

                    foreach (var child in childs)
                    {
                        section.SubSections.Add(child);
                    }
                }

                if (AutoGenerationMode == TreeViewAutoGenerationMode.RemoveSingleChildGroups)
                {
                    // Runs before ItemsSource is set, so the flattened shape is what the tree
                    // first shows.
                    RemoveSingleChildGroups(sections);
                }

                ItemsSource = sections;
            }
        }

        /// <summary>
        /// Matching in ExpandAndSelectItem is by reference, so the object must be the same wrapper
        /// instance that is in the tree.
        /// </summary>
        public virtual void SelectItem(object item)
        {
            BeginItemSelection(() => item);
        }

        public virtual void SelectItem(Guid id)
        {
            // The Guid lookup is deferred in the delegate, so it runs only after the top-level
            // containers exist.
            BeginItemSelection(() => FindItemById(id));
        }

        /// <summary>
        /// If containers are still being generated, a one-shot StatusChanged handler waits for
        /// ContainersGenerated, runs the selection and then unsubscribes itself; otherwise the
        /// selection runs at once.
        /// </summary>
        private void BeginItemSelection(Func<object> itemToSelectDelegate)
        {
            if (ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
            {
                EventHandler onStatusChanged = null;
                onStatusChanged = (sender, e) =>
                {
                    if (ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                    {
                        ExpandAndSelectItem(this, itemToSelectDelegate());
                        ItemContainerGenerator.StatusChanged -= onStatusChanged;
                    }
                };
                ItemContainerGenerator.StatusChanged += onStatusChanged;
            }
            else
            {
                ExpandAndSelectItem(this, itemToSelectDelegate());
            }
        }

        #endregion

        #region Private Methods

        private static object OnCoerceCompositionContainer(DependencyObject d, object basevalue)
        {
            // Order of fallback: an explicitly set value, then the attached
            // Composition.ContainerProperty, then ServiceFactory.Container.
            return basevalue ?? d.GetValue(Composition.Composition.ContainerProperty) ?? ServiceFactory.Container;
        }

        /// <summary>
        /// Searches in two passes: first the direct children of this level, then a depth-first
        /// descent into each child that has items. Returns true only when the item was selected
        /// synchronously. When a branch must wait for its containers, the loop moves on, so false
        /// can come back even though that branch may select the item later.
        /// </summary>
        private bool ExpandAndSelectItem(ItemsControl parentContainer, object itemToSelect)
        {
            foreach (var item in parentContainer.Items)
            {
                var container = parentContainer.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;

                // Reference equality on object; a wrapper that holds the same data but is a
                // different instance does not match.
                if ((item == itemToSelect) && (container != null))
                {
                    container.IsSelected = true;
                    return true;
                }
            }

            foreach (var item in parentContainer.Items)
            {
                var currentContainer = parentContainer.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                if ((currentContainer != null) && (currentContainer.Items.Count > 0))
                {
                    // Kept so a branch that was opened only for the search can be put back to how
                    // the user left it.
                    var previouslyExpanded = currentContainer.IsExpanded;

                    // Expanding raises Expanded, and ManageExpanded would select the branch
                    // without this flag around it.
                    isAutoGeneratingContainers = true;
                    currentContainer.IsExpanded = true;
                    isAutoGeneratingContainers = false;

                    // Containers of a newly expanded branch are often created later, so the search
                    // continues in a handler that removes itself after one completed generation.
                    if (currentContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                    {
                        EventHandler onStatusChanged = null;
                        onStatusChanged = (sender, e) =>
                        {
                            if (currentContainer.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                            {
                                if (!ExpandAndSelectItem(currentContainer, itemToSelect))
                                {
                                    // In this delayed path a miss collapses the branch instead of
                                    // restoring its previous state.
                                    currentContainer.IsExpanded = false;
                                }
                                currentContainer.ItemContainerGenerator.StatusChanged -= onStatusChanged;
                            }
                        };
                        currentContainer.ItemContainerGenerator.StatusChanged += onStatusChanged;
                    }
                    else
                    {
                        // Synchronous path: on a miss the branch goes back to its earlier
                        // expansion state and the loop tries the next sibling.
                        if (!ExpandAndSelectItem(currentContainer, itemToSelect))
                        {
                            isAutoGeneratingContainers = true;
                            currentContainer.IsExpanded = previouslyExpanded;
                            isAutoGeneratingContainers = false;
                        }
                        else
                        {
                            // Stops at the first branch that selected the item, so the remaining
                            // siblings are not expanded.
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Asks each top-level wrapper's FindChildById in order; the first non-null result wins,
        /// and null means the Guid is not in the tree.
        /// </summary>
        private HierarchicalComposableTreeViewItem FindItemById(Guid id)
        {
            foreach (var item in Items)
            {
                var p = item as HierarchicalComposableTreeViewItem;
                var res = p.FindChildById(id);

                if (res != null)
                {
                    return res;
                }
            }
            return null;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            // Each item gets the focus-aware container; that container returns the same type for
            // its own children, so the whole tree uses it.
            return new ComposableTreeViewItemContainer();
        }

        private void ManageExpanded(TreeViewItem treeViewItem)
        {
            // Only user expansions select the expanded item; expansions done by the search code
            // are skipped through the flag.
            if (!isAutoGeneratingContainers)
            {
                treeViewItem.IsSelected = true;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            foreach (var item in Items)
            {
                // The handler is attached to top-level containers only; removing it before adding
                // keeps one subscription when Loaded fires more than once.
                if (ItemContainerGenerator.ContainerFromItem(item) is TreeViewItem treeViewItem)
                {
                    treeViewItem.Expanded -= OnTreeViewItemExpanded;
                    treeViewItem.Expanded += OnTreeViewItemExpanded;
                }
            }

            // Runs after the handlers are attached, so the expansions done for the default
            // selection go through the same guarded path.
            SelectDefaultItem();
        }

        private void OnTreeViewItemExpanded(object sender, RoutedEventArgs e)
        {
            ManageExpanded((TreeViewItem)sender);
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            // Acts only when nothing in this focus scope has focus; then focus goes to the content
            // part of the first top-level container, or nowhere if that container has not been
            // generated yet. The base handler is not called.
            if (FocusManager.GetFocusedElement(this) == null)
            {
                //focus only the first item of a treeview
                foreach (var item in Items)
                {
                    if (!(ItemContainerGenerator.ContainerFromItem(item) is ComposableTreeViewItemContainer container))
                    {
                        return;
                    }

                    container.FocusContentContainer();
                    break;
                }
            }
        }

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue is HierarchicalComposableTreeViewItem composableTreeViewItem)
            {
                var firstChild = composableTreeViewItem.SubSections.FirstOrDefault();

                // FirstChild mode: a section with subsections hands the selection to its first
                // subsection, and the Id that is stored is the child's.
                if ((SelectionMode == TreeViewSelectionMode.FirstChild) && (firstChild != null))
                {
                    // SelectItem may run later, once containers exist, and then raises this method
                    // again for the child.
                    SelectItem(firstChild);
                    composableTreeViewItem = firstChild;
                }
                else
                {
                    //prevent item from being selected 
                    //otherwise the WPF control will
                    //change the selection to the next possible item
                    composableTreeViewItem.OnActivate();
                    e.Handled = true;
                }
                // SetCurrentValue updates the property without replacing a binding on it; the Id
                // check in OnSelectedItemIdChanged stops this from starting another selection.
                SetCurrentValue(SelectedItemIdProperty, composableTreeViewItem.Id);
            }
            base.OnSelectedItemChanged(e);
        }

        private static void OnSelectedItemIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selectedItem = d.GetValue(SelectedItemProperty) as HierarchicalComposableTreeViewItem;
            var selectedItemId = (Guid?)e.NewValue;
            // A null Id clears nothing; the current selection stays.
            if (selectedItemId.HasValue)
            {
                // Selects only when the tree does not already show that Id, which ends the loop
                // with OnSelectedItemChanged.
                if ((selectedItem == null) || (selectedItem.Id != selectedItemId.Value))
                {
                    (d as ComposableTreeView)?.SelectItem(selectedItemId.Value);
                }
            }
        }
        
        /// <summary>
        /// Flattens bottom-up: subsections are processed first, then each section that has exactly
        /// one child is replaced at its level by that child, and the level is sorted again.
        /// Example: [A{A1}, B{B1, B2}] becomes [A1, B] in comparer order. The promoted child keeps
        /// its own subsections.
        /// </summary>
        private void RemoveSingleChildGroups(IList<HierarchicalComposableTreeViewItem> adminSections)
        {
            var sectionsToRemove = new List<HierarchicalComposableTreeViewItem>();
            var sectionsToAdd = new List<HierarchicalComposableTreeViewItem>();
            foreach (var section in adminSections)
            {
                RemoveSingleChildGroups(section.SubSections);
                if (section.SubSections.Count == 1)
                {
                    sectionsToRemove.Add(section);
                    sectionsToAdd.Add(section.SubSections.First());
                }
            }

            // Changes are collected during the loop because the list cannot be modified while it
            // is being enumerated.
            sectionsToAdd.ForEach(adminSections.Add);
            sectionsToRemove.ForEach(r => adminSections.Remove(r));
            // Sorts by the wrapped Instance with the same comparer as the first build, so promoted
            // children fall into rank order.
            var sortedSections = adminSections.OrderBy(x => x.Instance, new ComposableTreeViewItemComparer()).ToList();
            adminSections.Clear();
            sortedSections.ForEach(adminSections.Add);
        }

        private void SelectDefaultItem()
        {
            // Default selection from SelectedItemId happens only when no UI setting value is
            // stored for ComposableTreeViewSettingBehavior on this control.
            if (SelectedItemId.HasValue && !UISettings.HasUISettingsValue<ComposableTreeViewSettingBehavior>(this))
            {
                SelectItem(SelectedItemId.Value);
            }
        }

        #endregion
    }
}
