/*
 * Binds a WPF view to a serial scale: it lists the COM ports, opens the chosen one, tares, and
 * turns the live weight into a piece count. Port enumeration runs once on a short timer after
 * construction. Opening the port then enables the buttons, saves the port and starts a 200 ms
 * polling timer. The polling handler parses each reply into WeightSign, WeightText and WeightUnit.
 * Count reads that displayed weight and divides it by the reference count to get unitWeight, and
 * later weights are divided by unitWeight. Busy states go through setBusy, which switches the Tare
 * and Count buttons and the status message together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO.Ports;
using System.Management;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Timers;
using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Controls;
using Ixtera.GARVEREN.Effects;
using Ixtera.GARVEREN.Infrastructure;
using Ixtera.GARVEREN.Notification;
using Ixtera.GARVEREN.ServiceLocation;
using Ixtera.GARVEREN.Settings;
using MessageBoxImage = Ixtera.GARVEREN.Controls.MessageBoxImage;

namespace Counting
{
    [Export]
    public class CountingViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IServiceFactory serviceFactory;
        private readonly ISettingsManager settingsManager;
        private readonly IOverlayEffect overlayEffect;
        private readonly IMessageDialog messageDialog;
        /// <summary>
        /// timer polls the scale every 200 ms while weighing is on; timerComPort fires once so that
        /// port enumeration runs on a timer thread after the constructor returns.
        /// </summary>
        private Timer timer, timerComPort;
        /// <summary>
        /// Only countingUnitOn is initialised here. It decides whether the live display shows
        /// pieces or raw weight while counting is active.
        /// </summary>
        private Boolean countingActive, openReady, openEnable, countingUnitOn = true;
        private string openButtonContent;
        private Boolean openIcon, tareEnable, countEnable;
        private string countContent;
        private Boolean weightButtonEnable;
        private string weightButtonContent;
        private string activityColor;
        private string weightButtonStyle;
        private Boolean weightButtonIcon;
        private string weightSign;
        private bool isComOpen;
        /// <summary>
        /// Colours for the Open button: yellow while the port is closed, gray while it is open (see
        /// OpenButtonColor).
        /// </summary>
        private readonly SolidColorBrush sartoYellow = new SolidColorBrush(Color.FromRgb(0xF5, 0xA7, 0x00));
        private readonly SolidColorBrush toplineGray = new SolidColorBrush(Color.FromRgb(0xE5, 0xE5, 0xE5));
        /// <summary>
        /// While counting, ReferenceAmount shows the unit weight instead, and referenceAmountSaved
        /// keeps the operator's piece count so that stopping can restore it.
        /// </summary>
        protected double referenceAmountSaved, referenceAmount;
        /// <summary>
        /// Weight of one piece in the scale's unit. It is set when counting starts and zeroed when
        /// counting stops.
        /// </summary>
        private double unitWeight = 1;
        string referenceLabelText, referenceUnitLabelText;
        ObservableCollection<string> comPortList;
        string comPortText;
        bool comPortEnable;
        string messageContent;
        Visibility messageVisible;
        string weightText, weightUnit;
        Timer timerMessage;
        Scale scale = new Scale();
        /// <summary>
        /// The weight text is parsed with en-GB rules, so a '.' decimal separator is read the same
        /// way under any user locale.
        /// </summary>
        private CultureInfo culture = CultureInfo.CreateSpecificCulture("en-GB");
        
        public DelegateCommand OpenCommand
        {
            get;
            private set;
        }

        public DelegateCommand TareCommand
        {
            get;
            private set;
        }

        public DelegateCommand CountCommand
        {
            get;
            private set;
        }

        public DelegateCommand UnitSwitchCommand
        {
            get;
            private set;
        }

        public DelegateCommand WeightButtonCommand
        {
            get;
            private set;
        }

        public Boolean OpenEnable
        {
            get { return openEnable; }
            set
            {
                openEnable = value;
                RaisePropertyChanged("OpenEnable");
            }
        }

        public String OpenButtonContent
        {
            get { return openButtonContent; }
            set
            {
                openButtonContent = value;
                RaisePropertyChanged("OpenButtonContent");
            }
        }

        public Boolean OpenIcon
        {
            get { return openIcon; }
            set
            {
                openIcon = value;
                RaisePropertyChanged("OpenIcon");
            }
        }

        public Boolean TareEnable
        {
            get { return tareEnable; }
            set
            {
                tareEnable = value;
                RaisePropertyChanged("TareEnable");
            }
        }

        public Boolean CountEnable
        {
            get { return countEnable; }
            set
            {
                countEnable = value;
                RaisePropertyChanged("CountEnable");
            }
        }

        public String CountContent
        {
            get { return countContent; }
            set
            {
                countContent = value;
                RaisePropertyChanged("CountContent");
            }
        }

        public Boolean WeightButtonEnable
        {
            get { return weightButtonEnable; }
            set
            {
                weightButtonEnable = value;
                RaisePropertyChanged("WeightButtonEnable");
            }
        }

        public String WeightButtonContent
        {
            get { return weightButtonContent; }
            set
            {
                weightButtonContent = value;
                RaisePropertyChanged("WeightButtonContent");
            }
        }

        public string ActivityColor
        {
            get { return activityColor; }
            set
            {
                activityColor = value;
                RaisePropertyChanged("ActivityColor");
            }
        }

        public string WeightButtonStyle
        {
            get { return weightButtonStyle; }
            set
            {
                weightButtonStyle = value;
                RaisePropertyChanged("WeightButtonStyle");
            }
        }

        public Boolean WeightButtonIcon
        {
            get { return weightButtonIcon; }
            set
            {
                weightButtonIcon = value;
                RaisePropertyChanged("WeightButtonIcon");
            }
        }

        /// <summary>
        /// The setter also raises OpenButtonColor, because that computed property has no setter of
        /// its own that could notify the view.
        /// </summary>
        public bool IsCOMOpen
        {
            get { return isComOpen; }
            private set
            {
                isComOpen = value;
                RaisePropertyChanged("IsCOMOpen");
                RaisePropertyChanged("OpenButtonColor");
            }
        }

        public SolidColorBrush OpenButtonColor
        {
            get { return IsCOMOpen ? toplineGray : sartoYellow; }
        }

        /// <summary>
        /// Bound count of reference pieces. ExecuteCountCommand itself rejects values below 1
        /// before counting starts.
        /// </summary>
        [Range(1, 100000)]
        public double ReferenceAmount
        {
            get { return referenceAmount; }
            set
            {
                referenceAmount = value;
                RaisePropertyChanged("ReferenceAmount");
            }
        }

        public String ReferenceLabelText
        {
            get { return referenceLabelText; }
            set
            {
                referenceLabelText = value;
                RaisePropertyChanged("ReferenceLabelText");
            }
        }

        public String ReferenceUnitLabelText
        {
            get { return referenceUnitLabelText; }
            set
            {
                referenceUnitLabelText = value;
                RaisePropertyChanged("ReferenceUnitLabelText");
            }
        }

        public ObservableCollection<String> ComPortList
        {
            get { return comPortList; }
            set
            {
                comPortList = value;
                RaisePropertyChanged("ComPortList");
            }
        }

        public String ComPortText
        {
            get { return comPortText; }
            set
            {
                comPortText = value;
                RaisePropertyChanged("ComPortText");
            }
        }

        public Boolean ComPortEnable
        {
            get { return comPortEnable; }
            set
            {
                comPortEnable = value;
                RaisePropertyChanged("ComPortEnable");
            }
        }

        public String MessageContent
        {
            get { return messageContent; }
            set
            {
                messageContent = value;
                RaisePropertyChanged("MessageContent");
            }
        }

        public Visibility MessageVisible
        {
            get { return messageVisible; }
            set
            {
                messageVisible = value;
                RaisePropertyChanged("MessageVisible");
            }
        }
        public String WeightText
        {
            get { return weightText; }
            set
            {
                weightText = value;
                RaisePropertyChanged("WeightText");
            }
        }

        public String WeightUnit
        {
            get { return weightUnit; }
            set
            {
                weightUnit = value;
                RaisePropertyChanged("WeightUnit");
            }
        }

        public String WeightSign
        {
            get { return weightSign; }
            set
            {
                weightSign = value;
                RaisePropertyChanged("WeightSign");
            }
        }

        [ImportingConstructor]
        public CountingViewModel(IServiceFactory serviceFactory, ISettingsManager settingsManager, IMessageDialog messageDialog, IOverlayEffect overlayEffect)
        {
            this.serviceFactory = serviceFactory;
            this.settingsManager = settingsManager;
            this.messageDialog = messageDialog;
            this.overlayEffect = overlayEffect;

            OpenCommand = new DelegateCommand(ExecuteOpenCommand);
            TareCommand = new DelegateCommand(ExecuteTareCommand);
            CountCommand = new DelegateCommand(ExecuteCountCommand);
            UnitSwitchCommand = new DelegateCommand(ExecuteUnitSwitchCommand);
            WeightButtonCommand = new DelegateCommand(ExecuteWeightButtonCommand);

            WeightText = Resources.TextWeightOff;
            WeightButtonContent = Resources.ButtonWeightOn;
            WeightButtonEnable = false;
            OpenButtonContent = Resources.ButtonOpen;
            OpenIcon = true;
            WeightButtonIcon = true;
            CountContent = Resources.ButtonCountStart;
            ReferenceLabelText = Resources.LabelReferenceText;
            ReferenceUnitLabelText = Resources.UnitCount;
            MessageVisible = Visibility.Visible;

            setupComPorts();

            try { ReferenceAmount = Convert.ToDouble(this.settingsManager.ReadUserSetting<string>("PMT_CountingReferenceNumber")); }
            catch (Exception ex) { Console.WriteLine("Reading the last used counting reference number failed: {0}", ex.ToString()); }
            if (ReferenceAmount < 0.999) { ReferenceAmount = 10; }
        }

        /// <summary>
        /// Creates the one-shot port timer on first use and starts it. The 2 ms delay lets the
        /// constructor return before the WMI query runs.
        /// </summary>
        private void setupComPorts()
        {
            if (timerComPort == null)
            {
                timerComPort = new Timer(2);
                timerComPort.Elapsed += new ElapsedEventHandler(OnSetupComPorts);
            }
            timerComPort.Enabled = true;
        }

        /// <summary>
        /// The timer is disabled first so this handler runs once per setupComPorts call. It then
        /// builds the port list and preselects the saved port, or else the lowest-numbered one.
        /// </summary>
        private void OnSetupComPorts(object source, ElapsedEventArgs e)
        {
            timerComPort.Enabled = false;
            setMessage(Resources.MessageComPortInit);
            Logging.LogFile.Init("Counting");

            string _comport = "";
            try { _comport = settingsManager.ReadUserSetting<string>("PMT_ComPort"); }
            catch (Exception ex) { Console.WriteLine("Reading the last used COM port failed: {0}", ex.ToString()); }
            Logging.LogFile.WriteLine("Previous port read: " + _comport);

            // Entries look like "COM3 - USB Serial Port"; sortStrings reads the port number from
            // character 3 onward.
            string[] portNames = getExtendedPortNames().ToArray();
            string[] portNamesSorted = sortStrings(3, portNames);
            Logging.LogFile.WriteLine("Portnames sorted:");
            Logging.LogFile.WriteArray(portNamesSorted, " - ");

            string _newPort = "";
            // The backing fields are replaced directly, and ComPortList is announced once after
            // the list is filled.
            comPortList = new ObservableCollection<string>();
            comPortText = "";
            if (portNamesSorted.Length >= 1) { _newPort = portNamesSorted[0]; }
            foreach (string portName in portNamesSorted)
            {
                comPortList.Add(portName);
                // The saved value is a full list entry, so StartsWith matches the same port; for
                // example, a saved "COM3 - USB Serial Port" selects that entry. Saved values of
                // three characters or fewer are ignored, and an empty port list leaves the
                // selection empty.
                if (_comport != null && _comport.Length > 3 && (portName == _comport || portName.StartsWith(_comport + " "))) _newPort = portName;
            }
            Logging.LogFile.WriteLine("_newPort: " + _newPort);

            RaisePropertyChanged("ComPortList");
            setMessage("");
            // Open and the port selector stay disabled until this point, so the user cannot open a
            // port before the list exists.
            ComPortText = _newPort;
            OpenEnable = true;
            ComPortEnable = true;
            Logging.LogFile.WriteLine("End of setupComPorts");
        }


        /// <summary>
        /// Stops weighing if the poll timer is running and awaits one more scale request. It then
        /// cancels a pending port scan, closes the port and resets the buttons to the closed state.
        /// </summary>
        public override async void OnClosing()
        {
            if (timer != null && timer.Enabled)
            {
                ExecuteWeightButtonCommand();
                await scale.getFirmwareVersion();
            }
            if (timerComPort != null && timerComPort.Enabled)
            {
                timerComPort.Enabled = false;
            }
            scale.close();
            enableButtons(false);
            OpenEnable = true;
            ComPortEnable = true;
            base.OnClosing();
        }

        //============
        // Commands
        //============

        private async void ExecuteOpenCommand()
        {
            // Toggles the connection. Open and the port selector are locked for the whole call,
            // and Open is re-enabled at the end. The port selector is re-enabled only when the
            // port ends up closed.
            OpenEnable = false;
            ComPortEnable = false;
            if (!scale.isOpen())
            {
                // ret is declared outside the busy block so that the error dialog appears after
                // the busy indicator is disposed. A negative value from scale.open is treated as a
                // failure.
                int ret = 0;
                using (new BusyIndicator())
                {
                    setBusy(true, Resources.messageWaitOpen);
                    ret = await scale.open(ComPortText);
                    setBusy(false, null);
                    enableButtons(ret >= 0);
                    if (ret >= 0)
                    {
                        Logging.LogFile.WriteLine("Open \"" + ComPortText + "\": OK");
                        enableButtons(true);
                        openReady = true;
                        settingsManager.SaveUserSetting("PMT_ComPort", comPortText);
                        // WeightButtonContent reads ButtonWeightOn at this point, both initially
                        // and after a close, so this call starts polling rather than stopping it.
                        ExecuteWeightButtonCommand();
                        IsCOMOpen = true;
                    }
                }
                if (ret < 0)
                {
                    Logging.LogFile.WriteLine("Open \"" + ComPortText + "\" Error: " + ret);
                    showMessage("Open \"" + ComPortText + "\"", "Scale error no: " + ret, MessageBoxButton.OK, MessageBoxImage.Error);
                    ComPortEnable = true;
                }
            }
            else
            {
                // Polling is stopped before the port is closed.
                enableButtons(false);
                if (timer != null && timer.Enabled)
                {
                    ExecuteWeightButtonCommand();
                }
                scale.close();
                IsCOMOpen = false;
                Logging.LogFile.WriteLine("Close \"" + ComPortText + "\"");
                ComPortEnable = true;
            }
            OpenEnable = true;
            // The button text and icon follow the real port state, so a failed open still shows
            // Open.
            OpenButtonContent = scale.isOpen() ? Resources.ButtonClose : Resources.ButtonOpen;
            OpenIcon = !scale.isOpen();
        }

        /// <summary>
        /// Tares the scale while Tare and Count are disabled and the taring message is shown.
        /// setBusy(false) re-enables both buttons afterwards.
        /// </summary>
        private async void ExecuteTareCommand()
        {

            using (new BusyIndicator())
            {
                setBusy(true, Resources.MessageTaring);
                await scale.doTare();
                setBusy(false, null);
                Logging.LogFile.WriteLine("Tare");
            }
        }

        /// <summary>
        /// Starts or stops counting. Starting uses the weight currently displayed, so weighing must
        /// be running. For example, 12.5 shown with ReferenceAmount 10 gives unitWeight 1.25;
        /// ReferenceAmount then displays 1.25 while 10 is saved and persisted. Stopping skips all
        /// checks and restores the saved count.
        /// </summary>
        private void ExecuteCountCommand()
        {
            double wert = 0;
            // WeightText holds only the magnitude; the sign is kept in WeightSign and applied on
            // the next line.
            bool ok = Double.TryParse(this.WeightText, NumberStyles.Float, culture, out wert);
            if (WeightSign.Contains("-")) wert = -wert;
            if (!countingActive)
            {
                if ((ReferenceAmount < 1))
                {
                    Logging.LogFile.WriteLine("ERROR: Illegal Reference Amount \"" + ReferenceAmount.ToString() + "\"");
                    showMessage(Resources.HeaderIllegalRef, Resources.MessageIllegalRef + ReferenceAmount.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if (!ok)
                {
                    Logging.LogFile.WriteLine("ERROR: Illegal Weight \"" + WeightText + "\"");
                    showMessage(Resources.HeaderIllegalWeight, Resources.MessageIllegalWeight + WeightText, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // Rejects loads under 0.045 in the displayed unit, including any reading that is
                // negative once the sign is applied.
                if (wert < 0.045)
                {
                    Logging.LogFile.WriteLine("ERROR: Weight too small or negative \"" + this.WeightSign + this.WeightText + "\"");
                    showMessage(Resources.HeaderIllegalWeight, Resources.MessageTooSmallWeight + this.WeightSign + this.WeightText, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            using (new BusyIndicator())
            {
                setBusy(true, Resources.MessageWorking);
                // The flag flips only after all checks have passed, and a start sets the unit weight
                // before it, so a poll never divides by the stopped value 0.
                if (!countingActive) unitWeight = wert / ReferenceAmount;
                countingActive = !countingActive;
                if (countingActive)
                {
                    // Each start returns the display to pieces, even if the unit switch was
                    // toggled earlier.
                    countingUnitOn = true;
                    CountContent = Resources.ButtonCountStop;
                    referenceAmountSaved = ReferenceAmount;
                    // Rounded to three decimals for display only; unitWeight keeps the full
                    // quotient used by the counting division.
                    ReferenceAmount = Math.Round(unitWeight, 3);
                    ReferenceLabelText = Resources.LabelUnitWeightText;
                    ReferenceUnitLabelText = weightUnit;
                    Logging.LogFile.WriteLine("Counting on, Unit weight:" + unitWeight.ToString());
                    // Only the operator's piece count is persisted, never the derived unit weight.
                    settingsManager.SaveUserSetting("PMT_CountingReferenceNumber", referenceAmountSaved.ToString());
                }
                else
                {
                    CountContent = Resources.ButtonCountStart;
                    unitWeight = 0;
                    ReferenceAmount = referenceAmountSaved;
                    ReferenceLabelText = Resources.LabelReferenceText;
                    ReferenceUnitLabelText = Resources.UnitCount;
                    Logging.LogFile.WriteLine("Counting off");
                }
                setBusy(false, null);
            }
        }

        /// <summary>
        /// While counting is active, flips the live display between piece count and raw weight; the
        /// next poll shows the change.
        /// </summary>
        private void ExecuteUnitSwitchCommand()
        {
            countingUnitOn = !countingUnitOn;
        }

        /// <summary>
        /// Toggles weight polling. The current state is read from the button text itself, so
        /// WeightButtonContent must always hold one of the two resource strings. The 200 ms timer
        /// is created once and afterwards only enabled or disabled.
        /// </summary>
        private void ExecuteWeightButtonCommand()
        {
            if (WeightButtonContent.Equals(Resources.ButtonWeightOn))
            {
                // Start value for the activity blink that OnWeightTimer alternates.
                ActivityColor = "#AAAAAA";
                WeightButtonContent = Resources.ButtonWeightOff;
                if (timer == null)
                {
                    timer = new Timer(200);
                    timer.Elapsed += new ElapsedEventHandler(OnWeightTimer);
                    timer.AutoReset = true;
                }
                timer.Enabled = true;
                WeightButtonIcon = false;
                Logging.LogFile.WriteLine("Weighing start");
            }
            else
            {
                if (timer != null)
                {
                    timer.Enabled = false;
                }
                WeightButtonContent = Resources.ButtonWeightOn;
                weightDisplayOff();
                WeightButtonIcon = true;
                Logging.LogFile.WriteLine("Weighing stop");
            }
        }

        /// <summary>
        /// Returns the weight display to its idle texts and makes the activity colour transparent.
        /// </summary>
        private void weightDisplayOff()
        {
            ActivityColor = "Transparent";
            WeightText = Resources.TextWeightOff;
            WeightSign = "";
            WeightUnit = "";
        }

        /// <summary>
        /// Runs on a timer thread every 200 ms. A reply with four ';'-separated fields is read as a
        /// weight: field 2 holds a sign character followed by the number, and field 3 holds the
        /// unit, which is kept only when field 1 is "S". Replies with two or three fields carry a
        /// code in field 0. All fields are cleared first, so a failed request leaves no stale
        /// values.
        /// </summary>
        private async void OnWeightTimer(object source, ElapsedEventArgs e)
        {
            scaleValue r = await scale.getWeight();
            WeightSign = "";
            WeightUnit = "";
            WeightText = "";
            if (r.result != scaleError.SUCCESS)
            {
                WeightText = Resources.ErrorMessageWeight;
            }
            else
            {
                string[] lines = r.s.Split(';');
                if (lines.Length == 4)
                {
                    // Example: field 2 "- 1.234", field 1 "S" and field 3 "g\r" give sign "-",
                    // text " 1.234" and unit "g". Without '+' or '-', the sign shows as a blank.
                    WeightSign = (lines[2].Contains("-")) ? "-" : lines[2].Contains("+") ? "+" : " ";
                    WeightUnit = (lines[1].Equals("S")) ? lines[3].Replace("\r", "") : "";
                    WeightText = lines[2].Substring(1);
                    // Counting display: with unitWeight 1.25, a reading of 12.5 shows as 10
                    // pieces, and the sign stays in WeightSign. If the text does not parse, the
                    // raw weight stays on screen.
                    if (countingActive && countingUnitOn)
                    {
                        double wert = 0;
                        if (Double.TryParse(this.WeightText, NumberStyles.Float, culture, out wert))
                        {
                            WeightUnit = Resources.UnitCount;
                            WeightText = Math.Round((wert / unitWeight), 0).ToString();
                        }
                    }
                    Logging.LogFile.WriteLine("   " + WeightSign + WeightText + WeightUnit);
                }
                else if (lines.Length >= 2)
                {
                    if (String.Compare(lines[0], "W") == 0)
                    {
                        WeightText = lines[1].Replace("\r", "");
                    }
                    else if (String.Compare(lines[0], "EF") == 0 || String.Compare(lines[0], "ED") == 0)
                    {
                        WeightText = "Error";
                    }
                    else
                    {
                        WeightText = "Unknown";
                    }
                    Logging.LogFile.WriteLine("   " + WeightText);
                }
                // Alternates the activity colour on every successful reply so the view shows that
                // readings are arriving.
                ActivityColor = activityColor.Contains("CC") ? "#AAAAAA" : "#CCCCCC";
            }
            // If weighing was switched off while this request was pending, the late reply must not
            // leave values on screen, so the idle display is restored.
            if (!timer.Enabled) { weightDisplayOff(); }
        }

        private void enableButtons(Boolean enable)
        {
            TareEnable = enable;
            CountEnable = enable;
        }

        /// <summary>
        /// Builds one entry for each COM port that also appears in a WMI Win32_PnPEntity caption.
        /// For example, caption "USB Serial Port (COM3)" and port COM3 give "COM3 - USB Serial
        /// Port". The description is cut to 23 characters and trimmed. Matching on "(COM3)",
        /// brackets included, keeps COM3 from matching COM31. Ports without such a caption are left
        /// out, and an exception returns whatever was collected so far.
        /// </summary>
        private List<String> getExtendedPortNames()
        {
            List<string> portInfos = new List<string>();
            string[] portNames = SerialPort.GetPortNames();
            try
            {
                using (var searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT Caption FROM Win32_PnPEntity WHERE Caption LIKE '%(COM%'"))
                using (ManagementObjectCollection results = searcher.Get())
                foreach (ManagementObject item in results)
                {
                    var captionObj = item["Caption"];
                    var caption = captionObj.ToString();
                    if (caption.Contains("(COM"))
                    {
                        foreach (string portName in portNames)
                        {
                            if (caption.Contains("(" + portName + ")"))
                            {
                                portInfos.Add(portName + " - " + caption.Replace("(" + portName + ")", "").PadRight(24).Remove(23).TrimEnd());
                            }
                        }
                    }
                }
            }
            catch (ManagementException ex) { Console.WriteLine(ex.Message); Logging.LogFile.WriteLine("Management Exception in getExtendedPortNames: " + ex.Message); }
            catch (Exception ex) { Logging.LogFile.WriteLine("Exception in getExtendedPortNames: " + ex.Message); }
            return portInfos;
        }

        /// <summary>
        /// Hides the status message after the 4 s auto-off delay and switches the timer off, so it
        /// acts once per setMessage call.
        /// </summary>
        private void OnTimerMessage(object sender, ElapsedEventArgs e)
        {
            timerMessage.Enabled = false;
            MessageVisible = Visibility.Hidden;
        }
        //======================
        // Helper Methods
        //======================

        private void setBusy(Boolean on, String message, Boolean autoOff = false)
        {
            // Busy on disables Tare and Count and shows the message. Busy off re-enables them and,
            // given a null message, hides the message area.
            enableButtons(!on);
            setMessage(message, autoOff);
        }

        /// <summary>
        /// A null or empty message hides the message area and clears its text. With autoOff, a 4 s
        /// timer is created on first use and enabled, and OnTimerMessage then hides the message.
        /// </summary>
        private void setMessage(String message, Boolean autoOff = false)
        {
            if (!String.IsNullOrEmpty(message))
            {
                MessageVisible = Visibility.Visible;
                MessageContent = message;
            }
            else
            {
                MessageVisible = Visibility.Hidden;
                MessageContent = "";
            }
            if (autoOff)
            {
                if (timerMessage == null)
                {
                    timerMessage = new Timer(4000);
                    timerMessage.Elapsed += new ElapsedEventHandler(OnTimerMessage);
                }
                timerMessage.Enabled = true;
            }
        }

        /// <summary>
        /// Shows a modal dialog with the overlay effect applied; the overlay is removed once the
        /// dialog returns.
        /// </summary>
        private MessageBoxResult showMessage(String caption, String text, MessageBoxButton btn, MessageBoxImage image)
        {
            var messageDialogArgs = new MessageDialogArgs(caption, text, btn, image);
            using (overlayEffect.Apply())
            {
                return messageDialog.ShowDialog(messageDialogArgs);
            }
        }

        /// <summary>
        /// Selection sort on the two characters at start, which hold the port number. Each pass
        /// picks the lowest remaining value below 0xFF and nulls it in the input, so the caller's
        /// array is consumed. Example: "COM12 - A" reads "12" and "COM3 - B" reads "3 ", which
        /// parses as 3, so COM3 comes first.
        /// </summary>
        private string[] sortStrings(short start, string[] portNames)
        {
            string[] portNamesSorted = new string[portNames.Length];
            short arr = 0;
            for (short i = 0; i < portNames.Length; i++)
            {
                short lowest = 0xFF;
                short actualIndex = 0;
                short foundIndex = 0;
                foreach (string zeile in portNames)
                {
                    if (zeile != null)
                    {
                        short val = Convert.ToInt16(zeile.Substring(start, 2));
                        if (val < lowest)
                        {
                            lowest = val;
                            foundIndex = actualIndex;
                        }
                    }
                    actualIndex++;
                }
                portNamesSorted[arr++] = portNames[foundIndex];
                portNames[foundIndex] = null;
            }
            return portNamesSorted;
        }
    }
}
