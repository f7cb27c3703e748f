/*
 * Navigates a region to a view named by a URI (the view's contract name, usually its full type
 * name): a view already in the region that is (or whose data context is) the target is reused,
 * otherwise the view is taken from the MEF container through the service locator, added and
 * activated. INavigationAware views and view models are told, IConfirmNavigationRequest ones may
 * refuse, and each navigation is recorded in the journal.
 */
using System;
using System.Linq;
using Microsoft.Practices.ServiceLocation;

namespace Ixtera.GARVEREN.Regions
{
    public class RegionNavigationService : IRegionNavigationService
    {
        /// <summary>
        /// Each service has its own journal. Its NavigationTarget points back here, so GoBack and
        /// GoForward pass through RequestNavigate like any other navigation.
        /// </summary>
        private readonly RegionNavigationJournal journal = new RegionNavigationJournal();

        public RegionNavigationService()
        {
            this.journal.NavigationTarget = this;
        }

        public event EventHandler<RegionNavigationEventArgs> Navigated;

        public event EventHandler<RegionNavigationEventArgs> Navigating;

        public event EventHandler<RegionNavigationFailedEventArgs> NavigationFailed;

        public IRegionNavigationJournal Journal
        {
            get { return this.journal; }
        }

        /// <summary>
        /// Region's constructor sets this. RequestNavigate reads it for the active views and for
        /// lookups, adding and activating.
        /// </summary>
        public IRegion Region { get; set; }

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback)
        {
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            // A null callback becomes a no-op, so every later path can call it unconditionally.
            var callback = navigationCallback ?? (result => { });
            var context = new NavigationContext(this, target);
            try
            {
                // Takes a snapshot of the views active before navigation; Navigate tells them
                // OnNavigatedFrom, even if confirmation arrives later.
                var current = Region.ActiveViews.ToList();
                // Only the first view that confirms, or whose data context confirms, is asked. The
                // view itself is checked before its data context.
                var confirming = current.Select(v => v as IConfirmNavigationRequest ?? DataContextOf(v) as IConfirmNavigationRequest)
                    .FirstOrDefault(v => v != null);
                if (confirming == null)
                {
                    this.Navigate(context, current, callback);
                    return;
                }

                // The answer may come later; Navigate catches its own exceptions then. A refusal
                // yields a false result and raises no events.
                confirming.ConfirmNavigationRequest(context, canNavigate =>
                {
                    if (canNavigate)
                    {
                        this.Navigate(context, current, callback);
                    }
                    else
                    {
                        callback(new NavigationResult(context, false));
                    }
                });
            }
            catch (Exception ex)
            {
                // Catches what fails synchronously, such as reading the active views, the
                // data-context reflection or the confirmation call itself.
                this.Fail(context, ex, callback);
            }
        }

        private void Navigate(NavigationContext context, System.Collections.Generic.IList<object> current, Action<NavigationResult> callback)
        {
            try
            {
                this.Navigating?.Invoke(this, new RegionNavigationEventArgs(context));

                // The URI text is used verbatim as the view name and the container key, for
                // example a view's full type name.
                var viewName = context.Uri.OriginalString;
                // The first existing view that matches is reused, so no second instance of it is
                // created.
                var view = Region.Views.FirstOrDefault(v => IsNavigationTarget(v, viewName, context));
                if (view == null)
                {
                    // Whatever the service locator throws for an unknown key ends up as a failed
                    // result through Fail.
                    view = ServiceLocator.Current.GetInstance<object>(viewName);
                    Region.Add(view);
                }

                // The target is excluded, so a view navigated to itself gets only OnNavigatedTo.
                foreach (var previous in current.Where(v => v != view))
                {
                    NotifyAware(previous, aware => aware.OnNavigatedFrom(context));
                }

                // Order: activate, record in the journal, OnNavigatedTo, then the callback and
                // finally the Navigated event.
                Region.Activate(view);
                this.journal.RecordNavigation(new RegionNavigationJournalEntry { Uri = context.Uri });
                NotifyAware(view, aware => aware.OnNavigatedTo(context));

                callback(new NavigationResult(context, true));
                this.Navigated?.Invoke(this, new RegionNavigationEventArgs(context));
            }
            catch (Exception ex)
            {
                this.Fail(context, ex, callback);
            }
        }

        /// <summary>
        /// The callback is given the exception before NavigationFailed handlers run.
        /// </summary>
        private void Fail(NavigationContext context, Exception ex, Action<NavigationResult> callback)
        {
            callback(new NavigationResult(context, ex));
            this.NavigationFailed?.Invoke(this, new RegionNavigationFailedEventArgs(context, ex));
        }

        private static bool IsNavigationTarget(object view, string viewName, NavigationContext context)
        {
            var aware = view as INavigationAware ?? DataContextOf(view) as INavigationAware;
            if (aware != null)
            {
                // An aware view that declines is not reused even when its name matches, so a fresh
                // instance is fetched from the locator.
                return aware.IsNavigationTarget(context) && IsNamed(view, viewName);
            }

            return IsNamed(view, viewName);
        }

        private static bool IsNamed(object view, string viewName)
        {
            var type = view.GetType();
            // Matches the full or the short type name: a view of type Ns.OrderView matches both
            // "Ns.OrderView" and "OrderView".
            return type.FullName == viewName || type.Name == viewName;
        }

        /// <summary>
        /// The data context of a view (its view model), read by name so navigation needs no UI assembly.
        /// </summary>
        private static object DataContextOf(object view)
        {
            // Yields null when the view has no DataContext property.
            return view.GetType().GetProperty("DataContext")?.GetValue(view, null);
        }

        private static void NotifyAware(object view, Action<INavigationAware> action)
        {
            if (view is INavigationAware aware)
            {
                action(aware);
            }

            // The view is notified before its data context. ReferenceEquals stops a view that is
            // its own data context from being notified twice.
            if (DataContextOf(view) is INavigationAware dataContextAware && !ReferenceEquals(dataContextAware, view))
            {
                action(dataContextAware);
            }
        }
    }

    public class RegionNavigationJournalEntry : IRegionNavigationJournalEntry
    {
        public Uri Uri { get; set; }
    }

    /// <summary>
    /// The navigation history of a region, with going back and forward.
    /// </summary>
    public class RegionNavigationJournal : IRegionNavigationJournal
    {
        /// <summary>
        /// Back entries sit newest on top. The forward stack is filled only by GoBack and emptied
        /// by any new navigation.
        /// </summary>
        private readonly System.Collections.Generic.Stack<IRegionNavigationJournalEntry> backStack = new System.Collections.Generic.Stack<IRegionNavigationJournalEntry>();
        private readonly System.Collections.Generic.Stack<IRegionNavigationJournalEntry> forwardStack = new System.Collections.Generic.Stack<IRegionNavigationJournalEntry>();
        /// <summary>
        /// Set while the journal itself navigates, so RecordNavigation does not treat that
        /// navigation as a new one.
        /// </summary>
        private bool isNavigatingInternal;

        public IRegionNavigationJournalEntry CurrentEntry { get; private set; }

        public INavigateAsync NavigationTarget { get; set; }

        public bool CanGoBack
        {
            get { return this.backStack.Count > 0; }
        }

        public bool CanGoForward
        {
            get { return this.forwardStack.Count > 0; }
        }

        public void Clear()
        {
            CurrentEntry = null;
            this.backStack.Clear();
            this.forwardStack.Clear();
        }

        public void GoBack()
        {
            if (CanGoBack)
            {
                // Peek rather than Pop, so a refused or failed navigation leaves both stacks as
                // they were. Example: back [A], current B; after success current is A, forward [B]
                // and back is empty.
                this.NavigateInternal(this.backStack.Peek(), () =>
                {
                    this.forwardStack.Push(CurrentEntry);
                    CurrentEntry = this.backStack.Pop();
                });
            }
        }

        public void GoForward()
        {
            if (CanGoForward)
            {
                this.NavigateInternal(this.forwardStack.Peek(), () =>
                {
                    this.backStack.Push(CurrentEntry);
                    CurrentEntry = this.forwardStack.Pop();
                });
            }
        }

        /// <summary>
        /// Example: navigating A, then B, then C leaves current C, back stack B on top of A, and
        /// forward empty.
        /// </summary>
        public void RecordNavigation(IRegionNavigationJournalEntry entry)
        {
            if (this.isNavigatingInternal)
            {
                return;
            }

            if (CurrentEntry != null)
            {
                this.backStack.Push(CurrentEntry);
            }

            this.forwardStack.Clear();
            CurrentEntry = entry;
        }

        private void NavigateInternal(IRegionNavigationJournalEntry entry, Action onSuccess)
        {
            this.isNavigatingInternal = true;
            NavigationTarget.RequestNavigate(entry.Uri, result =>
            {
                // The flag is reset in the callback. On the synchronous path Navigate has already
                // called RecordNavigation while the flag was still set, so that call was ignored.
                // Only a true result moves the entry.
                this.isNavigatingInternal = false;
                if (result.Result == true)
                {
                    onSuccess();
                }
            });
        }
    }
}
