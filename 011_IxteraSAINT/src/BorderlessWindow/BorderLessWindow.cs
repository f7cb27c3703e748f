/*
 * Defines a custom WPF window whose look comes from a style keyed to its own type. It exposes a
 * top view, two logos and a menu-open flag as dependency properties so that the template can bind
 * to them. OpenMenu and CloseMenu are shortcuts that write the same flag the IsMenuOpen property
 * wraps.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Ixtera.SAINT.BorderlessWindow
{
    public class BorderlessWindow : Window
    {
        /// <summary>
        /// Each property is registered with a null default, so the template's placeholders stay
        /// empty until content is assigned.
        /// </summary>
        public static readonly DependencyProperty TopViewProperty = DependencyProperty.Register("TopView", typeof(Object), typeof(BorderlessWindow), new FrameworkPropertyMetadata((Object)null));
        public static readonly DependencyProperty CompanyLogoProperty = DependencyProperty.Register("CompanyLogo", typeof(Object), typeof(BorderlessWindow), new PropertyMetadata((Object)null));
        /// <summary>
        /// Because the flag binds two-way by default, a template control bound to it, such as a
        /// toggle, writes its state back without the binding needing Mode set.
        /// </summary>
        public static readonly DependencyProperty IsMenuOpenProperty = DependencyProperty.Register("IsMenuOpen", typeof(bool), typeof(BorderlessWindow), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty ApplicationLogoProperty = DependencyProperty.Register("ApplicationLogo", typeof(Object), typeof(BorderlessWindow), new PropertyMetadata((Object)null));

        static BorderlessWindow()
        {
            // Without this override WPF would apply the plain Window style, and the logo, top-view
            // and menu parts would not appear.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BorderlessWindow), new FrameworkPropertyMetadata(typeof(BorderlessWindow)));
        }

        public Object ApplicationLogo
        {
            get { return this.GetValue(ApplicationLogoProperty); }
            set { this.SetValue(ApplicationLogoProperty, value); }
        }

        public Object CompanyLogo
        {
            get { return this.GetValue(CompanyLogoProperty); }
            set { this.SetValue(CompanyLogoProperty, value); }
        }

        public bool IsMenuOpen
        {
            get { return (bool)this.GetValue(IsMenuOpenProperty); }
            set { this.SetValue(IsMenuOpenProperty, value); }
        }

        public void CloseMenu()
        {
            // Writing through SetValue gives the same result as setting IsMenuOpen to false, so
            // two-way bound controls see the change.
            this.SetValue(IsMenuOpenProperty, false);
        }

        public void OpenMenu()
        {
            this.SetValue(IsMenuOpenProperty, true);
        }

        public Object TopView
        {
            get { return this.GetValue(TopViewProperty); }
            set { this.SetValue(TopViewProperty, value); }
        }
    }
}
