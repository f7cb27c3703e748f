/*
 * Makes a tree item whose focus and selection go through a template part named
 * PART_FocusContainer. Applying the template binds Enter, Space and left click on that part to
 * MediaCommands.Select, which the item handles by setting IsSelected. The item itself leaves the
 * tab order, so keyboard focus lands on the part. Nested items use the same type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Ixtera.GARVEREN.Controls
{
    [TemplatePart(Name = "PART_FocusContainer", Type = typeof(ContentControl))]
    public class ComposableTreeViewItemContainer : TreeViewItem
    {
        #region private members

        /// <summary>
        /// Set in OnApplyTemplate; it stays null until then, so the focus methods do nothing before
        /// the template is applied.
        /// </summary>
        private ContentControl contentContainer;

        #endregion

        static ComposableTreeViewItemContainer()
        {
            // Its own default style (Themes/Generic.xaml) holds PART_FocusContainer, so the tree opens without a skin.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ComposableTreeViewItemContainer), new FrameworkPropertyMetadata(typeof(ComposableTreeViewItemContainer)));
        }

        public void FocusContentContainer()
        {
            if (contentContainer != null)
            {
                contentContainer.Focus();
            }
        }

        /// <summary>
        /// A template without PART_FocusContainer throws here, and the cast throws if the part is
        /// not a ContentControl.
        /// </summary>
        public override void OnApplyTemplate()
        {
            contentContainer = (ContentControl)Template.FindName("PART_FocusContainer", this);

            if (contentContainer == null)
            {
                throw new ArgumentException("PART_FocusContainer missing in Template");
            }
            
            contentContainer.IsTabStop = true;
            contentContainer.Focusable = true;
            // The content part becomes the focus and tab target; its focus rectangle is removed so
            // the template controls how focus looks.
            contentContainer.FocusVisualStyle = null;

            // The gestures are bound on the part, but the command binding is on the item, so the
            // command is handled after it bubbles up to this item.
            var enterBinding = new KeyBinding(MediaCommands.Select, Key.Return, ModifierKeys.None);
            var spaceBinding = new KeyBinding(MediaCommands.Select, Key.Space, ModifierKeys.None);
            var leftMouseBinding = new MouseBinding(MediaCommands.Select, new MouseGesture(MouseAction.LeftClick));

            contentContainer.InputBindings.Add(enterBinding);
            contentContainer.InputBindings.Add(spaceBinding);
            contentContainer.InputBindings.Add(leftMouseBinding);

            ExecutedRoutedEventHandler selectHandler = (o, e) => IsSelected = true;
            var selectCommandBinding = new CommandBinding(MediaCommands.Select, selectHandler);
            
            CommandBindings.Add(selectCommandBinding);
            // The item leaves the tab order, so Tab stops only on the content part.
            IsTabStop = false;
            
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Children of this item get the same container type, so nested levels also get the focus
        /// part.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ComposableTreeViewItemContainer();
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            // Passes focus received by the item on to its content part; the base handler is not
            // called.
            if (contentContainer != null)
            {
                contentContainer.Focus();
            }
        }
    }
}
