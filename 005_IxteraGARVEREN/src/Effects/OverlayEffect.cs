/*
 * Lays a dimming overlay over windows of the application (all of them or the one holding the
 * source element), leaving out the windows of the excluded elements, until the handle that Apply
 * returns is disposed. The overlay is an adorner that covers the window's content and takes its
 * mouse input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Effects
{
    public class OverlayArguments
    {
        /// <summary>
        /// Only SourceWindow limits the overlay to the window of SourceReference; any other value
        /// makes Apply overlay every window of the current application.
        /// </summary>
        public OverlayType Type { get; set; }

        /// <summary>
        /// An element in the window to overlay when Type is SourceWindow.
        /// </summary>
        public FrameworkElement SourceReference { get; set; }

        /// <summary>
        /// Elements whose windows stay free of the overlay.
        /// </summary>
        public IList<FrameworkElement> ExcludedElements { get; } = new List<FrameworkElement>();
    }

    /// <summary>
    /// A single shared instance (the constructor is private); overlays stack up in Apply order, and
    /// Remove takes them off newest first.
    /// </summary>
    public class OverlayEffect : IOverlayEffect
    {
        private static readonly OverlayEffect instance = new OverlayEffect();

        /// <summary>
        /// Handles of the overlays still in place, oldest first. Every read and write locks this
        /// list.
        /// </summary>
        private readonly List<OverlayHandle> activeOverlays = new List<OverlayHandle>();

        private OverlayEffect()
        {
        }

        public static IOverlayEffect Instance
        {
            get { return instance; }
        }

        internal static OverlayEffect InternalInstance
        {
            get { return instance; }
        }

        public IDisposable Apply()
        {
            return this.Apply(new OverlayArguments { Type = OverlayType.AllWindows });
        }

        public IDisposable Apply(OverlayArguments arguments)
        {
            if (arguments == null)
            {
                throw new ArgumentNullException(nameof(arguments));
            }

            // Each excluded element is turned into its window, and elements without a window are
            // dropped, so one excluded element keeps its whole window free of the overlay.
            var excluded = new HashSet<Window>(arguments.ExcludedElements.Select(GetWindow).Where(w => w != null));
            IEnumerable<Window> targets;
            if (arguments.Type == OverlayType.SourceWindow)
            {
                var source = GetWindow(arguments.SourceReference);
                // With no window for the source, nothing is overlaid, but a handle is still
                // returned and recorded.
                targets = source == null ? Enumerable.Empty<Window>() : new[] { source };
            }
            else
            {
                targets = Application.Current == null ? Enumerable.Empty<Window>() : Application.Current.Windows.OfType<Window>();
            }

            var handle = new OverlayHandle(this);
            foreach (var window in targets.Where(w => !excluded.Contains(w)).ToList())
            {
                // The adorner goes on the window's content. A window whose Content is not a
                // UIElement, or that has no adorner layer, is skipped.
                var content = window.Content as UIElement;
                var layer = content == null ? null : AdornerLayer.GetAdornerLayer(content);
                if (layer != null)
                {
                    var adorner = new OverlayAdorner(content);
                    layer.Add(adorner);
                    // The window and layer are kept with the adorner so Dispose can take it off
                    // the same layer and GetCompletelyOverlayedWindows can report the window.
                    handle.Adorners.Add(Tuple.Create(window, layer, (Adorner)adorner));
                }
            }

            lock (this.activeOverlays)
            {
                this.activeOverlays.Add(handle);
            }

            return handle;
        }

        /// <summary>
        /// Disposes only the newest handle. A disposed handle leaves the list, so each call lifts
        /// one overlay until none remain, and then does nothing. Dispose runs outside this lock and
        /// takes the lock itself.
        /// </summary>
        public void Remove()
        {
            OverlayHandle last;
            lock (this.activeOverlays)
            {
                last = this.activeOverlays.LastOrDefault();
            }

            last?.Dispose();
        }

        internal bool IsAnyOverlayEffectActive()
        {
            lock (this.activeOverlays)
            {
                return this.activeOverlays.Count > 0;
            }
        }

        internal IEnumerable<Window> GetCompletelyOverlayedWindows()
        {
            lock (this.activeOverlays)
            {
                // Each window under any active handle is listed once, copied inside the lock so
                // callers can iterate it afterwards.
                return this.activeOverlays.SelectMany(h => h.Adorners).Select(a => a.Item1).Distinct().ToList();
            }
        }

        private static Window GetWindow(FrameworkElement element)
        {
            // An element that is a Window stands for itself; otherwise its host window is used,
            // which is null for an element not shown in a window.
            return element == null ? null : element as Window ?? Window.GetWindow(element);
        }

        private sealed class OverlayHandle : IDisposable
        {
            /// <summary>
            /// Cleared by Dispose, so later Dispose calls return at once and do not remove adorners
            /// twice.
            /// </summary>
            private OverlayEffect owner;

            public OverlayHandle(OverlayEffect owner)
            {
                this.owner = owner;
            }

            public List<Tuple<Window, AdornerLayer, Adorner>> Adorners { get; } = new List<Tuple<Window, AdornerLayer, Adorner>>();

            public void Dispose()
            {
                if (this.owner == null)
                {
                    return;
                }

                foreach (var adorner in this.Adorners)
                {
                    adorner.Item2.Remove(adorner.Item3);
                }

                lock (this.owner.activeOverlays)
                {
                    this.owner.activeOverlays.Remove(this);
                }

                this.owner = null;
            }
        }

        private sealed class OverlayAdorner : Adorner
        {
            private static readonly Brush Shade = CreateShade();

            public OverlayAdorner(UIElement adornedElement)
                : base(adornedElement)
            {
                // Hit-testable so mouse input over the covered content reaches the adorner
                // instead.
                this.IsHitTestVisible = true;
            }

            protected override void OnRender(DrawingContext drawingContext)
            {
                // The fill covers the adorned element's full render size, with no outline pen.
                drawingContext.DrawRectangle(Shade, null, new Rect(this.AdornedElement.RenderSize));
            }

            private static Brush CreateShade()
            {
                // A partly transparent black, frozen so this one static brush can be shared by
                // every adorner.
                var brush = new SolidColorBrush(Color.FromArgb(0x99, 0, 0, 0));
                brush.Freeze();
                return brush;
            }
        }
    }
}
