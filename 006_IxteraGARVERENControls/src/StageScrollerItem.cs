/*
 * Shows one stage item in a templated control. When the template is applied, it looks up the
 * ContentControl that the IStageService built for its Content and places it in the template's
 * PART_ContentSite, so the service and Content must both be set before that point.
 * SetSideContentLeft and SetSideContentRight find the neighbouring item in the service's Items
 * list and bind LeftTargets or RightTargets to that neighbour's NavigationTargets; they clear the
 * property when no neighbour exists. The other dependency properties carry brushes, a width and
 * slide commands for the template to use.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Ixtera.GARVEREN.Converter;

namespace Ixtera.GARVEREN.Controls
{
    

    /// <summary>
    /// The template is expected to supply a ContentControl with this name. If no element has the
    /// name, OnApplyTemplate shows nothing. If the element exists but is not a ContentControl, the
    /// cast in OnApplyTemplate throws.
    /// </summary>
    [TemplatePart(Name = "PART_ContentSite", Type = typeof(ContentControl))]
    public class StageScrollerItem : ContentControl
    {
        /// <summary>
        /// Holds the PART_ContentSite element that the most recent template application found. It
        /// is null before the template is applied and null when the template lacks the part.
        /// </summary>
        ContentControl contentSite;

        /// <summary>
        /// Declared under the name "Content" but typed as IStageScrollerItem. Its value is used as
        /// the key into the service's Controls, not shown directly.
        /// </summary>
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register(
            "Content", typeof (IStageScrollerItem), typeof (StageScrollerItem), new PropertyMetadata(null));

        /// <summary>
        /// A default value in PropertyMetadata is a single instance, so every StageScrollerItem
        /// that keeps the default shares this one opaque dark brush.
        /// </summary>
        public static readonly DependencyProperty ContentShadowBrushProperty =
            DependencyProperty.Register("ContentShadowBrush", typeof (Brush), typeof (StageScrollerItem),
                                        new PropertyMetadata(
                                            new SolidColorBrush(Color.FromArgb((byte)255, (byte)16, (byte)16, (byte)16))));

        public static readonly DependencyProperty LeftTargetsProperty = DependencyProperty.Register(
             "LeftTargets", typeof (IEnumerable<NavigationTarget>), typeof (StageScrollerItem), new PropertyMetadata(null));

        public static readonly DependencyProperty RightTargetsProperty = DependencyProperty.Register(
               "RightTargets", typeof (IEnumerable<NavigationTarget>), typeof (StageScrollerItem), new PropertyMetadata(null));

        public static readonly DependencyProperty SideBrushProperty = DependencyProperty.Register(
            "SideBrush", typeof (Brush), typeof (StageScrollerItem), new PropertyMetadata(null));

        public static readonly DependencyProperty SideContentWidthProperty =
            DependencyProperty.Register("SideContentWidth", typeof (double), typeof (StageScrollerItem),
                                        new PropertyMetadata(0.0));

        public static readonly DependencyProperty SideShadowBrushProperty = DependencyProperty.Register(
            "SideShadowBrush", typeof (Brush), typeof (StageScrollerItem), new PropertyMetadata(
                new SolidColorBrush(Color.FromArgb((byte)255, (byte)16, (byte)16, (byte)16))));

        public static readonly DependencyProperty SlideLeftCommandProperty = DependencyProperty.Register(
            "SlideLeftCommand", typeof (System.Windows.Input.ICommand), typeof (StageScrollerItem),
            new PropertyMetadata(null));

        public static readonly DependencyProperty SlideRightCommandProperty = DependencyProperty.Register(
              "SlideRightCommand", typeof (System.Windows.Input.ICommand), typeof (StageScrollerItem),
              new PropertyMetadata(null));

        internal static readonly DependencyProperty StageItemServiceProperty = DependencyProperty.Register(
             "StageItemService", typeof (IStageService), typeof (StageScrollerItem),
             new PropertyMetadata(null));

        static StageScrollerItem()
        {
            // Makes WPF look up the default style keyed by StageScrollerItem rather than the
            // ContentControl style, which is where PART_ContentSite comes from.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (StageScrollerItem),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (StageScrollerItem)));
        }

        /// <summary>
        /// Each read creates a new converter instance; nothing is cached.
        /// </summary>
        public static IValueConverter StringToResourceConverter
        {
            get { return new StringToResourceConverter(); }
        }

        /// <summary>
        /// Hides ContentControl.Content with the IStageScrollerItem-typed property. Code that
        /// reaches this object through a ContentControl reference reads and writes the base
        /// property instead.
        /// </summary>
        public new IStageScrollerItem Content
        {
            get { return (IStageScrollerItem) GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public Brush ContentShadowBrush
        {
            get { return (Brush) GetValue(ContentShadowBrushProperty); }
            set { SetValue(ContentShadowBrushProperty, value); }
        }

        /// <summary>
        /// A plain CLR property with no change notification, so bindings to it do not see later
        /// updates.
        /// </summary>
        public int ItemIndex { get; set; }

        public IEnumerable<NavigationTarget> LeftTargets
        {
            get { return (IEnumerable<NavigationTarget>)GetValue(LeftTargetsProperty); }
            set { SetValue(LeftTargetsProperty, value); }
        }

        public IEnumerable<NavigationTarget> RightTargets
        {
            get { return (IEnumerable<NavigationTarget>)GetValue(RightTargetsProperty); }
            set { SetValue(RightTargetsProperty, value); }
        }

        public Brush SideBrush
        {
            get { return (Brush)GetValue(SideBrushProperty); }
            set { SetValue(SideBrushProperty, value); }
        }

        public double SideContentWidth
        {
            get { return (double) GetValue(SideContentWidthProperty); }
            set { SetValue(SideContentWidthProperty, value); }
        }

        public Brush SideShadowBrush
        {
            get { return (Brush) GetValue(SideShadowBrushProperty); }
            set { SetValue(SideShadowBrushProperty, value); }
        }

        public System.Windows.Input.ICommand SlideLeftCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(SlideLeftCommandProperty); }
            set { SetValue(SlideLeftCommandProperty, value); }
        }

        public System.Windows.Input.ICommand SlideRightCommand
        {
            get { return (System.Windows.Input.ICommand) GetValue(SlideRightCommandProperty); }
            set { SetValue(SlideRightCommandProperty, value); }
        }

        internal IStageService StageItemService
        {
            get { return (IStageService) GetValue(StageItemServiceProperty); }
            set { SetValue(StageItemServiceProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            contentSite = (ContentControl) Template.FindName("PART_ContentSite", this);
            
            // Any missing piece leaves contentSite without content; no error is raised.
            if (StageItemService == null || Content == null || contentSite == null)
                return;
            if (!StageItemService.Controls.Any())
                return;
            // Content must be a key in Controls, which holds one pre-built ContentControl per
            // stage item.
            contentSite.Content = StageItemService.Controls[Content];
        }

        internal void SetSideContentLeft(IStageScrollerItem item)
        {
            var module = GetPreviewsItem(item);
            if (module == null)
            {
                // No item comes before this one, for example when it is first in Items or absent
                // from it, so the left targets are cleared.
                SetCurrentValue(LeftTargetsProperty, null);
                return;
            }
            SetNavigationTargetsBinding(LeftTargetsProperty, module);
        }

        internal void SetSideContentRight(IStageScrollerItem item)
        {
            var module = GetNextItem(item);
            if (module == null)
            {
                // No item comes after this one in Items, so the right targets are cleared.
                SetCurrentValue(RightTargetsProperty, null);
                return;
            }
            SetNavigationTargetsBinding(RightTargetsProperty, module);
        }

        private IStageScrollerItem GetNextItem(IStageScrollerItem module)
        {
            // IndexOf returns -1 when the module is not in Items. In that case this returns the
            // first item, because every index is greater than -1. For Items [A, B, C] and module
            // B, indexOfItem is 1 and the result is C. IndexOf finds the first occurrence, so a
            // repeated item is treated as sitting at its first position.
            int indexOfItem = StageItemService.Items.IndexOf(module);
            var customuiItem = StageItemService.Items.FirstOrDefault(p => StageItemService.Items.IndexOf(p) > indexOfItem);
            return customuiItem;
        }

        private IStageScrollerItem GetPreviewsItem(IStageScrollerItem module)
        {
            int indexOfItem = StageItemService.Items.IndexOf(module);
            // This mirrors GetNextItem using the last item with a smaller index: for Items [A, B,
            // C] and module B the result is A. When the module is absent, indexOfItem is -1, no
            // index is smaller, and the result is null.
            var customuiItem = StageItemService.Items.LastOrDefault(p => StageItemService.Items.IndexOf(p) < indexOfItem);
            return customuiItem;
        }

        private void SetNavigationTargetsBinding(DependencyProperty property, IStageScrollerItem module)
        {
            // The path is resolved on the neighbouring module by name. A OneWay binding follows
            // later changes only if that module raises change notifications for NavigationTargets.
            Binding b = new Binding("NavigationTargets");
            b.Source = module;
            b.Mode = BindingMode.OneWay;
            // SetBinding replaces any binding earlier placed on the same property, so repeated
            // calls retarget the side rather than stacking bindings.
            SetBinding(property, b);
        }
    }
}
