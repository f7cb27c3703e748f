/*
 * Copies the value bound to Source into Target, both when Source changes and again when the
 * associated element loads. It uses SetCurrentValue, so a binding on Target stays in place instead
 * of being replaced by a local value. Only Source has a change callback, so nothing flows back
 * from Target.
 */
using System.Windows;

namespace Ixtera.GARVEREN.Pipes
{
    /// <summary>
    ///     Provides a pipe between a source (data source) to a target
    /// </summary>
    public class DependencyPropertyPipe : Pipe
    {
        #region Public Properties

        public object Source
        {
            get { return GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public object Target
        {
            get { return GetValue(TargetProperty); }
            set { SetValue(TargetProperty, value); }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The change callback pushes each new Source value into Target at once.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(object), typeof(DependencyPropertyPipe), new FrameworkPropertyMetadata(null, OnSourceChanged));

        public static readonly DependencyProperty TargetProperty = DependencyProperty.Register("Target", typeof(object), typeof(DependencyPropertyPipe), new FrameworkPropertyMetadata(null));

        #endregion

        #region Methods

        /// <summary>
        /// Freezable cloning relies on this to create an instance of the derived type.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new DependencyPropertyPipe();
        }

        protected override void OnLoaded()
        {
            // Re-applies Source on each Loaded, so Target matches Source even if Source did not
            // change after attachment.
            SetCurrentValue(TargetProperty, Source);
        }

        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetCurrentValue(TargetProperty, e.NewValue);
        }

        #endregion
    }
}
