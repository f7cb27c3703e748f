using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Ixtera.GARVEREN.Extensions.Wpf;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Represents a card that is displayed in the menu landing page of an application.
    /// </summary>
    public class ApplicationMenuItem : Button
    {
        /// <summary>
        /// Dependency property for <see cref="Caption"/>.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register(nameof(Caption), typeof(string), typeof(ApplicationMenuItem), new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="Description"/>.
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register(nameof(Description), typeof(string), typeof(ApplicationMenuItem), new PropertyMetadata(null, null));

        /// <summary>
        /// Dependency property for <see cref="IconSource"/>.
        /// </summary>
        public static readonly DependencyProperty IconSourceProperty =
            DependencyProperty.Register(nameof(IconSource), typeof(Uri), typeof(ApplicationMenuItem), new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="ImageSource"/>.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register(nameof(ImageSource), typeof(Uri), typeof(ApplicationMenuItem), new PropertyMetadata(null));

        static ApplicationMenuItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ApplicationMenuItem), new FrameworkPropertyMetadata(typeof(ApplicationMenuItem)));
            FrameworkElement.DataContextProperty.OverrideMetadata(typeof(ApplicationMenuItem), new FrameworkPropertyMetadata()
            {
                PropertyChangedCallback = OnDataContextPropertyChangedCallback
            });
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public ApplicationMenuItem()
        {
            this.Click += this.OnClick;
        }

        private RoutedEventHandler activateHandler;

        /// <summary>
        /// Gets a caption text for the item.
        /// </summary>
        public string Caption
        {
            get => (string)this.GetValue(CaptionProperty);
            set => this.SetValue(CaptionProperty, value);
        }

        /// <summary>
        /// Gets a description text for the item.
        /// </summary>
        public string Description
        {
            get => (string)this.GetValue(DescriptionProperty);
            set => this.SetValue(DescriptionProperty, value);
        }

        /// <summary>
        /// Gets the Uri that describes the icon to render.
        /// </summary>
        public Uri IconSource
        {
            get => (Uri)this.GetValue(IconSourceProperty);
            set => this.SetValue(IconSourceProperty, value);
        }

        /// <summary>
        /// Gets the Uri that describes the image to render.
        /// </summary>
        public Uri ImageSource
        {
            get => (Uri)this.GetValue(ImageSourceProperty);
            set => this.SetValue(ImageSourceProperty, value);
        }

        private static void OnDataContextPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ApplicationMenuItem self)
            {
                if (self.activateHandler != null)
                {
                    self.Click -= self.activateHandler;
                    self.activateHandler = null;
                }

                if (self.DataContext is IApplicationMenuItem item)
                {
                    var captionBinding = new Binding
                    {
                        // For UWP target profile, binding with column path here results in compile-time error RC1000
                        // https://social.msdn.microsoft.com/Forums/expression/en-US/044e95ed-ce58-4d40-9138-39a848db5a25/custom-expression-tree-hides-uwp-members-in-wpf-and-vise-versa
                        Path = new PropertyPath($"({0})", typeof(IApplicationMenuItem).GetProperty(nameof(IApplicationMenuItem.Caption))),
                        Source = item
                    };
                    BindingOperations.SetBinding(self, CaptionProperty, captionBinding);

                    var iconSourceBinding = new Binding
                    {
                        // For UWP target profile, binding with column path here results in compile-time error RC1000
                        // https://social.msdn.microsoft.com/Forums/expression/en-US/044e95ed-ce58-4d40-9138-39a848db5a25/custom-expression-tree-hides-uwp-members-in-wpf-and-vise-versa
                        Path = new PropertyPath($"({0})", typeof(IApplicationMenuItem).GetProperty(nameof(IApplicationMenuItem.IconSource))),
                        Source = item
                    };
                    BindingOperations.SetBinding(self, IconSourceProperty, iconSourceBinding);

                    var imageSourceBinding = new Binding
                    {
                        // For UWP target profile, binding with column path here results in compile-time error RC1000
                        // https://social.msdn.microsoft.com/Forums/expression/en-US/044e95ed-ce58-4d40-9138-39a848db5a25/custom-expression-tree-hides-uwp-members-in-wpf-and-vise-versa
                        Path = new PropertyPath($"({0})", typeof(IApplicationMenuItem).GetProperty(nameof(IApplicationMenuItem.ImageSource))),
                        Source = item
                    };
                    BindingOperations.SetBinding(self, ImageSourceProperty, imageSourceBinding);

                    var descriptionBinding = new Binding
                    {
                        Path = new PropertyPath($"({0})", typeof(IApplicationMenuItem).GetProperty(nameof(IApplicationMenuItem.Description))),
                        Source = item
                    };
                    BindingOperations.SetBinding(self, DescriptionProperty, descriptionBinding);

                    self.activateHandler = (sender, args) => item.OnActivate();
                    self.Click += self.activateHandler;
                }
            }
        }

        private void OnClick(object sender, EventArgs args)
        {
            if (this.FindAncestor<MainWindow>() is MainWindow window)
            {
                if (window.FindFirstChildByType<StageScroller>() is StageScroller scroller &&
                    this.DataContext is IStageScrollerItem item)
                {
                    scroller.ScrollToId(item.Id);
                }

                Dispatcher.CurrentDispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.ApplicationIdle,
                    new Action(() => window.CloseMenu()));
            }
        }
    }
}
