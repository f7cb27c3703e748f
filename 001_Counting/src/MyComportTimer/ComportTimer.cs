using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Management;
using System.Collections.ObjectModel;
using System.Threading;
using System.Timers;
using System.Windows.Threading;

using Ixtera.GARVEREN.Settings;

namespace MyComportTimer
{
    class ComportTimer
    {
        // timer intervals in milliseconds
        private const double TIMER_INTERVALL_FIRST = 2;
        private const double TIMER_INTERVALL_AWAKE = 2000;

        // settings and delegates for update of the user interface
        private ISettingsManager settingsManager = null;
        private VoidCallback initOpenButton = null;
        private VoidCallback2Args updatePortList = null;
        
        // private timer
        private System.Timers.Timer timerComPort = null;
        private string[] oldPortList = null;
        private string prevPort = "";

        private List<string> extPortList = null;

        Dispatcher dispatcher = null;

        bool firstCall = true;
        public bool isInAction { get; private set; }


        /// <summary>
        /// Use this constructor to create a new ComportTimer
        /// </summary>
        /// <param name="settingsManager">IsettingsManager</param>
        /// <param name="initOpenButton">Callback function to initialize the "Open mass" button</param>
        /// <param name="updatePortList">Callback function to update the list of COM ports</param>
        public ComportTimer(ISettingsManager settingsManager, VoidCallback initOpenButton, VoidCallback2Args updatePortList)
        {
            // set the init delegate
            this.settingsManager = settingsManager;
            this.initOpenButton = initOpenButton;
            this.updatePortList = updatePortList;
            isInAction = false;

            // This must be the UI thread's dispatcher, because both callbacks are invoked through
            // it.
            dispatcher = Dispatcher.CurrentDispatcher;

            if (timerComPort == null)
            {
                // The first tick comes after 2 ms so the port list fills almost at once. Later
                // ticks use the 2000 ms interval set at the end of the handler.
                timerComPort = new System.Timers.Timer(TIMER_INTERVALL_FIRST);
                timerComPort.AutoReset = false;
                timerComPort.Elapsed += OnSetupComPorts;
            }
            timerComPort.Enabled = true;
        }


        /// <summary>
        /// Event handler for the Timer.Elapsed event.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void OnSetupComPorts(Object source, ElapsedEventArgs e)
        {
            isInAction = true;
            // stop this event handler
            timerComPort.Enabled = false;
            
            try
            {
            // read current list of installed and connected serial ports
            string[] portNames = SerialPort.GetPortNames();

            // sort the ports by port numbers
            portNames = sortStrings(3, portNames);

            // Execute only, if the list of connencted ports changed
            if (oldPortList == null || !((IStructuralEquatable)portNames).Equals(oldPortList, StructuralComparisons.StructuralEqualityComparer))
            {
                // the previous list of serial ports could just disconnected a serial port
                bool isSubset = isSubsetOfOldPorts(portNames);
                System.Diagnostics.Debug.WriteLine("isSubset = " + isSubset);
                // When ports only vanished, the existing captions are kept and trimmed, which
                // saves a new WMI query. Any added port needs a full rebuild to get its caption.
                if (!isSubset || extPortList == null)
                {
                    // extend the port names with the assigned USB devices
                    extPortList = getExtendedPortNames(portNames);
                }
                else
                {
                    // Stale entries are collected first and removed afterwards, because a List
                    // cannot be changed while it is being enumerated.
                    removeUnavailablePorts(portNames);
                }

                // the port list changed
                updatePorts(portNames);
            }

            if (firstCall)
            {
                // Elapsed runs on a thread-pool thread, so user-interface callbacks are marshalled
                // to the dispatcher captured in the constructor. That constructor must run on the
                // UI thread.
                dispatcher.BeginInvoke(new System.Action(() => { initOpenButton(); }));
                Logging.LogFile.WriteLine("End of setupComPorts");
                System.Diagnostics.Debug.WriteLine("End of setupComPorts");
                firstCall = false;
            }

            }
            finally
            {
            // exit this event handler
            timerComPort.Interval = TIMER_INTERVALL_AWAKE;
            timerComPort.Enabled = true;
            isInAction = false;
            }
        }


        /// <summary>
        /// Returns true if each element of the given array is contained in oldPortList
        /// </summary>
        /// <param name="portNames"></param>
        /// <returns></returns>
        private bool isSubsetOfOldPorts(string[] portNames)
        {
            // Returns false when there is no earlier list, which forces a full rebuild on the
            // first tick. An empty portNames counts as a subset of any earlier list.
            bool result = false;
            if (oldPortList != null)
            {
                result = true;
                // convert into list
                List<string> oldList = new List<string>(oldPortList);

                foreach (string port in portNames)
                {
                    if (!oldList.Contains(port))
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Update of the port list via the dispatcher
        /// </summary>
        private void updatePorts(string[] portNames)
        {
            string _selectedPort = "";
            ObservableCollection<string> ComPortList = new ObservableCollection<string>();

            
            // save the new list of serial ports
            oldPortList = portNames.Clone() as string[];

            // From here on, portNames holds the captioned entries that are shown to the user.
            portNames = extPortList.ToArray();

            // Write the port names
            Logging.LogFile.WriteLine("Portnames sorted:");
            Logging.LogFile.WriteArray(portNames, " - ");

            // the port list changed
            if (portNames.Length >= 1)
            {
                // default: select the first port
                _selectedPort = portNames[0];
            }

            // try to restore the last used port
            try
            {
                // The saved port is read again on every change, so a choice saved while running is
                // honoured on the next refresh. If reading fails, the previous value of prevPort
                // is kept.
                prevPort = settingsManager.ReadUserSetting<string>("PMT_ComPort");
            }
            catch (Exception e)
            {
                Debug.WriteLine("Reading the last used COM port failed: {0}", e.ToString());
            }

            Logging.LogFile.WriteLine("Previous port read: " + prevPort);
            Debug.WriteLine("Previous port read: " + prevPort);
            // Prepare user interface data:
            // combo selection  - select the first port from the list and try to restore previously used port
            // combo port list  - fill the list with the current ports
            try
            {
                foreach (string s in portNames)
                {
                    ComPortList.Add(s);
                    // The prefix match lets a saved plain name such as "COM3" select the extended
                    // entry "COM3 - USB Serial Device". The check is skipped when the saved value
                    // is null or has 3 characters or fewer.
                    if (prevPort != null && prevPort.Length > 3 && (s == prevPort || s.StartsWith(prevPort + " "))) _selectedPort = s;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("Setup of the COM port list failed: {0}", e.ToString());
            }
            Logging.LogFile.WriteLine("_selectedPort: " + _selectedPort);
            Debug.WriteLine("_selectedPort: " + _selectedPort);

            // A new collection is built on every change and handed to the UI thread. It is not
            // modified afterwards.
            dispatcher.BeginInvoke( new System.Action ( () => {updatePortList(ComPortList, _selectedPort);}));
        }


        /// <summary>
        /// Remove unavailable ports from extPortList
        /// </summary>
        /// <param name="portNames"></param>
        private void removeUnavailablePorts(string[] portNames)
        {
            List<string> _portNames = new List<string>(portNames);
            List<string> removeMe = new List<string>();
            // collect the ports to remove first,
            // because foreach will not accept to remove elements while processing
            foreach (string port in extPortList)
            {
                string[] portString = port.Split(' ');
                // An extended entry is matched by the text before its first space. This is the
                // bare port name produced by getExtendedPortNames.
                if ( portString.Length > 0 && !_portNames.Contains(portString[0])) removeMe.Add(port);
            }
            foreach (string port in removeMe)
            {
                extPortList.Remove(port);
            }
        }


        /// <summary>
        /// Create an extended list of com port names with the assigned device captions
        /// </summary>
        /// <returns></returns>
        private List<string> getExtendedPortNames(string[] portNames)
        {
            // The names are extended in a copy, so the raw array passed in stays intact for
            // updatePorts to store.
            string[] _portNames = (string[])portNames.Clone();
            try
            {
                // Device captions come from WMI. A failure here leaves the bare names in place, so
                // the list still works without captions.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity"))
                using (ManagementObjectCollection results = searcher.Get())
                foreach (ManagementObject queryObj in results) using (queryObj)
                {
                    string  caption = System.Convert.ToString(queryObj["Caption"]);
                    if (caption.Contains("(COM"))
                    {
                        for (int i = 0; i < _portNames.Length; i++)
                        {
                            string s = _portNames[i];
                            if (caption.Contains("(" + s + ")"))
                            {
                                // The device caption loses its "(COMn)" part and is cut to at most
                                // 23 characters. For example, "USB Serial Device (COM3)" becomes
                                // "COM3 - USB Serial Device".
                                _portNames[i] = s + " - " + caption.Replace("(" + s + ")", "").PadRight(24).Remove(23).TrimEnd();
                            }
                        }
                    }
                }

            }
            catch (ManagementException e)
            {
                Console.WriteLine(e.Message);
                Logging.LogFile.WriteLine("Management Exception in getExtendedPortNames: " + e.Message);
            }
            catch (Exception e)
            {
                Logging.LogFile.WriteLine("Exception in getExtendedPortNames: " + e.Message);
            }

            return new List<string>(_portNames);
        }


        /// <summary>
        /// Sorting of strings by numbers.
        /// </summary>
        /// <param name="start">index of the first number, e.g. "COM-1" --> start = 3</param>
        /// <param name="portNames">Array of strings with numbers</param>
        /// <returns>Sorted array of strings</returns>
        private string[] sortStrings(short start,string[] portNames)
        {
            // result array 
            string[] rp = new string[portNames.Length];

            short count = 0;

            //-----------
            // sort by the numbers
            //-----------
            // all elements of the array
            for (short i = 0; i < portNames.Length; i++)
            {

                // search the minimum element in the array
                short min = short.MaxValue;
                short j_loc = 0;
                short min_loc = 0;
                foreach (string s in portNames)
                {
                    // Every name must be a prefix of length start followed by digits only. "COM12"
                    // gives 12, while a name without that form throws and ends the tick.
                    short cur = System.Convert.ToInt16(s.Substring(start));
                    if(cur < min ) { min = cur; min_loc = j_loc; }
                    j_loc++;
                }

                // move the minimum to the output and blank the minimum
                rp[count++] = portNames[min_loc];
                // Overwriting the picked slot with the largest short number takes it out of later
                // passes, since only a number below it can become the new minimum. The input array
                // is changed in place, so callers must not reuse it afterwards.
                portNames[min_loc] = "COM" + short.MaxValue;
            }

            return rp;
        }
    }
}
