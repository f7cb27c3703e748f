/*
 * Runs a settings screen for a scale on a serial port. The user opens the chosen port, the view
 * model reads which values each scale menu item allows and which value is set, and later combo box
 * changes are written back to the scale. Opening reads the option masks first (readMenuOptions
 * rebuilds and filters the lists) and then the current settings (readMenuSettings picks each
 * text). During that read the shared openReady flag stays false, so these programmatic selections
 * are not sent back as writes. While the port is open, a 200 ms timer polls the weight and splits
 * each reply into sign, value and unit, and a second timer hides status messages after four
 * seconds. Each command wraps one or a few awaited scale calls between setBusy(true) and
 * setBusy(false), which disable and then re-enable the action buttons.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Media;
using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Effects;
using Ixtera.GARVEREN.Infrastructure;
using Ixtera.GARVEREN.Regions;
using Ixtera.GARVEREN.Settings;
using Ixtera.GARVEREN.Controls;
using System.Timers;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace LibScaleSetup
{
  /// <summary>
  /// Exported through MEF, so the container creates it with the importing constructor and supplies
  /// the three services.
  /// </summary>
  [Export]
  public class ScaleSetupViewModel : ViewModelBase, INavigationAware
  {
    /// <summary>
    /// Persists user settings: the last port opened, the port in use and whether the port was
    /// closed.
    /// </summary>
    private readonly ISettingsManager settingsManager;

    private readonly IOverlayEffect overlayEffect;
    private readonly IMessageDialog messageDialog;

    /// <summary>
    /// Weight polling timer. It is null until weighing is first started, then only enabled or
    /// disabled, so the close paths check both null and Enabled.
    /// </summary>
    private Timer? timerWeight;
    /// <summary>
    /// Gates the *Text setters: while false, a selection change only updates the view; while true,
    /// it is also written to the scale. It is set false around every bulk read of menu settings and
    /// set true again after that read.
    /// </summary>
    private bool openReady = false;

    /// <summary>
    /// The single scale connection used by every command, by the weight timer and by the closing
    /// code.
    /// </summary>
    private readonly MyScale.Scale scale = new();

    /// <summary>
    /// Receives initOpenButton and updatePortList as callbacks. OnClosing waits on its isInAction
    /// flag before touching the port.
    /// </summary>
    private readonly MyComportTimer.ComportTimer comportTimer;

    enum cbType
    {
      CBAMBIENT,
      CBBARGRAPH,
      CBREADOUT,
      CBSTABRANGE,
      CBAUTOZERO,
      CBCALIBRATE,
      CBTOGGLE,
      CBUNIT1,
      CBUNIT2,
      CBRESO1,
      CBRESO2
    };

    public DelegateCommand OpenCommand { get; }
    public DelegateCommand TareCommand { get; }
    public DelegateCommand CalCommand { get; }
    public DelegateCommand UnitSwitchCommand { get; }
    public DelegateCommand InfoCommand { get; }
    public DelegateCommand SaveCommand { get; }
    public DelegateCommand RestoreCommand { get; }
    public DelegateCommand WriteIntroCommand { get; }
    public DelegateCommand ReadIntroCommand { get; }
    public DelegateCommand MenuLockCommand { get; }
    public DelegateCommand WeightButtonCommand { get; }
    public DelegateCommand ActivatedCommand { get; }

    private bool openEnable;
    public bool OpenEnable
    {
      get { return openEnable; }
      set { openEnable = value; RaisePropertyChanged(nameof(OpenEnable)); }
    }

    private String openButtonContent;
    public String OpenButtonContent
    {
      get { return openButtonContent; }
      set { openButtonContent = value; RaisePropertyChanged(nameof(OpenButtonContent)); }
    }

    private bool openIcon;
    public bool OpenIcon
    {
      get { return openIcon; }
      set { openIcon = value; RaisePropertyChanged(nameof(OpenIcon)); }
    }

    /// <summary>
    /// Yellow while the port is closed and the button can be pressed; gray while an open or close
    /// is in progress and while the port is open (see handleOpenIcon).
    /// </summary>
    private Brush? openButtonColor;
    public Brush? OpenButtonColor
    {
      get { return openButtonColor; }
      set { openButtonColor = value; RaisePropertyChanged(nameof(OpenButtonColor)); }
    }

    private bool saveIntroEnable;
    public bool SaveIntroEnable
    {
      get { return saveIntroEnable; }
      set { saveIntroEnable = value; RaisePropertyChanged(nameof(SaveIntroEnable)); }
    }

    private bool readIntroEnable;
    public bool ReadIntroEnable
    {
      get { return readIntroEnable; }
      set { readIntroEnable = value; RaisePropertyChanged(nameof(ReadIntroEnable)); }
    }

    private bool tareButtonEnable;
    public bool TareButtonEnable
    {
      get { return tareButtonEnable; }
      set { tareButtonEnable = value; RaisePropertyChanged(nameof(TareButtonEnable)); }
    }

    private bool calButtonEnable;
    public bool CalButtonEnable
    {
      get { return calButtonEnable; }
      set { calButtonEnable = value; RaisePropertyChanged(nameof(CalButtonEnable)); }
    }

    /// <summary>
    /// Shows ButtonCal while no calibration runs and ButtonCalOff while one does. OnWeightTimer
    /// compares this text to decide whether to poll the calibration status.
    /// </summary>
    private String calContent;
    public String CalContent
    {
      get { return calContent; }
      set { calContent = value; RaisePropertyChanged(nameof(CalContent)); }
    }

    private bool unitSwitchButtonEnable;
    public bool UnitSwitchButtonEnable
    {
      get { return unitSwitchButtonEnable; }
      set { unitSwitchButtonEnable = value; RaisePropertyChanged(nameof(UnitSwitchButtonEnable)); }
    }

    private bool infoButtonEnable;
    public bool InfoButtonEnable
    {
      get { return infoButtonEnable; }
      set { infoButtonEnable = value; RaisePropertyChanged(nameof(InfoButtonEnable)); }
    }

    private bool saveEnable;
    public bool SaveEnable
    {
      get { return saveEnable; }
      set { saveEnable = value; RaisePropertyChanged(nameof(SaveEnable)); }
    }

    private bool restoreEnable;
    public bool RestoreEnable
    {
      get { return restoreEnable; }
      set { restoreEnable = value; RaisePropertyChanged(nameof(RestoreEnable)); }
    }

    private bool weightButtonEnable;
    public bool WeightButtonEnable
    {
      get { return weightButtonEnable; }
      set { weightButtonEnable = value; RaisePropertyChanged(nameof(WeightButtonEnable)); }
    }

    /// <summary>
    /// This text is the weighing state: ExecuteWeightButtonCommand starts weighing when it equals
    /// ButtonWeightOn and stops it otherwise.
    /// </summary>
    private String weightButtonContent;
    public String WeightButtonContent
    {
      get { return weightButtonContent; }
      set { weightButtonContent = value; RaisePropertyChanged(nameof(WeightButtonContent)); }
    }

    /// <summary>
    /// Color string for the activity indicator. It switches between two grays on each good weight
    /// reply and is set to Transparent when weighing stops.
    /// </summary>
    private String activityColor;
    public String ActivityColor
    {
      get { return activityColor; }
      set { activityColor = value; RaisePropertyChanged(nameof(ActivityColor)); }
    }

    private String weightButtonStyle;
    public String WeightButtonStyle
    {
      get { return weightButtonStyle; }
      set { weightButtonStyle = value; RaisePropertyChanged(nameof(WeightButtonStyle)); }
    }


    private bool weightButtonIcon;
    public bool WeightButtonIcon
    {
      get { return weightButtonIcon; }
      set { weightButtonIcon = value; RaisePropertyChanged(nameof(WeightButtonIcon)); }
    }

    private bool menuLockEnable;
    public bool MenuLockEnable
    {
      get { return menuLockEnable; }
      set { menuLockEnable = value; RaisePropertyChanged(nameof(MenuLockEnable)); }
    }

    /// <summary>
    /// Bound to the menu lock check box. It is read from setting X, where 2 means checked, and
    /// written by ExecuteMenuLockCommand.
    /// </summary>
    private bool menuLockChecked;
    public bool MenuLockChecked
    {
      get { return menuLockChecked; }
      set { menuLockChecked = value; RaisePropertyChanged(nameof(MenuLockChecked)); }
    }

    /// <summary>
    /// A single '-' stands for an empty intro text on the scale, both when reading (setIntroText)
    /// and when writing (ExecuteWriteIntroCommand).
    /// </summary>
    private String introStringText;
    public String IntroStringText
    {
      get { return introStringText; }
      set { introStringText = value; RaisePropertyChanged(nameof(IntroStringText)); }
    }

    /// <summary>
    /// The yellow brush marks an open button ready to open a port; the gray brush marks it busy or
    /// showing Close.
    /// </summary>
    readonly SolidColorBrush sartoYellow = new(Color.FromRgb(245, 167, 0));
    readonly SolidColorBrush toplineGray = new(Color.FromRgb(229, 229, 229));

    /// <summary>
    /// Rebuilt from listAmbientOri by InitComboboxLists and then filtered by the option mask; the
    /// other *List properties follow the same pattern.
    /// </summary>
    private ObservableCollection<string> ambientList;
    public ObservableCollection<string> AmbientList
    {
      get { return ambientList; }
      set { ambientList = value; RaisePropertyChanged(nameof(AmbientList)); }
    }


    private string ambientText;
    public string AmbientText
    {
      get { return ambientText; }
      set
      {
        // Only a real change runs the handler, so setting the same text again after a re-read
        // writes nothing. The handler runs before the change notification, and it writes option M
        // only when openReady is true.
        if (ambientText != value)
        {
          ambientText = value;
          ExecuteAmbientSelectionChanged();
          RaisePropertyChanged(nameof(AmbientText));
        }
      }
    }

    private bool ambientEnable;
    public bool AmbientEnable
    {
      get { return ambientEnable; }
      set { ambientEnable = value; RaisePropertyChanged(nameof(AmbientEnable)); }
    }


    private ObservableCollection<string> stabRangeList;
    public ObservableCollection<string> StabRangeList
    {
      get { return stabRangeList; }
      set { stabRangeList = value; RaisePropertyChanged(nameof(StabRangeList)); }
    }

    private string stabRangeText;
    public string StabRangeText
    {
      get { return stabRangeText; }
      set
      {
        // Same pattern as AmbientText; the handler writes option W when openReady is true.
        if (stabRangeText != value)
        {
          stabRangeText = value;
          ExecuteStabRangeSelectionChanged();
          RaisePropertyChanged(nameof(StabRangeText));
        }
      }
    }

    private bool stabRangeEnable;
    public bool StabRangeEnable
    {
      get { return stabRangeEnable; }
      set { stabRangeEnable = value; RaisePropertyChanged(nameof(StabRangeEnable)); }
    }


    private ObservableCollection<string> bargraphList;
    public ObservableCollection<string> BargraphList
    {
      get { return bargraphList; }
      set { bargraphList = value; RaisePropertyChanged(nameof(BargraphList)); }
    }

    private string bargraphText;
    public string BargraphText
    {
      get { return bargraphText; }
      set
      {
        // Same pattern; the handler writes options B and Z together, because the three entries are
        // spread over those two options.
        if (bargraphText != value)
        {
          bargraphText = value;
          ExecuteBargraphSelectionChanged();
          RaisePropertyChanged(nameof(BargraphText));
        }
      }
    }

    private bool bargraphEnable;
    public bool BargraphEnable
    {
      get { return bargraphEnable; }
      set { bargraphEnable = value; RaisePropertyChanged(nameof(BargraphEnable)); }
    }


    private ObservableCollection<string> autoZeroList;
    public ObservableCollection<string> AutoZeroList
    {
      get { return autoZeroList; }
      set { autoZeroList = value; RaisePropertyChanged(nameof(AutoZeroList)); }
    }

    private string autoZeroText;
    public string AutoZeroText
    {
      get { return autoZeroText; }
      set
      {
        // Same pattern; the handler writes option A.
        if (autoZeroText != value)
        {
          autoZeroText = value;
          ExecuteAutoZeroSelectionChanged();
          RaisePropertyChanged(nameof(AutoZeroText));
        }
      }
    }

    private bool autoZeroEnable;
    public bool AutoZeroEnable
    {
      get { return autoZeroEnable; }
      set { autoZeroEnable = value; RaisePropertyChanged(nameof(AutoZeroEnable)); }
    }


    private ObservableCollection<string> calibrateList;
    public ObservableCollection<string> CalibrateList
    {
      get { return calibrateList; }
      set { calibrateList = value; RaisePropertyChanged(nameof(CalibrateList)); }
    }

    private string calibrateText;
    public string CalibrateText
    {
      get { return calibrateText; }
      set
      {
        // Same pattern; the handler writes option C.
        if (calibrateText != value)
        {
          calibrateText = value;
          ExecuteCalibrateSelectionChanged();
          RaisePropertyChanged(nameof(CalibrateText));
        }
      }
    }

    private bool calibrateEnable;
    public bool CalibrateEnable
    {
      get { return calibrateEnable; }
      set { calibrateEnable = value; RaisePropertyChanged(nameof(CalibrateEnable)); }
    }


    private ObservableCollection<string> readoutList;
    public ObservableCollection<string> ReadoutList
    {
      get { return readoutList; }
      set { readoutList = value; RaisePropertyChanged(nameof(ReadoutList)); }
    }

    private string readoutText;
    public string ReadoutText
    {
      get { return readoutText; }
      set
      {
        // Same pattern; the handler writes option F.
        if (readoutText != value)
        {
          readoutText = value;
          ExecuteReadoutSelectionChanged();
          RaisePropertyChanged(nameof(ReadoutText));
        }
      }
    }

    private bool readoutEnable;
    public bool ReadoutEnable
    {
      get { return readoutEnable; }
      set { readoutEnable = value; RaisePropertyChanged(nameof(ReadoutEnable)); }
    }


    private ObservableCollection<string> toggleList;
    public ObservableCollection<string> ToggleList
    {
      get { return toggleList; }
      set { toggleList = value; RaisePropertyChanged(nameof(ToggleList)); }
    }

    private string toggleText;
    public string ToggleText
    {
      get { return toggleText; }
      set
      {
        // Same pattern; the handler writes option P.
        if (toggleText != value)
        {
          toggleText = value;
          ExecuteToggleSelectionChanged();
          RaisePropertyChanged(nameof(ToggleText));
        }
      }
    }

    private bool toggleEnable;
    public bool ToggleEnable
    {
      get { return toggleEnable; }
      set { toggleEnable = value; RaisePropertyChanged(nameof(ToggleEnable)); }
    }


    private ObservableCollection<string> unit1List;
    public ObservableCollection<string> Unit1List
    {
      get { return unit1List; }
      set { unit1List = value; RaisePropertyChanged(nameof(Unit1List)); }
    }

    private string unit1Text;
    public string Unit1Text
    {
      get { return unit1Text; }
      set
      {
        // Same pattern; the handler writes option U1, using the unit list shared with Unit2.
        if (unit1Text != value)
        {
          unit1Text = value;
          ExecuteUnit1SelectionChanged();
          RaisePropertyChanged(nameof(Unit1Text));
        }
      }
    }

    private bool unit1Enable;
    public bool Unit1Enable
    {
      get { return unit1Enable; }
      set { unit1Enable = value; RaisePropertyChanged(nameof(Unit1Enable)); }
    }


    private ObservableCollection<string> reso1List;
    public ObservableCollection<string> Reso1List
    {
      get { return reso1List; }
      set { reso1List = value; RaisePropertyChanged(nameof(Reso1List)); }
    }

    private string reso1Text;
    public string Reso1Text
    {
      get { return reso1Text; }
      set
      {
        // Same pattern; the handler writes option N1, using the resolution list shared with Reso2.
        if (reso1Text != value)
        {
          reso1Text = value;
          ExecuteReso1SelectionChanged();
          RaisePropertyChanged(nameof(Reso1Text));
        }
      }
    }

    private bool reso1Enable;
    public bool Reso1Enable
    {
      get { return reso1Enable; }
      set { reso1Enable = value; RaisePropertyChanged(nameof(Reso1Enable)); }
    }


    private ObservableCollection<string> unit2List;
    public ObservableCollection<string> Unit2List
    {
      get { return unit2List; }
      set { unit2List = value; RaisePropertyChanged(nameof(Unit2List)); }
    }

    private string unit2Text;
    public string Unit2Text
    {
      get { return unit2Text; }
      set
      {
        // Same pattern; the handler writes option U2.
        if (unit2Text != value)
        {
          unit2Text = value;
          ExecuteUnit2SelectionChanged();
          RaisePropertyChanged(nameof(Unit2Text));
        }
      }
    }

    private bool unit2Enable;
    public bool Unit2Enable
    {
      get { return unit2Enable; }
      set { unit2Enable = value; RaisePropertyChanged(nameof(Unit2Enable)); }
    }


    private ObservableCollection<string> reso2List;
    public ObservableCollection<string> Reso2List
    {
      get { return reso2List; }
      set { reso2List = value; RaisePropertyChanged(nameof(Reso2List)); }
    }

    private string reso2Text;
    public string Reso2Text
    {
      get { return reso2Text; }
      set
      {
        // Same pattern; the handler writes option N2.
        if (reso2Text != value)
        {
          reso2Text = value;
          ExecuteReso2SelectionChanged();
          RaisePropertyChanged(nameof(Reso2Text));
        }
      }
    }

    private bool reso2Enable;
    public bool Reso2Enable
    {
      get { return reso2Enable; }
      set { reso2Enable = value; RaisePropertyChanged(nameof(Reso2Enable)); }
    }

    private ObservableCollection<string> comPortList;
    public ObservableCollection<string> ComPortList
    {
      get { return comPortList; }
      set { comPortList = value; RaisePropertyChanged(nameof(ComPortList)); }
    }

    /// <summary>
    /// Port name passed to scale.open and saved to settings after a successful open. updatePortList
    /// sets it.
    /// </summary>
    private string comPortText;
    public string ComPortText
    {
      get { return comPortText; }
      set { comPortText = value; RaisePropertyChanged(nameof(ComPortText)); }
    }

    private bool comPortEnable;
    public bool ComPortEnable
    {
      get { return comPortEnable; }
      set { comPortEnable = value; RaisePropertyChanged(nameof(ComPortEnable)); }
    }

    private int[] MaskArr = new int[12];

    /// <summary>
    /// Full, unfiltered item lists. An item's position is the scale value minus one, and it is also
    /// the bit in the option mask that allows the item. setComboBoxItem and the selection handlers
    /// index into these lists, while the combo boxes get filtered copies.
    /// </summary>
    List<string> listAmbientOri = new List<string>()
    {
      Resources.CbeVeryStable, Resources.CbeStable, Resources.CbeUnstable, Resources.CbeVeryUnstable
    };

    List<string> listStabRangeOri = new List<string>()
    {
      Resources.CbeDigit025, Resources.CbeDigit05, Resources.CbeDigit1, Resources.CbeDigit2, Resources.CbeDigit4, Resources.CbeDigit8
    };
    /// <summary>
    /// Three entries map onto two scale options. Off is B=1, on is B=2 with Z=1, and zoom is B=2
    /// with Z=2.
    /// </summary>
    List<string> listBargraphOri = new List<string>()
    {
      Resources.CbeBarOff, Resources.CbeBarOn, Resources.CbeBarZoom
    };
    List<string> listAutoZeroOri = new List<string>()
    {
      Resources.CbeOn, Resources.CbeOff
    };
    /// <summary>
    /// The last entry sits at position 9, so the locked mode is scale value 10 and mask bit 9.
    /// Every entry keeps its position, so each index still equals the value minus one.
    /// </summary>
    List<string> listCalibrateOri = new List<string>()
    {
      Resources.CbeCalExt, "empty", Resources.CbeCalExtUser, "empty", "empty", "empty", "empty", "empty", "empty", Resources.CbeLocked
    };
    List<string> listReadoutOri = new List<string>()
    {
      Resources.CbeStd, Resources.CbeReadout
    };
    List<string> listToggleOri = new List<string>()
    {
      Resources.CbeOff, Resources.CbeOn
    };
    /// <summary>
    /// Shared by Unit1 and Unit2, which each get their own copy in InitComboboxLists.
    /// </summary>
    List<string> listUnitOri = new List<string>()
    {
      Resources.CbeUnitPpp, Resources.CbeUnitGram
    };
    /// <summary>
    /// Shared by Reso1 and Reso2, which each get their own copy in InitComboboxLists.
    /// </summary>
    List<string> listResoOri = new List<string>()
    {
      Resources.CbeResolutionStd, Resources.CbeResolutionPoly
    };


    /// <summary>
    /// Wires each command to its handler and sets the texts shown before any port is opened. The
    /// port-initialising message stays on screen until initOpenButton clears it. The open button
    /// keeps its default of false, so it stays disabled until that callback runs.
    /// </summary>
    [ImportingConstructor]
    public ScaleSetupViewModel(ISettingsManager settingsManager, IMessageDialog messageDialog, IOverlayEffect overlayEffect)
    {
      this.settingsManager = settingsManager;
      this.messageDialog = messageDialog;
      this.overlayEffect = overlayEffect;

      this.OpenCommand = new DelegateCommand(ExecuteOpenCommand);
      this.TareCommand = new DelegateCommand(ExecuteTareCommand);
      this.CalCommand = new DelegateCommand(ExecuteCalCommand);
      this.UnitSwitchCommand = new DelegateCommand(ExecuteUnitSwitchCommand);
      this.InfoCommand = new DelegateCommand(ExecuteInfoCommand);
      this.SaveCommand = new DelegateCommand(ExecuteSaveCommand);
      this.RestoreCommand = new DelegateCommand(ExecuteRestoreCommand);
      this.WriteIntroCommand = new DelegateCommand(ExecuteWriteIntroCommand);
      this.ReadIntroCommand = new DelegateCommand(ExecuteReadIntroCommand);
      this.MenuLockCommand = new DelegateCommand(ExecuteMenuLockCommand);
      this.WeightButtonCommand = new DelegateCommand(ExecuteWeightButtonCommand);
      this.ActivatedCommand = new DelegateCommand(ExecuteActivatedCommand);

      // Set up before any command can run, since almost every handler writes a line to this log.
      Logging.LogFile.Init("ScaleSetup");

      WeightText = Resources.TextWeightOff;
      WeightButtonContent = Resources.ButtonWeightOn;
      OpenButtonContent = Resources.ButtonOpen;
      CalContent = Resources.ButtonCal;
      OpenIcon = true;
      WeightButtonIcon = true;

      MessageVisible = Visibility.Visible;
      setMessage(Resources.MessageComPortInit);

      comportTimer = new MyComportTimer.ComportTimer(settingsManager, new VoidCallback(initOpenButton), new VoidCallback2Args(updatePortList));
    }


    public void OnNavigatedTo(NavigationContext navigationContext)
    {
    }

    /// <summary>
    /// Returns true for every navigation context.
    /// </summary>
    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
      return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }

    /// <summary>
    /// ComportTimer callback. It enables the open button and port selector, makes the button yellow
    /// and hides the port-initialising message.
    /// </summary>
    private void initOpenButton()
    {
      OpenEnable = true;
      OpenButtonColor = sartoYellow;
      setMessage("");
      ComPortEnable = true;
    }

    /// <summary>
    /// ComportTimer callback. It replaces the whole port collection and sets the selected port
    /// name.
    /// </summary>
    private void updatePortList(ObservableCollection<string> comPortList, string selectedPort)
    {
      ComPortList = comPortList;
      ComPortText = selectedPort;
    }

    /// <summary>
    /// Busy-waits in 100 ms steps on the calling thread until the ComportTimer reports it is not in
    /// action. If weighing is running, it is stopped and one firmware version request is awaited
    /// before close. Because the method is async void, the caller regains control at that await,
    /// and base.OnClosing runs only after it completes.
    /// </summary>
    public override async void OnClosing()
    {
      for ( ; comportTimer.isInAction; System.Threading.Thread.Sleep(100));
      if (timerWeight != null && timerWeight.Enabled)
      {
        ExecuteWeightButtonCommand();
        await scale.getFirmwareVersion();
      }
      scale.close();

      // Records that the port was closed deliberately; ExecuteOpenCommand writes "No" here after a
      // successful open.
      settingsManager.SaveUserSetting("PMT_ComPortClosed", "Yes");
      handleOpenIcon();

      base.OnClosing();
    }

    private void ExecuteActivatedCommand()
    {
    }

    /// <summary>
    /// Brings the UI in line with scale.isOpen(). The open button and port selector are always
    /// re-enabled. When the port is open, the action buttons are enabled and the button reads
    /// Close. When it is closed, the buttons and all combo boxes are disabled and the button reads
    /// Open. In the open case the combo enable states come from readMenuOptions instead.
    /// </summary>
    private void handleOpenIcon()
    {
      OpenEnable = true;
      ComPortEnable = true;
      if (scale.isOpen())
      {
        enableButtons(true);
        OpenButtonColor = toplineGray;
        OpenButtonContent = Resources.ButtonClose;
        OpenIcon = false;
      }
      else
      {
        enableButtons(false);
        enableCombos(false);
        OpenButtonColor = sartoYellow;
        OpenButtonContent = Resources.ButtonOpen;
        OpenIcon = true;
      }
    }
    /// <summary>
    /// Opens the port if it is closed and closes it otherwise, then calls handleOpenIcon to set the
    /// button state for either branch.
    /// </summary>
    private async void ExecuteOpenCommand()
    {
      // Locks the button and port selector for the whole operation, so a second press cannot start
      // another open or close before this one finishes.
      OpenEnable = false;
      OpenButtonColor = toplineGray;
      ComPortEnable = false;

      if (!scale.isOpen())
      {
        int err = 0;
        using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
        {
          setBusy(true, Resources.MessageWaitOpen);
          err = await scale.open(this.ComPortText);
          setBusy(false);
          // scale.open returns a negative number on error; zero or above counts as success.
          if (err >= 0)
          {
            Logging.LogFile.WriteLine("Open \"" + this.ComPortText + "\": OK");
            // Options come first so the lists are rebuilt and filtered, then settings pick each
            // current text. openReady is still false, so none of these assignments are written
            // back to the scale.
            await readMenuOptions();
            await readMenuSettings();
            MyScale.scaleValue v = await scale.readIntroString();
            setIntroText(v);
            // A scale in the locked calibration mode gets its Cal button disabled.
            if (CalibrateText == Resources.CbeLocked)
            {
              CalButtonEnable = false;
            }
            // From here on, combo box changes are sent to the scale.
            openReady = true;
            // Remembers the port for next time and marks it as in use and not closed.
            settingsManager.SaveUserSetting("PMT_ComPort", this.comPortText);
            settingsManager.SaveUserSetting("PMT_ComPortInUse", this.comPortText);
            settingsManager.SaveUserSetting("PMT_ComPortClosed", "No");
            // ExecuteWeightButtonCommand toggles, so this call starts weighing as long as weighing
            // is currently stopped.
            ExecuteWeightButtonCommand();
          }
        }
        // Reported after the busy scope ends, with the numeric code returned by scale.open.
        if (err < 0)
        {
          Logging.LogFile.WriteLine("Open \"" + this.ComPortText + "\" Error: " + err.ToString());
          showMessage("Open \"" + this.ComPortText + "\"", "Scale error no: " + err.ToString(), MessageBoxButton.OK, Ixtera.GARVEREN.Controls.MessageBoxImage.Error);
        }
      }
      else
      {
        // Write-back is switched off first. Polling is stopped before scale.close, so the timer
        // issues no new weight requests against the port being closed.
        openReady = false;
        settingsManager.SaveUserSetting("PMT_ComPortInUse", "");
        if (timerWeight != null && timerWeight.Enabled)
        {
          ExecuteWeightButtonCommand();
        }
        scale.close();
        Logging.LogFile.WriteLine("Close \"" + this.ComPortText + "\"");

      }
      handleOpenIcon();
    }

    /// <summary>
    /// Sends a tare command and logs it; the result of doTare is not checked.
    /// </summary>
    private async void ExecuteTareCommand()
    {
      using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
      {
        setBusy(true, Resources.MessageTaring);
        await scale.doTare();
        setBusy(false);
        Logging.LogFile.WriteLine("Tare");
      }
    }
    /// <summary>
    /// Toggles calibration on the scale. An OK reply with v16 equal to 1 means calibration started,
    /// and the button then shows its stop label, which OnWeightTimer watches to notice the end. Any
    /// non-OK result shows the calibration-locked message.
    /// </summary>
    private async void ExecuteCalCommand()
    {
      using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
      {
        setBusy(true, Resources.MessageWorking);
        MyScale.scaleValue v = await scale.doCal();
        if (v.result == MyScale.scaleError.OK)
        {
          if (v.v16 == 1)
          {
            CalContent = Resources.ButtonCalOff;
            Logging.LogFile.WriteLine("CAL start");
          }
          else
          {
            CalContent = Resources.ButtonCal;
            Logging.LogFile.WriteLine("CAL stop");
          }
        }
        else
        {
          showMessage(Resources.HeaderCalibration, Resources.MessageCalibrationLocked, MessageBoxButton.OK, Ixtera.GARVEREN.Controls.MessageBoxImage.Information);
        }
        setBusy(false);
      }
    }
    /// <summary>
    /// Asks the scale to switch its unit; the result is not checked.
    /// </summary>
    private async void ExecuteUnitSwitchCommand()
    {
      using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
      {
        setBusy(true, Resources.MessageWorking);
        await scale.toggleUnit();
        setBusy(false);
        Logging.LogFile.WriteLine("Unit switch");
      }
    }
    /// <summary>
    /// Runs four queries one after another and joins their strings into one text. The dialog opens
    /// only after setBusy(false) has re-enabled the buttons.
    /// </summary>
    private async void ExecuteInfoCommand()
    {
      String message = "";
      using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
      {
        setBusy(true, Resources.MessageWorking);
        MyScale.scaleValue model = await scale.getModel();
        MyScale.scaleValue serial = await scale.getSerialNo();
        MyScale.scaleValue firmware = await scale.getFirmwareVersion();
        MyScale.scaleValue driver = await scale.getDriverVersion();
        message = "Model: " + model.s
          + "\nSerial number: " + serial.s
          + "\nFirmware version: " + firmware.s
          + "\nDriver version: " + driver.s;
        setBusy(false);

        Logging.LogFile.WriteLine("Info: " + message);
      }
      showMessage(Resources.MessageInfo, message, MessageBoxButton.OK, Ixtera.GARVEREN.Controls.MessageBoxImage.Information);

    }

    /// <summary>
    /// Asks the scale to save its menu settings. The success or error text hides itself after four
    /// seconds.
    /// </summary>
    private async void ExecuteSaveCommand()
    {
      using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
      {
        setBusy(true, Resources.MessageWorking);
        MyScale.scaleError e = await scale.saveMenuSettings();
        setBusy(false, e == MyScale.scaleError.OK ? Resources.MessageMenuSaved : Resources.ErrorMessageSave, true);
        Logging.LogFile.WriteLine("Save");
      }
    }

    /// <summary>
    /// Restores factory menu settings and re-reads options and settings with openReady false, so
    /// the refreshed values only update the view. The message reflects the restore result, not the
    /// re-read.
    /// </summary>
    private async void ExecuteRestoreCommand()
    {
      using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
      {
        setBusy(true, Resources.MessageWorking);
        MyScale.scaleError err = await scale.restoreMenuFactorySettings();
        openReady = false;
        await readMenuOptions();
        await readMenuSettings();
        openReady = true;
        setBusy(false, err == MyScale.scaleError.OK ? Resources.MessageMenuRestored : Resources.ErrorMessageRestore, true);
        Logging.LogFile.WriteLine("Restore to factory settings");
      }
    }

    /// <summary>
    /// Start and stop are told apart by the button text. The timer is created once with a 200 ms
    /// interval and AutoReset, and its handler is attached only at creation, so repeated starts
    /// never add a second handler.
    /// </summary>
    private void ExecuteWeightButtonCommand()
    {
      if (WeightButtonContent.Equals(Resources.ButtonWeightOn))
      {
        // Gives the activity indicator a visible starting gray, which OnWeightTimer then
        // alternates.
        ActivityColor = "#AAAAAA";
        WeightButtonContent = Resources.ButtonWeightOff;
        if (timerWeight == null)
        {
          timerWeight = new Timer(200);
          timerWeight.Elapsed += OnWeightTimer;
          timerWeight.AutoReset = true;
        }
        timerWeight.Enabled = true;
        WeightButtonIcon = false;
        Logging.LogFile.WriteLine("Weighing start");
      }
      else
      {
        // Only disables the timer; a tick already waiting on the scale still finishes, and
        // OnWeightTimer blanks the display again in that case.
        if (timerWeight != null)
        {
          timerWeight.Enabled = false;
        }
        WeightButtonContent = Resources.ButtonWeightOn;
        weightDisplayOff();
        WeightButtonIcon = true;
        Logging.LogFile.WriteLine("Weighing stop");
      }
    }


    /// <summary>
    /// Writes the intro text to the scale, then offers to run the save command as well. That save
    /// is async void and is not awaited.
    /// </summary>
    private async void ExecuteWriteIntroCommand()
    {
      using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
      {
        setBusy(true, Resources.MessageWorking);
        // '-' is the on-screen form of an empty intro, so it is sent as an empty string.
        string s = IntroStringText.CompareTo("-") == 0 ? "" : IntroStringText;
        MyScale.scaleError e = await scale.writeIntroString(s);
        setBusy(false, e == MyScale.scaleError.OK ? Resources.MessageIntroSave : Resources.ErrorMessageWrite, true);
        Logging.LogFile.WriteLine("Write intro: " + IntroStringText);
      }
      if (showMessage(Resources.MessageRemark, Resources.MessageSaveRemark, MessageBoxButton.YesNo, Ixtera.GARVEREN.Controls.MessageBoxImage.Warning) == MessageBoxResult.Yes)
      {
        ExecuteSaveCommand();
      }
    }

    /// <summary>
    /// Reads the intro text back and shows it; on failure the current text is left unchanged.
    /// </summary>
    private async void ExecuteReadIntroCommand()
    {
      using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
      {
        setBusy(true, Resources.MessageWorking);
        MyScale.scaleValue v = await scale.readIntroString();
        if (v.result == MyScale.scaleError.OK)
        {
          setIntroText(v);
          setBusy(false, Resources.MessageIntroRead, true);
          Logging.LogFile.WriteLine("Read intro: " + IntroStringText);
        }
        else
        {
          setBusy(false, Resources.ErrorMessageRead, true);
        }
      }
    }

    /// <summary>
    /// Resets the weight display to its idle look: transparent indicator, the off text, and no sign
    /// or unit.
    /// </summary>
    private void weightDisplayOff()
    {
      ActivityColor = "Transparent";
      WeightText = Resources.TextWeightOff;
      WeightSign = "";
      WeightUnit = "";
    }

    private string weightText;
    public string WeightText
    {
      get { return weightText; }
      set { weightText = value; RaisePropertyChanged(nameof(WeightText)); }
    }

    private string weightUnit;
    public string WeightUnit
    {
      get { return weightUnit; }
      set { weightUnit = value; RaisePropertyChanged(nameof(WeightUnit)); }
    }

    private string weightSign;
    public string WeightSign
    {
      get { return weightSign; }
      set { weightSign = value; RaisePropertyChanged(nameof(WeightSign)); }
    }

    /// <summary>
    /// Handles each 200 ms Elapsed event, which System.Timers.Timer raises on a thread-pool thread.
    /// The timer does not wait for this async handler, so the next tick can start before a slow
    /// reply has arrived.
    /// </summary>
    private async void OnWeightTimer(Object? source, ElapsedEventArgs? e)
    {
      // While the Cal button shows its stop label, each tick first asks for the calibration
      // status; CAL_NOT_ACTIVE restores the start label.
      if (string.Equals(CalContent, Resources.ButtonCalOff))
      {
        MyScale.scaleValue vcal = await scale.getCalStatus();
        if (vcal.result == MyScale.scaleError.CAL_NOT_ACTIVE)
        {
          CalContent = Resources.ButtonCal;
          Logging.LogFile.WriteLine("CAL finished");
        }
      }

      // Cleared before parsing, so a reply in any unexpected shape leaves no stale sign, unit or
      // value.
      MyScale.scaleValue v = await scale.getWeight();
      WeightSign = "";
      WeightUnit = "";
      WeightText = "";
      // A device error reply with three ';'-separated fields shows 'Err ' plus the third field
      // without its carriage return. Other device error shapes, and every other non-OK result,
      // show the generic weight error.
      if (v.result == MyScale.scaleError.ERROR_DEVICE)
      {
        String[] sv = v.s.Split(';');
        if (sv.Length == 3)
        {
          WeightText = "Err " + sv[2].Replace("\r", "");
        }
        else
        {
          WeightText = Resources.ErrorMessageWeight;
        }
      }
      else if (v.result != MyScale.scaleError.OK)
      {
        WeightText = Resources.ErrorMessageWeight;
      }
      else
      {
        // With four fields, the third holds a sign character followed by the value, and the fourth
        // holds the unit, which is used only when the second field is 'S'. For example 'x;S;+
        // 1.25;g\r' gives sign '+', text ' 1.25' and unit 'g'. With any other second field, no
        // unit is shown.
        String[] sv = v.s.Split(';');
        if (sv.Length == 4)
        {
          WeightSign = sv[2].Contains("-") ? "-" : sv[2].Contains("+") ? "+" : " ";
          WeightUnit += (string.Equals(sv[1], "S")) ? sv[3].Replace("\r", "") : "";
          WeightText = sv[2].Substring(1);
          Logging.LogFile.WriteLine("   " + WeightSign + WeightText + WeightUnit);
        }
        else if (sv.Length >= 2)
        {
          if (string.Compare(sv[0], "W") == 0)
          {
            WeightText = sv[1].Replace("\r", "");
          }
          else if (string.Compare(sv[0], "EF") == 0 || string.Compare(sv[0], "ED") == 0)
          {
            WeightText = "Error";
          }
          else
          {
            WeightText = "Unknown";
          }
          Logging.LogFile.WriteLine("   " + WeightText);
        }

        // Flips the indicator on each OK reply. '#AAAAAA' contains no 'CC', so it becomes
        // '#CCCCCC', and '#CCCCCC' goes back to '#AAAAAA'.
        ActivityColor = activityColor.Contains("CC") ? "#AAAAAA" : "#CCCCCC";
      }
      // If weighing was stopped while this tick was waiting on the scale, blank the display again
      // so the late reply does not overwrite the off state.
      if (timerWeight.Enabled == false)
      {
        weightDisplayOff();
      }
    }

    /// <summary>
    /// Writes setting X as 2 when checked and 1 otherwise; readMenuSettings reads 2 back as
    /// checked. Options and settings are then re-read with openReady false, so the refreshed lists
    /// and texts are not written back. This command does not call setBusy.
    /// </summary>
    private async void ExecuteMenuLockCommand()
    {
      using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
      {
        await scale.writeMenuSetting("X", MenuLockChecked ? 2 : 1);
        openReady = false;
        await readMenuOptions();
        await readMenuSettings();
        openReady = true;
        Logging.LogFile.WriteLine("Menu: " + (MenuLockChecked ? "Locked" : "Free"));
      }
    }

    /// <summary>
    /// Writes the chosen ambient entry as option M. The index comes from the full list, not the
    /// filtered combo list, so it still equals the scale value minus one after readMenuOptions has
    /// removed entries.
    /// </summary>
    private void ExecuteAmbientSelectionChanged()
    {
      if (openReady)
      {
        using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
        {
          setBusy(true, Resources.MessageWorking);
          int index = listAmbientOri.FindIndex(x => x.Equals(ambientText));
          ExecuteMenuWrite(index, "M");
          Logging.LogFile.WriteLine("Ambient: " + ambientText);
        }
      }
    }

    /// <summary>
    /// Writes the chosen stability range as option W, indexed in the full list.
    /// </summary>
    private void ExecuteStabRangeSelectionChanged()
    {
      if (openReady)
      {
        using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
        {
          setBusy(true, Resources.MessageWorking);
          int index = listStabRangeOri.FindIndex(x => x.Equals(stabRangeText));
          ExecuteMenuWrite(index, "W");
          Logging.LogFile.WriteLine("Stability: " + stabRangeText);
        }
      }
    }

    /// <summary>
    /// Maps the three bargraph entries onto options B and Z. The default branch also covers a text
    /// missing from the list, such as the empty text left by a failed read.
    /// </summary>
    private void ExecuteBargraphSelectionChanged()
    {
      if (openReady)
      {
        using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
        {
          setBusy(true, Resources.MessageWorking);
          switch (listBargraphOri.FindIndex(x => x.Equals(bargraphText)))
          {
            case 0: // off
              ExecuteMenuWrite(0, "B");
              break;
            case 1: // on
              ExecuteMenuWrite(1, "B");
              ExecuteMenuWrite(0, "Z");
              break;
            default: // zoom
              ExecuteMenuWrite(1, "B");
              ExecuteMenuWrite(1, "Z");
              break;
          }
          Logging.LogFile.WriteLine("Bargraph: " + bargraphText);
        }
      }
    }

    /// <summary>
    /// Writes the chosen auto-zero entry as option A, indexed in the full list.
    /// </summary>
    private void ExecuteAutoZeroSelectionChanged()
    {
      if (openReady)
      {
        using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
        {
          setBusy(true, Resources.MessageWorking);
          int index = listAutoZeroOri.FindIndex(x => x.Equals(autoZeroText));
          ExecuteMenuWrite(index, "A");
          Logging.LogFile.WriteLine("Auto Zero: " + autoZeroText);
        }
      }
    }

    /// <summary>
    /// Writes the chosen calibration mode as option C. Choosing the locked entry at index 9 writes
    /// value 10.
    /// </summary>
    private void ExecuteCalibrateSelectionChanged()
    {
      if (openReady)
      {
        using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
        {
          setBusy(true, Resources.MessageWorking);
          int index = listCalibrateOri.FindIndex(x => x.Equals(calibrateText));
          ExecuteMenuWrite(index, "C");
          Logging.LogFile.WriteLine("CAL mode: " + calibrateText);
        }
      }
    }

    /// <summary>
    /// Writes the chosen readout mode as option F.
    /// </summary>
    private void ExecuteReadoutSelectionChanged()
    {
      if (openReady)
      {
        using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
        {
          setBusy(true, Resources.MessageWorking);
          int index = listReadoutOri.FindIndex(x => x.Equals(readoutText));
          ExecuteMenuWrite(index, "F");
          Logging.LogFile.WriteLine("Readout mode: " + readoutText);
        }
      }
    }

    /// <summary>
    /// Writes the chosen toggle entry as option P.
    /// </summary>
    private void ExecuteToggleSelectionChanged()
    {
      if (openReady)
      {
        using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
        {
          setBusy(true, Resources.MessageWorking);
          int index = listToggleOri.FindIndex(x => x.Equals(toggleText));
          ExecuteMenuWrite(index, "P");
          Logging.LogFile.WriteLine("Toggle: " + toggleText);
        }
      }
    }

    /// <summary>
    /// Writes the first unit as option U1, indexed in the shared unit list.
    /// </summary>
    private void ExecuteUnit1SelectionChanged()
    {
      if (openReady)
      {
        using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
        {
          setBusy(true, Resources.MessageWorking);
          int index = listUnitOri.FindIndex(x => x.Equals(unit1Text));
          ExecuteMenuWrite(index, "U1");
          Logging.LogFile.WriteLine("Unit1: " + unit1Text);
        }
      }
    }

    /// <summary>
    /// Writes the second unit as option U2, indexed in the shared unit list.
    /// </summary>
    private void ExecuteUnit2SelectionChanged()
    {
      if (openReady)
      {
        using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
        {
          setBusy(true, Resources.MessageWorking);
          int index = listUnitOri.FindIndex(x => x.Equals(unit2Text));
          ExecuteMenuWrite(index, "U2");
          Logging.LogFile.WriteLine("Unit2: " + unit2Text);
        }
      }
    }

    /// <summary>
    /// Writes the first resolution as option N1.
    /// </summary>
    private void ExecuteReso1SelectionChanged()
    {
      if (openReady)
      {
        using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
        {
          setBusy(true, Resources.MessageWorking);
          int index = listResoOri.FindIndex(x => x.Equals(reso1Text));
          ExecuteMenuWrite(index, "N1");
          Logging.LogFile.WriteLine("Resolution1: " + reso1Text);
        }
      }
    }

    /// <summary>
    /// Writes the second resolution as option N2.
    /// </summary>
    private void ExecuteReso2SelectionChanged()
    {
      if (openReady)
      {
        using (var busyIndicatorVM = new Ixtera.GARVEREN.Notification.BusyIndicator())
        {
          setBusy(true, Resources.MessageWorking);
          int index = listResoOri.FindIndex(x => x.Equals(reso2Text));
          ExecuteMenuWrite(index, "N2");
          Logging.LogFile.WriteLine("Resolution2: " + reso2Text);
        }
      }
    }


    /// <summary>
    /// Writes value ix+1 for the option, so index 0 becomes 1, then clears the busy state with a
    /// success or write-error message that hides after four seconds. Indexes of 100 or more skip
    /// the write and show the fatal-error message. Callers don't await it, so their log line is
    /// written before the scale replies, and the buttons stay disabled until the write returns.
    /// </summary>
    private async void ExecuteMenuWrite(int ix, String option)
    {
      if (ix < 100)
      {
        MyScale.scaleError err = await scale.writeMenuOption(option, ix + 1);
        setBusy(false, err == MyScale.scaleError.OK ? Resources.MessageMenuOptionWrite : Resources.ErrorMessageWrite, true);
      }
      else
      {
        setBusy(false, Resources.ErrorFatal, true);
      }
    }

    /// <summary>
    /// When on is true the action buttons are disabled, and when it is false they are enabled. A
    /// null or empty message hides the message area, and autoOff starts the four-second hide timer.
    /// The open button and the combo boxes are not touched.
    /// </summary>
    private void setBusy(bool on, String? message = null, bool autoOff = false)
    {
      enableButtons(!on);
      setMessage(message, autoOff);
    }

    private Timer? timerMessage;

    private string messageContent;
    public string MessageContent
    {
      get { return messageContent; }
      set { messageContent = value; RaisePropertyChanged(nameof(MessageContent)); }
    }

    private Visibility messageVisible;
    public Visibility MessageVisible
    {
      get { return messageVisible; }
      set { messageVisible = value; RaisePropertyChanged(nameof(MessageVisible)); }
    }


    /// <summary>
    /// The hide timer is created once. Because OnTimerMessage disables it each time it fires, it
    /// acts as a one-shot timer that is re-armed on every autoOff call.
    /// </summary>
    public void setMessage(String? message, bool autoOff = false)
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
          timerMessage.Elapsed += OnTimerMessage;
        }
        timerMessage.Enabled = true;
      }
    }

    /// <summary>
    /// Only hides the message area; MessageContent keeps its text until the next setMessage.
    /// </summary>
    private void OnTimerMessage(Object? source, ElapsedEventArgs? e)
    {
      timerMessage.Enabled = false;
      MessageVisible = Visibility.Hidden;
    }

    /// <summary>
    /// Gives every combo box a fresh copy of its full list, so filtering in readMenuOptions always
    /// starts from all entries. Replacing the collection also drops entries removed by an earlier
    /// read.
    /// </summary>
    private void InitComboboxLists()
    {
      AmbientList = new ObservableCollection<String>(listAmbientOri);
      StabRangeList = new ObservableCollection<String>(listStabRangeOri);
      BargraphList = new ObservableCollection<String>(listBargraphOri);
      AutoZeroList = new ObservableCollection<String>(listAutoZeroOri);
      CalibrateList = new ObservableCollection<String>(listCalibrateOri);
      ReadoutList = new ObservableCollection<String>(listReadoutOri);
      ToggleList = new ObservableCollection<String>(listToggleOri);
      Unit1List = new ObservableCollection<String>(listUnitOri);
      Reso1List = new ObservableCollection<String>(listResoOri);
      Unit2List = new ObservableCollection<String>(listUnitOri);
      Reso2List = new ObservableCollection<String>(listResoOri);
    }

    /// <summary>
    /// Reads each option's allowed-value mask. If a read fails, that option keeps its full list but
    /// its combo box is disabled. The menu lock enable changes only when reading X succeeds.
    /// </summary>
    private async Task readMenuOptions()
    {
      MyScale.scaleValue v = await scale.readMenuOption("X");
      if (v.result == MyScale.scaleError.OK)
      {
        MenuLockEnable = v.v32 != 0;
      }

      // Must run after X and before the other options, because each setComboBox call below filters
      // the list this creates.
      InitComboboxLists();

      v = await scale.readMenuOption("M");
      AmbientEnable = setComboBox(v, AmbientList);
      v = await scale.readMenuOption("F");
      ReadoutEnable = setComboBox(v, ReadoutList);
      v = await scale.readMenuOption("W");
      StabRangeEnable = setComboBox(v, StabRangeList);
      v = await scale.readMenuOption("A");
      AutoZeroEnable = setComboBox(v, AutoZeroList);
      v = await scale.readMenuOption("C");
      CalibrateEnable = setComboBox(v, CalibrateList);
      v = await scale.readMenuOption("P");
      ToggleEnable = setComboBox(v, ToggleList);
      v = await scale.readMenuOption("U1");
      Unit1Enable = setComboBox(v, Unit1List);
      v = await scale.readMenuOption("U2");
      Unit2Enable = setComboBox(v, Unit2List);
      v = await scale.readMenuOption("N1");
      Reso1Enable = setComboBox(v, Reso1List);
      v = await scale.readMenuOption("N2");
      Reso2Enable = setComboBox(v, Reso2List);
      v = await scale.readMenuOption("B");
      MyScale.scaleValue z = await scale.readMenuOption("Z");
      // Bargraph merges two options: bit 1 (value 2) of Z's mask sets bit 2 (value 4) of B's mask,
      // which keeps the zoom entry at index 2. If either read fails, B's own result decides.
      if (v.result == MyScale.scaleError.OK && z.result == MyScale.scaleError.OK && (z.v32 & 2) != 0) v.v32 |= 4;

      BargraphEnable = setComboBox(v, BargraphList);
    }

    /// <summary>
    /// Removes every entry whose mask bit is clear, counting from index 10 down to 0 so removals
    /// never shift the indexes still to be checked. For example, mask 5 (binary 101) on a
    /// three-entry list removes index 1 and keeps entries 0 and 2; bits beyond the list length are
    /// ignored. It returns whether the read succeeded, which becomes the combo box's enable state.
    /// </summary>
    private bool setComboBox(MyScale.scaleValue v, ObservableCollection<String> list)
    {
      int w = v.result == MyScale.scaleError.OK ? v.v32 : -1;
      if (w != -1)
      {
        for (int i = 10; i >= 0; i--)
        {
          if ((w & (1 << i)) == 0 && list.Count > i)
          {
            list.RemoveAt(i);
          }
        }
      }
      return w != -1;
    }

    /// <summary>
    /// Each reply's v16 is the 1-based setting value, turned into text from the full list; a failed
    /// read gives an empty text. Menu lock is checked only for value 2. For the bargraph, B and Z
    /// both equal to 2 become value 3, the zoom entry; otherwise B alone picks off (1) or on (2).
    /// </summary>
    private async Task readMenuSettings()
    {
      MyScale.scaleValue v = await scale.readMenuSetting("M");
      AmbientText = setComboBoxItem(v, listAmbientOri);
      v = await scale.readMenuSetting("F");
      ReadoutText = setComboBoxItem(v, listReadoutOri);
      v = await scale.readMenuSetting("W");
      StabRangeText = setComboBoxItem(v, listStabRangeOri);
      v = await scale.readMenuSetting("A");
      AutoZeroText = setComboBoxItem(v, listAutoZeroOri);
      v = await scale.readMenuSetting("C");
      CalibrateText = setComboBoxItem(v, listCalibrateOri);
      v = await scale.readMenuSetting("P");
      ToggleText = setComboBoxItem(v, listToggleOri);
      v = await scale.readMenuSetting("U1");
      Unit1Text = setComboBoxItem(v, listUnitOri);
      v = await scale.readMenuSetting("U2");
      Unit2Text = setComboBoxItem(v, listUnitOri);
      v = await scale.readMenuSetting("N1");
      Reso1Text = setComboBoxItem(v, listResoOri);
      v = await scale.readMenuSetting("N2");
      Reso2Text = setComboBoxItem(v, listResoOri);
      v = await scale.readMenuSetting("X");
      MenuLockChecked = v.result == MyScale.scaleError.OK && v.v16 == 2 ? true : false;
      v = await scale.readMenuSetting("B");
      MyScale.scaleValue z = await scale.readMenuSetting("Z");
      if (v.result == MyScale.scaleError.OK && z.result == MyScale.scaleError.OK && v.v16 == 2 && z.v16 == 2) v.v16 = 3;
      BargraphText = setComboBoxItem(v, listBargraphOri);
    }

    /// <summary>
    /// Turns a 1-based value into its entry; for example, value 3 returns list[2]. Any non-OK
    /// result returns an empty string.
    /// </summary>
    private String setComboBoxItem(MyScale.scaleValue v, List<String> list)
    {
      if (v.result == MyScale.scaleError.OK)
      {
        v.v16--;
        return list[v.v16];
      }
      else
      {
        return "";
      }
    }

    /// <summary>
    /// Covers the action buttons and the weight button, but not the open button, the combo boxes or
    /// the menu lock.
    /// </summary>
    private void enableButtons(bool enable)
    {
      TareButtonEnable = enable;
      CalButtonEnable = enable;
      UnitSwitchButtonEnable = enable;
      InfoButtonEnable = enable;
      SaveEnable = enable;
      RestoreEnable = enable;
      ReadIntroEnable = enable;
      SaveIntroEnable = enable;
      WeightButtonEnable = enable;
    }

    /// <summary>
    /// Called only from the closed branch of handleOpenIcon; unlike enableButtons, it includes the
    /// menu lock.
    /// </summary>
    private void enableCombos(bool enable)
    {
      AmbientEnable = enable;
      AutoZeroEnable = enable;
      CalibrateEnable = enable;
      ReadoutEnable = enable;
      Reso1Enable = enable;
      Reso2Enable = enable;
      StabRangeEnable = enable;
      BargraphEnable = enable;
      ToggleEnable = enable;
      Unit1Enable = enable;
      Unit2Enable = enable;
      MenuLockEnable = enable;
    }

    private void initCombos()
    {
    }

    /// <summary>
    /// An OK reply with an empty string shows '-', an OK reply with text shows that text, and a
    /// failed read shows nothing.
    /// </summary>
    private void setIntroText(MyScale.scaleValue v)
    {
      IntroStringText = v.result == MyScale.scaleError.OK ? (v.s.CompareTo("") != 0 ? v.s : "-") : "";
    }

    /// <summary>
    /// Shows a modal dialog with no owner while the overlay effect is applied. The object returned
    /// by Apply is disposed once the dialog returns, and the user's choice is returned to the
    /// caller.
    /// </summary>
    private MessageBoxResult showMessage(String caption, String text, MessageBoxButton btn, Ixtera.GARVEREN.Controls.MessageBoxImage image)
    {
      MessageDialogArgs args = new MessageDialogArgs(
        title: caption,
        content: text,
        messageBoxButton: btn,
        messageBoxImage: image,
        owner: null);

      using (overlayEffect.Apply())
      {
        return messageDialog.ShowDialog(args);
      }
    }
  }
}
