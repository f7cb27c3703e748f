using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Represents an item that is displayed in the auxiliary pane of an <see cref="ApplicationMenu"/>.
    /// </summary>
    public class AuxiliaryPaneItem : Button
    {
        /// <summary>
        /// Dependency property for <see cref="Header"/>.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register(nameof(Header), typeof(object), typeof(AuxiliaryPaneItem),
                new PropertyMetadata(null, null, OnHeaderPropertyCoerceValueCallback));

        static AuxiliaryPaneItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AuxiliaryPaneItem), new FrameworkPropertyMetadata(typeof(AuxiliaryPaneItem)));
        }

        /// <summary>
        /// Gets or sets the text shown in Header.
        /// </summary>
        public object Header
        {
            get => this.GetValue(HeaderProperty);
            set => this.SetValue(HeaderProperty, value);
        }

        private static object OnHeaderPropertyCoerceValueCallback(DependencyObject dependencyObject, object baseValue)
        {
            if (dependencyObject is AuxiliaryPaneItem self && baseValue != null && baseValue is string)
            {
                var headerText = new TextBlock
                {
                    Text = baseValue.ToString(),
                    // Theming is not applied here so we hard-code the font Arial with size 16px and Bold.
                    FontSize = 16,
                    FontWeight = FontWeights.Bold,
                    LineHeight = 18,
                    LineStackingStrategy = LineStackingStrategy.MaxHeight,
                    VerticalAlignment = VerticalAlignment.Center,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    Foreground = Application.Current.TryFindResource("GARVEREN_FG_S05") as SolidColorBrush,
                };

                headerText.SetResourceReference(TextBlock.FontFamilyProperty, "GARVEREN_Font_Base_Arial");

                return headerText;
            }

            return baseValue;
        }
    }
}
