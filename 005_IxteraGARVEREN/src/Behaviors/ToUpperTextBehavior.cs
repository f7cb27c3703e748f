/*
 * Converts the displayed text of a TextBlock, or the string Content of a ContentControl or
 * ContentPresenter, to upper case and keeps the original so it can be put back. The attached
 * IsActive property drives it. True adds one instance to the element's Interaction behaviors, or
 * upper-cases a DataGridColumn header directly. False restores the text and removes every
 * instance. An instance converts once, either on attach or on the element's first Loaded, and
 * treats an unset IsActive as active.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Ixtera.GARVEREN.Behaviors
{
    public class ToUpperTextBehavior : Behavior<FrameworkElement>
    {
        #region Properties

        /// <summary>
        /// The property is nullable so that unset (null) differs from false. The callback reacts
        /// only to true or false; a change back to null neither adds nor removes behaviors.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.RegisterAttached("IsActive",
                                                     typeof(bool?),
                                                     typeof(ToUpperTextBehavior),
                                                     new PropertyMetadata(null,
                                                     OnIsActiveChanged));

        #endregion Properties

        #region Public methods

        public static bool? GetIsActive(DependencyObject control)
        {
            return (bool?)control.GetValue(IsActiveProperty);
        }

        public static void SetIsActive(DependencyObject control, bool? value)
        {
            control.SetValue(IsActiveProperty, value);
        }

        #endregion Public methods

        #region Protected methods

        protected override void OnAttached()
        {
            base.OnAttached();

            if (this.AssociatedObject != null)
            {
                // Before Loaded the text or content may not be in place yet, so conversion waits
                // for the first Loaded event.
                if (!this.AssociatedObject.IsLoaded)
                {
                    this.AssociatedObject.Loaded += this.OnLoaded;
                    return;
                }

                this.ToUpper(this.AssociatedObject);
            }
        }

        #endregion Protected methods

        /// <summary> 
        /// Called when [Is active property changed]. 
        /// </summary> 
        /// <param name="d">The d.</param> 
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param> 
        private static void OnIsActiveChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var behaviors = System.Windows.Interactivity.Interaction.GetBehaviors(d);
            var isActive = (bool?)e.NewValue;

            // new value is true -> activate text convert
            if (isActive == true)
            {
                // if frameworkelement then add the behavior 
                if (d is FrameworkElement)
                {
                    // The Any check keeps one instance per element, so setting true twice adds
                    // only one behavior.
                    if (!behaviors.OfType<ToUpperTextBehavior>().Any())
                    {
                        behaviors.Add(new ToUpperTextBehavior());
                    }
                }
                else
                {
                    // if datagridcolumn then change the header directly
                    if (d is DataGridColumn)
                    {
                        // DataGridColumn is not a FrameworkElement and cannot host this behavior,
                        // so its header is rewritten in place.
                        var column = d as DataGridColumn;
                        if (column.Header != null)
                        {
                            // The header becomes the upper-cased ToString text and no copy is
                            // kept. A later false finds no behavior on the column, so the header
                            // stays upper case.
                            column.Header = column.Header.ToString().ToUpper();
                        }
                    }
                }
            }
            // new value is false -> deactivate text convert
            else if (isActive == false)
            {
                // ToList copies the instances first, because removing from the collection while
                // enumerating it would throw.
                var behaviorsToDelete = behaviors.OfType<ToUpperTextBehavior>().ToList();
                foreach (var behavior in behaviorsToDelete)
                {
                    // Restore runs before Remove because removal detaches the behavior and clears
                    // AssociatedObject, which RestoreOriginalValue needs.
                    behavior.RestoreOriginalValue();
                    behaviors.Remove(behavior);
                }
            }
        }

        #region Private methods

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var element = sender as FrameworkElement;
            if (element != null)
            {
                // The handler unhooks itself so that later Loaded events, such as when the element
                // re-enters the tree, start no further conversion.
                element.Loaded -= this.OnLoaded;
                this.ToUpper(element);
            }
        }

        private void ToUpper(FrameworkElement frameworkElement)
        {
            // convert only once
            if (this.valueConverted)
            {
                // This guard keeps originalValue as the text from before the first conversion
                // rather than an already upper-cased copy.
                return;
            }

            // check if activated or not activated, so value not specified -> active
            var isActive = GetIsActive(frameworkElement);
            // An instance added through IsActive=true sees true, and one declared directly in XAML
            // sees null and still converts; only an explicit false skips conversion.
            if (isActive == true || (isActive == null))
            {
                // account for the specific frameworkelements
                var textBlock = frameworkElement as TextBlock;
                // Null or empty Text falls into the else branch. A TextBlock matches neither
                // ContentControl nor ContentPresenter there, so nothing is converted and
                // valueConverted stays false.
                if (textBlock != null && !string.IsNullOrEmpty(textBlock.Text))
                {
                    // backup original value and convert
                    this.originalValue = textBlock.Text;
                    // ToUpper without a culture uses the current culture, so the result can differ
                    // by locale; in Turkish, for example, "i" becomes "İ".
                    textBlock.Text = textBlock.Text.ToUpper();
                    this.valueConverted = true;
                }
                else
                {
                    // otherwise try to convert a Content (ContentControl or ContentPresenter)
                    var contentControl = frameworkElement as ContentControl;
                    if (contentControl != null)
                    {
                        // Only string content is touched. Content "Save" becomes "SAVE" and "Save"
                        // is kept; a nested element or any other object is left as it is.
                        if (contentControl.Content is string && !string.IsNullOrEmpty(contentControl.Content.ToString()))
                        {
                            // backup original value and convert
                            this.originalValue = contentControl.Content.ToString();
                            contentControl.Content = contentControl.Content.ToString().ToUpper();
                            this.valueConverted = true;
                        }
                    }
                    else
                    {
                        // if this fails then it may be a ContentPresenter which is used in a ContentTemplate -> try it again
                        var contentPresenter = frameworkElement as ContentPresenter;
                        // ContentPresenter does not derive from ContentControl, so it needs its
                        // own branch.
                        if (contentPresenter != null)
                        {
                            if (contentPresenter.Content is string &&
                                !string.IsNullOrEmpty(contentPresenter.Content.ToString()))
                            {
                                // backup original value and convert
                                this.originalValue = contentPresenter.Content.ToString();
                                contentPresenter.Content = contentPresenter.Content.ToString().ToUpper();
                                this.valueConverted = true;
                            }
                        }
                    }
                }
            }
        }

        private void RestoreOriginalValue()
        {
            // Does nothing if no conversion happened or the behavior is already detached.
            if (this.valueConverted && this.AssociatedObject != null)
            {
                // try to convert all known types back
                if (this.AssociatedObject is TextBlock)
                {
                    // Types are tested in the same order as in ToUpper. The saved string is
                    // written back even if the text changed after conversion: text changed to
                    // "Other" is replaced by the original "Save".
                    var textBlock = this.AssociatedObject as TextBlock;
                    textBlock.Text = this.originalValue;
                    this.valueConverted = false;
                }
                else if (this.AssociatedObject is ContentControl)
                {
                    var contentControl = this.AssociatedObject as ContentControl;
                    contentControl.Content = this.originalValue;
                    this.valueConverted = false;
                }
                else if (this.AssociatedObject is ContentPresenter)
                {
                    var contentPresenter = this.AssociatedObject as ContentPresenter;
                    contentPresenter.Content = this.originalValue;
                    this.valueConverted = false;
                }
            }
        }

        #endregion Private methods

        #region Private Fields

        /// <summary>
        /// The text from before conversion; it is set only together with valueConverted being set
        /// to true.
        /// </summary>
        private string originalValue;
        /// <summary>
        /// True between a conversion and its restore; it guards both ToUpper and
        /// RestoreOriginalValue.
        /// </summary>
        private bool valueConverted;

        #endregion Private Fields
    }
}
