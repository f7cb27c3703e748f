/*
 * Extends the document Hyperlink with a read-only IsPressed dependency property. It is true from a
 * left-button press on the link until the matching release reaches it, so styles and triggers can
 * show a pressed look.
 */
using System.Windows;
using System.Windows.Input;

namespace Ixtera.SAINT.Controls
{
    internal class Hyperlink : System.Windows.Documents.Hyperlink
    {
        #region Fields

        private static readonly DependencyPropertyKey isPressedPropertyKey = DependencyProperty.RegisterReadOnly(
            "IsPressed",
            typeof(bool),
            typeof(Hyperlink),
            new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsPressedProperty = isPressedPropertyKey.DependencyProperty;

        #endregion // Fields

        #region Constructors

        static Hyperlink()
        {
            // Points the default style lookup at this type, so a theme style keyed to this
            // Hyperlink replaces the base class style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Hyperlink), new FrameworkPropertyMetadata(typeof(Hyperlink)));
        }

        #endregion // Constructors

        #region Properties

        public bool IsPressed
        {
            get { return (bool)GetValue(IsPressedProperty); }
            // The public setter writes through the key, so code can change IsPressed even though
            // bindings and XAML cannot.
            set { SetValue(isPressedPropertyKey, value); }
        }

        #endregion // Properties

        #region Base Class Overrides

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Set before the base handler runs, so pressed-state triggers apply before the base
            // press handling.
            SetValue(isPressedPropertyKey, true);

            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // Cleared after the base handler, so IsPressed is still true while the base class
            // processes the release.
            base.OnMouseLeftButtonUp(e);

            SetValue(isPressedPropertyKey, false);
        }

        #endregion // Base Class Overrides
    }
}
