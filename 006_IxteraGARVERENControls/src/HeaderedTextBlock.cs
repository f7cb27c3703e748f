/*
 * Shows a header and a text, with a separator border between them only when both are non-empty.
 * Changes to Header or Text run ContentChangedCallback, which recomputes the separator's
 * visibility. OnApplyTemplate does the same once the separator part exists, so values set before
 * the template was applied are covered.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.GARVEREN.Controls
{
  [TemplatePart(Name = "PART_Header", Type = typeof(TextBlock))]
  [TemplatePart(Name = "PART_Text", Type = typeof(TextBlock))]
  [TemplatePart(Name = nameof(PART_Separator), Type = typeof(Border))]
  public class HeaderedTextBlock : Control
  {
    #region Constructors and Destructors

    static HeaderedTextBlock()
    {
      // Only Header and Text have a change callback. HeaderFontSize and VerticalOffset are not
      // read anywhere in this class's code.
      HeaderProperty     = DependencyProperty.Register( "Header", typeof (string), typeof (HeaderedTextBlock), new PropertyMetadata( null, ContentChangedCallback ) );
      HeaderFontSizeProperty  = DependencyProperty.Register( "HeaderFontSize", typeof (double), typeof (HeaderedTextBlock), new PropertyMetadata( 24.0 ));
      VerticalOffsetProperty = DependencyProperty.Register("VerticalOffset", typeof (double), typeof (HeaderedTextBlock), new PropertyMetadata( 34.0 ));
      TextProperty             = DependencyProperty.Register( "Text", typeof (string), typeof(HeaderedTextBlock), new PropertyMetadata( null, ContentChangedCallback ) );
      

      DefaultStyleKeyProperty.OverrideMetadata( typeof( HeaderedTextBlock ), new FrameworkPropertyMetadata( typeof( HeaderedTextBlock ) ) );
    }

    #endregion

    #region Fields and Constants

    public static readonly DependencyProperty HeaderProperty;
    public static readonly DependencyProperty HeaderFontSizeProperty;
    public static readonly DependencyProperty VerticalOffsetProperty;
    public static readonly DependencyProperty TextProperty;

    #endregion

    #region Public Properties

    public string Header
    {
      get
      {
        return (string)GetValue(HeaderProperty);
      }
      set
      {
        SetValue(HeaderProperty, value);
      }
    }

    public double HeaderFontSize
    {
      get
      {
        return (double)GetValue(HeaderFontSizeProperty);
      }
      set
      {
        SetValue(HeaderFontSizeProperty, value);
      }
    }

    public string Text
    {
      get
      {
        return (string)GetValue(TextProperty);
      }
      set
      {
        SetValue(TextProperty, value);
      }
    }
    public double VerticalOffset
    {
      get
      {
        return (double)GetValue(VerticalOffsetProperty);
      }
      set
      {
        SetValue(VerticalOffsetProperty, value);
      }
    }
    #endregion

    #region Properties

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // The direct cast throws InvalidCastException for a part of another type, and a missing part
      // throws below. The header and text parts named in the attributes are not looked up here.
      PART_Separator = (Border)GetTemplateChild("PART_Separator");
      if(PART_Separator == null)
      {
        throw new System.NullReferenceException("PART_Separator");
      }

      UpdateSeparatorVisibility( Header, Text );
    }

    #endregion

    #region Properties and Indexers

    protected Border PART_Separator { get; private set; }

    #endregion

    #region Methods

    private static void ContentChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
      HeaderedTextBlock headeredTextBox = dependencyObject as HeaderedTextBlock;
      // Reads both current values rather than the changed one from the args, so a change to either
      // property applies the same rule.
      headeredTextBox?.UpdateSeparatorVisibility( headeredTextBox.Header, headeredTextBox.Text );
    }

    private void UpdateSeparatorVisibility(string header, string text)
    {
      // Example: header "Size" with text "12" shows the separator, while header "Size" with null
      // or empty text collapses it.
      if (!string.IsNullOrEmpty(header) && !string.IsNullOrEmpty(text))
      {
        // Visibility is written only when it differs. Before the template is applied the part is
        // null and nothing happens here, and OnApplyTemplate makes up for it later.
        if (PART_Separator != null && PART_Separator.Visibility != Visibility.Visible)
        {
          PART_Separator.Visibility = Visibility.Visible;
        }

        return;
      }

      // Collapsed rather than Hidden, so the separator takes no layout space while it is not
      // shown.
      if (PART_Separator != null && PART_Separator.Visibility != Visibility.Collapsed)
      {
        PART_Separator.Visibility = Visibility.Collapsed;
      }
    }

    #endregion
  }
}
