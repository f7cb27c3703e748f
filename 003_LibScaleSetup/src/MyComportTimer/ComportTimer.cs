/*
 * Polls the serial ports on a timer and reports a sorted list with device captions to the UI. Each
 * tick stops the timer, reads the port names and sorts them by number. Only when the names differ
 * from the last tick does it rebuild the captioned list, querying WMI again unless ports were only
 * removed. It then selects the entry matching the stored PMT_ComPort setting and posts the list
 * and selection to the dispatcher captured at construction. The first tick also posts the
 * open-button callback once, and every tick restarts the timer at its end.
 */
using MyScale;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Management;
using System.Timers;
using System.Windows.Threading;

public delegate void VoidCallback();
/// <summary>
/// Receives the captioned port list and the entry to preselect.
/// </summary>
public delegate void VoidCallback2Args(System.Collections.ObjectModel.ObservableCollection<string> comPortList, string selectedPort);

namespace MyComportTimer
{
    class ComportTimer
    {
        #region variables

        Timer timerComPort;
        Ixtera.GARVEREN.Settings.ISettingsManager settingsManager;
        VoidCallback initOpenButton;
        VoidCallback2Args updatePortList;
        public bool isInAction { get; private set; }
        /// <summary>
        /// Sorted raw names from the last change, compared item by item with each new scan.
        /// </summary>
        private string[] oldPortList;
        private string prevPort = "";
        /// <summary>
        /// Captioned names in the same order as oldPortList, e.g. "COM3 - USB Serial Port".
        /// </summary>
        private List<string> extPortList;
        /// <summary>
        /// Captured in the constructor, so the object must be created on the UI thread for the
        /// callbacks to run there, since Elapsed fires on a thread-pool thread.
        /// </summary>
        private Dispatcher dispatcher;
        private bool firstCall = true;

        #endregion variables

        public ComportTimer(Ixtera.GARVEREN.Settings.ISettingsManager settingsManager, VoidCallback initOpenButton, VoidCallback2Args updatePortList)
        {
            this.settingsManager = settingsManager;
            this.initOpenButton = initOpenButton;
            this.updatePortList = updatePortList;
            isInAction = false;
            dispatcher = Dispatcher.CurrentDispatcher;

            if (timerComPort == null)
            {
                // The first tick fires after 2 ms, and each tick then sets the interval to 2000
                // ms.
                timerComPort = new Timer(2.0)
                {
                    AutoReset = false
                };
                timerComPort.Elapsed += OnSetupComPorts;
            }
            timerComPort.Enabled = true;
        }

        private void OnSetupComPorts(object source, ElapsedEventArgs e)
        {
            isInAction = true;
            // Stopped while working so that a slow WMI query cannot let ticks overlap.
            timerComPort.Enabled = false;
            try
            {
            string[] portNames = SerialPort.GetPortNames();

            portNames = sortStrings(3, portNames);

            IStructuralEquatable equatablePortNames = portNames;
            // Structural equality compares the arrays element by element and relies on the sort
            // for a stable order; a null oldPortList marks the first scan.
            if (oldPortList == null || !equatablePortNames.Equals(oldPortList, StructuralComparisons.StructuralEqualityComparer))
            {
                // When every current port was already known, ports were only removed, so the
                // existing captions are trimmed instead of querying WMI again.
                if (!isSubsetOfOldPorts(portNames) || extPortList == null)
                {
                    extPortList = getExtendedPortNames(portNames);
                }
                else
                {
                    removeUnavailablePorts(portNames);
                }
                updatePorts(portNames);
            }

            // only first call
            if (firstCall)
            {
                // Queued after the list update posted in updatePorts, so it runs after the first
                // list reaches the UI.
                dispatcher.BeginInvoke(new Action(() =>
                {
                    initOpenButton();
                }));
                Logging.LogFile.WriteLine("End of setupComPorts");
                firstCall = false;
            }
            }
            finally
            {
            timerComPort.Interval = 2000;
            timerComPort.Enabled = true;
            isInAction = false;
            }
        }

        private bool isSubsetOfOldPorts(string[] portNames)
        {
            // Gives false when there is no earlier scan.
            bool result = false;
            if (oldPortList != null)
            {
                result = true;

                var l = new List<string>(oldPortList);
                foreach (string item in portNames)
                {
                    if (!l.Contains(item))
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        private void updatePorts(string[] portNames)
        {
            string _selectedPort = "";
            var ComPortList = new System.Collections.ObjectModel.ObservableCollection<string>();

            // Copied before portNames is reassigned to the captioned names below.
            oldPortList = portNames.Clone() as string[];

            portNames = extPortList.ToArray();
            Logging.LogFile.WriteLine("Portnames sorted:");
            Logging.LogFile.WriteArray(portNames, " - ");

            if (portNames.Length >= 1)
            {
                _selectedPort = portNames[0];
            }

            try
            {
                // If the read throws, prevPort keeps its earlier value.
                prevPort = settingsManager.ReadUserSetting<string>("PMT_ComPort");
            }
            catch (Exception) { }

            Logging.LogFile.WriteLine("Previous port read: " + prevPort);
            try
            {
                foreach (var item in portNames)
                {
                    ComPortList.Add(item);
                    // A prefix match ties the stored raw name to a captioned entry, e.g. "COM3"
                    // selects "COM3 - USB Serial Port"; without a match the first entry stays
                    // selected.
                    if (prevPort != null && prevPort.Length > 3 && (item == prevPort || item.StartsWith(prevPort + " ")))
                    {
                        _selectedPort = item;
                    }
                }
            }
            catch (Exception) { }

            Logging.LogFile.WriteLine("_selectedPort: " + _selectedPort);
            dispatcher.BeginInvoke(new Action(() =>
            {
                updatePortList(ComPortList, _selectedPort);
            }));
        }

        private void removeUnavailablePorts(string[] portNames)
        {
            var portList = new List<string>(portNames);

            var exclude = new List<string>();

            foreach (string item in extPortList)
            {
                // The first space-separated token is the raw port name, e.g. "COM3".
                string[] temp = item.Split(' ');
                if (temp.Length != 0)
                {
                    if (!portList.Contains(temp[0]))
                    {
                        exclude.Add(item);
                    }
                }
            }

            // Removal happens in a second loop because extPortList cannot change while it is being
            // enumerated.
            foreach (string item in exclude)
            {
                extPortList.Remove(item);
            }
        }

        private List<string> getExtendedPortNames(string[] portNames)
        {
            string[] extPortNames = (string[])portNames.Clone();

            // search for extensions
            try
            {
                // Plug-and-play devices whose caption names a COM port in parentheses, e.g. "USB
                // Serial Port (COM3)".
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT Caption FROM Win32_PnPEntity WHERE Caption LIKE '%(COM%'"))
                using (ManagementObjectCollection results = searcher.Get())
                {
                foreach (ManagementObject queryObj in results)
                {
                    ManagementObject mo = queryObj as ManagementObject;
                    string name = mo["Caption"].ToString();
                    if (name.Contains("(COM"))
                    {
                        //find and extend this name   
                        for (int i = 0; i < extPortNames.Length; i++)
                        {
                            string item = extPortNames[i];
                            // Matching with both parentheses keeps COM1 from matching a caption
                            // for COM10.
                            if (name.Contains("(" + item + ")"))
                            {
                                // Example: "USB Serial Port (COM3)" loses "(COM3)", is padded to
                                // 24 characters, cut to 23 and trimmed, giving "COM3 - USB Serial
                                // Port".
                                extPortNames[i] = item + " - " + name.Replace("(" + item + ")", "").PadRight(24).Remove(23).TrimEnd();
                            }
                        }
                    }
                }//foreach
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
            // If the query fails, names not extended yet stay raw.
            return new List<string>(extPortNames);
        }

        /// <summary>
        /// Selection sort by the number after the first three characters. Each pass takes the
        /// smallest number and overwrites it in the input with COM255, so it is not picked again.
        /// For example, COM10, COM3, COM1 becomes COM1, COM3, COM10.
        /// </summary>
        private string[] sortStrings(Int16 start, string[] portNames)
        {
            string[] tmp = new string[portNames.Length];
            Int16 cur = 0;
            Int16 ind = 0;
            for (Int16 cnt = 0; cnt < portNames.Length; cnt++)
            {
                Int16 num = Int16.MaxValue;

                ind = 0;
                Int16 count = 0;
                foreach (var item in portNames)
                {
                    var cur_num2 = Convert.ToInt16(item.Substring(3));

                    if (cur_num2 < num)
                    {
                        num = cur_num2;
                        count = ind;
                    }
                    ind++;
                }
                tmp[cur++] = portNames[count];
                portNames[count] = "COM" + Int16.MaxValue;
            }
            return tmp;
        }
    }
}
