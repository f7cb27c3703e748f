/*
 * Defines a templated message-box control that exposes five dependency properties for its template
 * to bind to: a title, its font weight, and the icon's background, foreground and style. The
 * static constructor registers all five and overrides the default style key, so the control's look
 * comes from a style keyed to this type. The message body is the ordinary Content inherited from
 * ContentControl.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ixtera.SAINT.Controls
{
    internal class MessageBox : ContentControl
    {
        #region Fields (5) 

        // (readonly) Dependency property which is bound to the message boxes icon background property.
        static public readonly DependencyProperty IconBackgroundProperty;
        // (readonly) Dependency property which is bound to the message boxes icon foreground property.
        static public readonly DependencyProperty IconForegroundProperty;
        // (readonly) Dependency property which is bound to the message boxes icon style property.
        static public readonly DependencyProperty IconStyleProperty;
        // (readonly) Dependency property which is bound to the message boxes title font weight property.
        static public readonly DependencyProperty TitleFontWeightProperty;
        // (readonly) Dependency property which is bound to the message boxes title property.
        static public readonly DependencyProperty TitleProperty;

        #endregion Fields 
        #region Constructors (1) 

        /// <summary>
        /// Static construct for the Message Box.
        /// </summary>
        static MessageBox()
        {
            // Brush and style defaults are null, so the template sees no icon colours or icon
            // style until a value is set or bound.
            IconBackgroundProperty = DependencyProperty.Register("IconBackground", typeof(Brush), typeof(MessageBox), new PropertyMetadata(null));
            IconForegroundProperty = DependencyProperty.Register("IconForeground", typeof(Brush), typeof(MessageBox), new PropertyMetadata(null));
            IconStyleProperty = DependencyProperty.Register("IconStyle", typeof(Style), typeof(MessageBox), new PropertyMetadata(null));
            // The default must be a FontWeight value because FontWeight is a struct, and a null
            // default would make registration fail. Titles start out bold.
            TitleFontWeightProperty = DependencyProperty.Register("TitleFontWeight", typeof(FontWeight), typeof(MessageBox), new PropertyMetadata(FontWeights.Bold));
            // The cast gives the null default the string type; it still means no title.
            TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(MessageBox), new PropertyMetadata((string)null));
            // Without this override the control would keep ContentControl's default style key and
            // never pick up a style written for MessageBox.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MessageBox), new FrameworkPropertyMetadata(typeof(MessageBox)));
        }

        #endregion Constructors 

        #region Properties (5) 

        /// <summary>
        /// Gets or sets the message boxes icon background.
        /// </summary>
        public Brush IconBackground
        {
            // Bindings and XAML set the dependency property directly without calling these
            // wrappers, so any logic added to a setter here would be skipped for them.
            get { return (Brush)GetValue(IconBackgroundProperty); }
            set { SetValue(IconBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the message boxes icon foreground.
        /// </summary>
        public Brush IconForeground
        {
            get { return (Brush)GetValue(IconForegroundProperty); }
            set { SetValue(IconForegroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the message boxes icon style.
        /// </summary>
        public Style IconStyle
        {
            get { return (Style)GetValue(IconStyleProperty); }
            set { SetValue(IconStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the message boxes title.
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the message boxes title font weight.
        /// </summary>
        public FontWeight TitleFontWeight
        {
            // Returns Bold until another weight is assigned, because of the registered default.
            get { return (FontWeight)GetValue(TitleFontWeightProperty); }
            set { SetValue(TitleFontWeightProperty, value); }
        }

        #endregion Properties 
    }
}
