/*
 * Maps a dialog's default-button setting to a boolean for WPF bindings, and defines the shared
 * argument type for dialogs. The converter tests whether the bound DialogDefaultButton matches the
 * button number passed as the converter parameter, so a view can bind the IsDefault state of each
 * of up to three buttons to the same property. DialogArgs holds the header, title and default
 * button, plus two callback fields that a caller can assign.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Ixtera.GARVEREN.Controls
{
    public class DialogDefaultButtonToBooleanConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            var retVal = false;
            // Unboxing cast: value must be a DialogDefaultButton, or an InvalidCastException is
            // thrown.
            var button = (DialogDefaultButton)value;
            int p;
            // A parameter that does not parse leaves p at 0, which reaches the default case and
            // throws. For example, parameter "2" with Button2 gives true, and with Button1 gives
            // false.
            Int32.TryParse(parameter.ToString(), out p);
            switch (p)
            {
                case 1:
                    if ((button) == DialogDefaultButton.Button1)
                        retVal = true;
                    break;
                case 2:
                    if (button == DialogDefaultButton.Button2)
                        retVal = true;
                    break;
                case 3:
                    if (button == DialogDefaultButton.Button3)
                        retVal = true;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("parameter");
            }

            return retVal;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // UnsetValue tells the binding engine that no value flows back to the source.
            return DependencyProperty.UnsetValue;
        }
    }

    public abstract class DialogArgs
    {
        public System.Action OnCloseParent;
        public System.Action ShowHelp;

        public DialogDefaultButton DefaultButton
        {
            get;
            set;
        }

        public String Header
        {
            get;
            set;
        }

        public String Title
        {
            get;
            set;
        }
    }
}
