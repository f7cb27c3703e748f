/*
 * Forwards the Expanded, Selected, Collapsed and Unselected events of a TreeView's items to a
 * command, packing the item's Header and the event kind in a TreeViewItemEventData. The command
 * runs later, at ApplicationIdle priority. If the command sets UnselectItem, a 200 ms timer then
 * deselects the item while a static flag suppresses the events this causes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Microsoft.Practices.Prism.Commands;

namespace Ixtera.GARVEREN.Behaviors
{
    public class TreeViewBehavior : CommandBehaviorBase<Control>
    {
        /// <summary>
        /// Static, so while one instance is deselecting an item, every TreeViewBehavior stops
        /// forwarding events.
        /// </summary>
        private static bool eventEnabled = true;

        private DispatcherTimer timer = null;

        /// <summary>
        /// The item the running timer will deselect; a new request within the interval replaces it.
        /// </summary>
        private TreeViewItem tvi;

        public TreeViewBehavior(Control element) : base(element)
        {
            TreeView tv = element as TreeView;
            // Controls that are not a TreeView get no handlers and never fire the command.
            if (tv == null) return;
            tv.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(RoutedEventHandler));
            tv.AddHandler(TreeViewItem.SelectedEvent, new RoutedEventHandler(RoutedEventHandler));
            tv.AddHandler(TreeViewItem.CollapsedEvent, new RoutedEventHandler(RoutedEventHandler));
            tv.AddHandler(TreeViewItem.UnselectedEvent, new RoutedEventHandler(RoutedEventHandler));
        }

        private void RoutedEventHandler(object sender, RoutedEventArgs args)
        {
            if (!eventEnabled) return;

            TreeViewItemEventData treeViewEventData = new TreeViewItemEventData();
            // OriginalSource is the item raising the event; its Header is what the command sees as
            // Source.
            treeViewEventData.Source = ((HeaderedItemsControl) args.OriginalSource).Header;

            if (args.RoutedEvent == TreeViewItem.SelectedEvent)
                treeViewEventData.TreeViewItemEventName = TreeViewItemEventName.SelectedEvent;
            else if (args.RoutedEvent == TreeViewItem.ExpandedEvent)
                treeViewEventData.TreeViewItemEventName = TreeViewItemEventName.ExpandedEvent;
            else if (args.RoutedEvent == TreeViewItem.UnselectedEvent)
                treeViewEventData.TreeViewItemEventName = TreeViewItemEventName.UnselectedEvent;
            else if (args.RoutedEvent == TreeViewItem.CollapsedEvent)
                treeViewEventData.TreeViewItemEventName = TreeViewItemEventName.CollapsedEvent;

            // Queued at ApplicationIdle priority, so the command runs after this handler returns;
            // the command may set UnselectItem on the data object it receives.
            Application.Current.Dispatcher.BeginInvoke(
                DispatcherPriority.ApplicationIdle, 
                new Action<object>(o1 =>
                {
                    CommandParameter = treeViewEventData;
                    base.ExecuteCommand();

                    // UnselectItem is read after the command returns, so only the command can
                    // request deselection.
                    if (treeViewEventData.UnselectItem)
                    {
                        this.StartTimer(args.OriginalSource as TreeViewItem);
                    }
                }), 
                new object());
        }

        private void StartTimer(TreeViewItem tvi)
        {
            this.tvi = tvi;
            if (timer == null)
            {
                timer = new DispatcherTimer();
                // The timer is created once and reused; its interval is 200 milliseconds.
                timer.Interval = new TimeSpan(0, 0, 0, 0, 200);
                timer.Tick += timer_Tick;
            }
            timer.Start();
        }

        /// <summary>
        /// Stops on the first tick, so each StartTimer call gives one deselection.
        /// </summary>
        private void timer_Tick(object sender, EventArgs args)
        {
            timer.Stop();
            // The Unselected event raised by setting IsSelected to false arrives while the flag is
            // off, so it is not forwarded.
            eventEnabled = false;
            tvi.IsSelected = false;
            eventEnabled = true;
        }
    }

    public class TreeViewItemEventData
    {
        public object Source { get; set; }
        public TreeViewItemEventName TreeViewItemEventName { get; set; }
        /// <summary>
        /// Set by the command to ask for the item to be deselected shortly afterwards.
        /// </summary>
        public bool UnselectItem { get; set; }
    }

    /// <summary>
    /// Mapped one to one from the TreeViewItem routed events in RoutedEventHandler.
    /// </summary>
    public enum TreeViewItemEventName
    {
        /// <summary>
        /// Identifies the Expanded routed event.
        /// </summary>
        ExpandedEvent,

        /// <summary>
        /// Identifies the Selected routed event.
        /// </summary>
        SelectedEvent,

        /// <summary>
        /// Identifies the Collapsed routed event.
        /// </summary>
        CollapsedEvent,

        /// <summary>
        /// Identifies the Unselected routed event.
        /// </summary>
        UnselectedEvent 
    }
}
