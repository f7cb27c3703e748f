/*
 * Applies the shared OverlayEffect to windows other than the attached element while IsActive is
 * true and the element is loaded and visible. A change to IsActive, Loaded, Unloaded or visibility
 * calls Update. Update first disposes the current overlay handle and then applies a new one if all
 * conditions hold, so at most one handle is held at a time. The element itself and each
 * AdditionalExcludedElements entry are passed as exclusions. OnDetaching disposes the handle.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Interactivity;
using Ixtera.GARVEREN.Effects;
using System.Windows.Markup;
using System.Linq;
using System.Collections.Generic;

namespace Ixtera.GARVEREN.Behaviors
{
    /// <summary>
    /// Add overlay to all windows (other than AssociatedObject)
    /// </summary>
    [ContentProperty("AdditionalExcludedElements")]
    public class OverlayEffectTriggerBehavior : Behavior<FrameworkElement>
    {
        #region private static fields
        /// <summary>
        /// Read-only so the list created in the constructor stays in place. Markup fills it as the
        /// content property.
        /// </summary>
        private static readonly DependencyPropertyKey AdditionalExcludedElementsPropertyKey =
            DependencyProperty.RegisterReadOnly("AdditionalExcludedElements", typeof (IList),
                                                typeof (OverlayEffectTriggerBehavior), new PropertyMetadata(null));
        #endregion

        #region public static fields
        public static readonly DependencyProperty AdditionalExcludedElementsProperty = 
            AdditionalExcludedElementsPropertyKey.DependencyProperty;
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive",
                                        typeof(bool),
                                        typeof(OverlayEffectTriggerBehavior),
                                        new PropertyMetadata(false, OnIsActiveChanged));

        /// <summary>
        /// With SourceWindow, Update passes the element as SourceReference. Any other type passes
        /// null.
        /// </summary>
        public static readonly DependencyProperty OverlayTypeProperty =
            DependencyProperty.Register("OverlayType",
                                        typeof(OverlayType),
                                        typeof(OverlayEffectTriggerBehavior),
                                        new PropertyMetadata(OverlayType.AllWindows));

        #endregion

        #region construction and destruction
        public OverlayEffectTriggerBehavior()
        {
            // Created per instance; a metadata default would be one list shared by all instances.
            AdditionalExcludedElements = new List<object>();
        }

        #endregion

        #region properties
        public IList AdditionalExcludedElements
        {
            get { return (IList)GetValue(AdditionalExcludedElementsProperty); }
            private set { SetValue(AdditionalExcludedElementsPropertyKey, value); }
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        public OverlayType OverlayType
        {
            get { return (OverlayType)GetValue(OverlayTypeProperty); }
            set { SetValue(OverlayTypeProperty, value); }
        }

        #endregion

        #region protected overrides
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.Loaded += OnLoaded;
            // Unloaded uses the same handler. Update re-reads IsLoaded and IsVisible, so each
            // event gives the right result.
            AssociatedObject.Unloaded += OnLoaded;
            AssociatedObject.IsVisibleChanged += OnIsVisibleChanged;

            // An element that is already loaded raises no Loaded event, so Update is run once
            // here.
            if (AssociatedObject.IsLoaded)
            {
                OnLoaded(AssociatedObject, new RoutedEventArgs(FrameworkElement.LoadedEvent));
            }
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= OnLoaded;
            AssociatedObject.Unloaded -= OnLoaded;
            AssociatedObject.IsVisibleChanged -= OnIsVisibleChanged;

            if (disposable != null)
            {
                disposable.Dispose();
                disposable = null;
            }

            base.OnDetaching();
        }
        #endregion

        #region private static methods
        private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var overlayEffectTriggerBehavior = d as OverlayEffectTriggerBehavior;

            if (overlayEffectTriggerBehavior != null)
                overlayEffectTriggerBehavior.Update();
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Update();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Update();
        }
        #endregion

        #region private methods
        private void Update()
        {
            if (disposable != null)
            {
                disposable.Dispose();
                disposable = null;
            }

            // All four conditions must hold. Otherwise the overlay stays removed after the dispose
            // above.
            if (IsActive && AssociatedObject != null && AssociatedObject.IsLoaded && AssociatedObject.IsVisible)
            {
                var overlayArguments = new OverlayArguments
                {
                    Type = OverlayType,
                    SourceReference = OverlayType == OverlayType.SourceWindow ? AssociatedObject : null
                };

                overlayArguments.ExcludedElements.Add(AssociatedObject);

                // Entries must be FrameworkElements: Cast throws for any other type.
                foreach (var element in AdditionalExcludedElements.Cast<FrameworkElement>())
                    overlayArguments.ExcludedElements.Add(element);

                // The handle is kept so the next Update or OnDetaching can remove this overlay.
                disposable = OverlayEffect.Instance.Apply(overlayArguments);
            }
        }
        #endregion

        #region private fields
        private IDisposable disposable;
        #endregion
    }
}
