using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Ixtera.GARVEREN.Infrastructure;
using Ixtera.GARVEREN.Notification;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// The splash screen, shown on application start.
    /// </summary>
    [TemplatePart(Name = "PART_CompanyLogo", Type = typeof (ContentControl))]
    [TemplatePart(Name = "PART_Copyright", Type = typeof (TextBlock))]
    [TemplatePart(Name = "PART_ProgressText", Type = typeof (TextBlock))]
    [TemplatePart(Name = "PART_ProgressBar", Type = typeof (ProgressBar))]    
    public partial class SplashScreen : Primitives.Window, IProgressNotification
    {
        /// <summary>
        /// The company logo property.
        /// </summary>
        public static readonly DependencyProperty CompanyLogoProperty;

        /// <summary>
        /// The copyright property.
        /// </summary>
        public static readonly DependencyProperty CopyrightProperty;

        /// <summary>
        /// The progress property.
        /// </summary>
        public static readonly DependencyProperty CurrentValueProperty;

        /// <summary>
        /// The maximum value property.
        /// </summary>
        public static readonly DependencyProperty ProgressMaximumProperty;

        /// <summary>
        /// The minimum value property.
        /// </summary>
        public static readonly DependencyProperty ProgressMinimumProperty;

        /// <summary>
        /// The progress text property.
        /// </summary>
        public static readonly DependencyProperty ProgressTextProperty;

        /// <summary>
        /// Busy indicator to show that the initialization is running.
        /// </summary>
        private BusyIndicator busyIndicator;

        /// <summary>
        /// Helper value to ensure that the progress is initialized.
        /// </summary>
        private bool progressInitialized;

        /// <summary>
        /// Initializes static members of the <see cref="SplashScreen" /> class.
        /// </summary>
        static SplashScreen()
        {
            CompanyLogoProperty =
                DependencyProperty.Register(
                    "CompanyLogo",
                    typeof (object),
                    typeof (SplashScreen),
                    new PropertyMetadata((object)null));

            CopyrightProperty =
                DependencyProperty.Register(
                    "Copyright",
                    typeof (string),
                    typeof (SplashScreen),
                    new PropertyMetadata((object)null));

            CurrentValueProperty =
                DependencyProperty.Register(
                    "CurrentValue",
                    typeof (int),
                    typeof (SplashScreen),
                    new PropertyMetadata(0));

            ProgressMaximumProperty =
                DependencyProperty.Register(
                    "ProgressMaximum",
                    typeof (int),
                    typeof (SplashScreen),
                    new PropertyMetadata(10));

            ProgressMinimumProperty =
                DependencyProperty.Register(
                    "ProgressMinimum",
                    typeof (int),
                    typeof (SplashScreen),
                    new PropertyMetadata(0));

            ProgressTextProperty =
                DependencyProperty.Register(
                    "ProgressText",
                    typeof (string),
                    typeof (SplashScreen),
                    new PropertyMetadata(null, null, CoerceProgressTextCallback));

            DefaultStyleKeyProperty.OverrideMetadata(typeof (SplashScreen),
                new FrameworkPropertyMetadata(typeof (SplashScreen)));

            ContentProperty.OverrideMetadata(typeof (SplashScreen),
                new FrameworkPropertyMetadata
                {
                    CoerceValueCallback = OnContentPropertyChangedCoerceValueCallback
                });
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SplashScreen"/> class.
        /// </summary>
        public SplashScreen()
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        /// <summary>
        /// The loading completed event.
        /// </summary>
        public event Action LoadingCompleted;

        /// <summary>
        /// Gets or sets the company logo.
        /// </summary>
        public object CompanyLogo
        {
            get { return GetValue(CompanyLogoProperty); }

            set { SetValue(CompanyLogoProperty, value); }
        }

        /// <summary>
        /// Gets or sets the copyright.
        /// </summary>
        public string Copyright
        {
            get { return (string)GetValue(CopyrightProperty); }

            set { SetValue(CopyrightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the progress.
        /// </summary>
        public int CurrentValue
        {
            get { return (int)GetValue(CurrentValueProperty); }

            set { SetValue(CurrentValueProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        public int ProgressMaximum
        {
            get { return (int) GetValue(ProgressMaximumProperty); }

            set { SetValue(ProgressMaximumProperty, value); }
        }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        public int ProgressMinimum
        {
            get { return (int) GetValue(ProgressMinimumProperty); }

            set { SetValue(ProgressMinimumProperty, value); }
        }

        /// <summary>
        /// Gets or sets the progress text.
        /// </summary>
        public string ProgressText
        {
            get { return (string)GetValue(ProgressTextProperty); }

            set { SetValue(ProgressTextProperty, value); }
        }

        /// <summary>
        /// Notifies the, that the progress has been updated.
        /// </summary>
        /// <param name="args">The <see cref="ProgressNotificationArgs" /> instance containing the event data.</param>
        public void ProgressChanged(ProgressNotificationArgs args)
        {
            if (!this.progressInitialized)
            {
                this.busyIndicator = new BusyIndicator((IBusyAware)null);
                
                this.ProgressMinimum = args.StartValue;
                this.ProgressMaximum = args.EndValue;
                this.progressInitialized = true;
            }

            this.ProgressText = args.Text;
            this.CurrentValue = args.CurrentValue;

            if (args.CurrentValue >= this.ProgressMaximum)
            {
                var timer = new DispatcherTimer();

                timer.Tick += (a, s) =>
                {
                    timer.Stop();

                    if (this.LoadingCompleted != null)
                    {
                        this.LoadingCompleted();
                    }

                    this.Close();

                    // Close busy-indicator.
                    if (this.busyIndicator != null)
                    {
                        this.busyIndicator.Dispose(Application.Current.Dispatcher);
                    }
                };

                timer.Interval = new TimeSpan(0, 0, 0, 0, 100);
                timer.Start();
            }
        }

        private static object CoerceProgressTextCallback(DependencyObject dependencyObject, object baseValue) {
            if (baseValue is string)
            {
                return baseValue + " ...";                
            }

            return baseValue;
        }

        /// <summary>
        /// Called when the computed value of a dependency property is re-evaluated.
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="baseValue"></param>
        /// <returns></returns>
        private static object OnContentPropertyChangedCoerceValueCallback(DependencyObject dependencyObject, object baseValue)
        {
            if (baseValue == null || string.IsNullOrEmpty(baseValue.ToString()))
            {
                return baseValue;
            }

            if (baseValue is string)
            {
                var splashScreen = dependencyObject as SplashScreen;

                if (splashScreen != null)
                {
                    return CreateSplashScreenContent(baseValue);
                }
            }

            return baseValue;
        }

        private static TextBlock CreateSplashScreenContent(object baseValue)
        {
            return new TextBlock
            {
                FontSize = 44.0,
                TextTrimming = TextTrimming.None,
                TextWrapping = TextWrapping.NoWrap,
                Foreground = Brushes.White,
                FontFamily = (FontFamily)Application.Current.TryFindResource("GARVEREN_Font_IxteraRotisSans"),
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment = HorizontalAlignment.Center,
                Text = baseValue.ToString()
            };
        }
    }
}
