using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;


namespace MyScale
{
    #region no_pe300_support

    /// <summary>
    /// Class that manages the communication between Multicount and Microsoft Windows Scale driver
    /// </summary>
    internal class Scale
    {
        private int scaleHnd = 0;
        private string comPortAct = "";
        private bool inCommunication = false;

        // save actual independent from port scale settings?
        private bool saveOptions = false;

        private SemaphoreSlim _mutex = new SemaphoreSlim(1);

        /// <summary>
        /// Default constructor, initializes class variables
        /// </summary>
        public Scale()
        {
            scaleHnd = 0;
            comPortAct = "";
        }

        /// <summary>
        /// Default destructor, closes scale port
        /// </summary>
        ~Scale()
        {
            // The finalizer releases the driver handle if the owner never called close.
            close();
        }

        /// <summary>
        /// Open the communication port and put it to class variable scaleHnd
        /// </summary>
        /// <param name="comPort">Windows port name </param>
        /// <returns>returns 1 on success, else negativ error</returns>
        public async Task<int> open(string comPort)
        {
            int handle = 0;

            // An empty port name returns -100 without touching the driver or any current
            // connection.
            if (comPort == "") // not defined in xml
            {
                return -100;
            }

            // port changed, close and reopen
            if (comPort != comPortAct)
            {
                close();
            }

            // When the port is already open, no driver call is made and 0 is returned, not the
            // handle.
            if (this.scaleHnd == 0)
            {
                try
                {
                    // The flag is only reset on the normal path. If the driver throws, it stays
                    // true.
                    inCommunication = true;
                    handle = await Task<int>.Factory.StartNew(() => DllWrapper.Scal_cli.ScaleOpen(comPort, "/P ox+0c7Z5"));

                    inCommunication = false;

                    // A negative handle is passed back to the caller unchanged and leaves the
                    // class closed.
                    if (handle < 0)
                    {
                        Console.WriteLine("Open error: " + handle);
                    }
                    else
                    {
                        Console.WriteLine("Open OK, handle: " + handle);
                        // The handle and port are stored only together, on success, so isOpen and
                        // the port comparison stay consistent.
                        this.scaleHnd = handle;
                        comPortAct = comPort;
                    }

                }
                catch (Exception ex)
                {
                    // An exception leaves the handle at 0, so the method returns 0 and the port
                    // stays closed.
                    Console.WriteLine("exception while opening the scale: {0}", ex);
                }
            }
            return handle;
        }


        /// <summary>
        /// Check whether scale port is open
        /// </summary>
        /// <returns>true on success else false</returns>
        public bool isOpen()
        {
            // A zero handle is the only sign of a closed port, and open stores only positive or
            // zero handles.
            if (this.scaleHnd == 0)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Closes communication port
        /// </summary>
        /// <returns>returns 1 on success, else negativ error</returns>
        public scaleError close()
        {
            try
            {
                // The handle is closed only when nonzero, so repeated calls do not reach the
                // driver.
                if (this.scaleHnd != 0) // close if open
                {
                    DllWrapper.Scal_cli.ScaleClose(this.scaleHnd);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("exception while closing the scale: {0}", ex);
            }
            // The state is reset even if the driver close throws, so the next open always reopens
            // the port. The result is always SUCCESS.
            this.scaleHnd = 0;
            comPortAct = "";
            return scaleError.SUCCESS;
        }


        /// <summary>
        /// Sends command to read Option (resolution, filter weighing/counting ...) 
        /// </summary>
        /// <param name="para">WP command</param>
        /// <returns>scaleError (success on success) and all options on success as bit wise int</returns>
        public async Task<scaleValue> readMenuOption(string para)
        {
            scaleValue retval = default(scaleValue);

            StringBuilder response = new StringBuilder(80);
            scaleError ret = await this.doCommand("BS;O;" + para, response);
            retval.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                //BS;O;WO=30;WN=00000000000000001100001000001001;
                string sBin = getAnswer(response.ToString(), 2); // bit pos 1,2,3,4  are set if counting works, rest counting not supported
                int val = 0;
                // Parses the binary string with the rightmost character as bit 0. For example
                // "1001" gives 9. Characters other than '1' leave their bit clear.
                for (int i = 0; i < sBin.Length; i++)
                {
                    if (sBin[sBin.Length - i - 1] == '1') val |= 1 << i;
                }
                retval.v32 = val;
            }
            return retval;
        }


        /// <summary>
        /// Sends command to read Setting (filter, resolution for Weighing or Counting ...) 
        /// </summary>
        /// <param name="para">WP command</param>
        /// <returns>scaleError (success on success) and dialog focus on success as int</returns>
        public async Task<scaleValue> readMenuSetting(string para)
        {
            scaleValue retval = default(scaleValue);

            StringBuilder response = new StringBuilder(80);
            scaleError ret = await this.doCommand("BS;R;" + para, response);
            retval.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                //BS;R;WS=1;
                string sInt = getAnswer(response.ToString(), 2);
                // Throws if the field is not a whole number in the Int16 range.
                short val = Convert.ToInt16(sInt);
                retval.v16 = val;
            }
            return retval;
        }


        /// <summary>
        /// Sends command to change a Setting (filter, resolution for Weighing or Counting ...)
        /// </summary>
        /// <param name="para">WP command</param>
        /// <returns>scaleError (success on success)</returns>
        public async Task<scaleError> writeMenuSetting(string para, int value)
        {
            scaleError retval; 

            StringBuilder response = new StringBuilder(80);
            scaleError ret = await this.doCommand("BS;W;" + para + ";" + value, response);
            retval = ret;
            // Only a setting that was written successfully marks the settings as needing to be
            // stored.
            if (ret == scaleError.SUCCESS) saveOptions = true; // autostore activ

            return retval;
        }


        /// <summary>
        /// Sends command to tare the scale
        /// </summary>
        /// <returns>scaleError (success on success)</returns>
        public async Task<scaleValue> doTare()
        {
            scaleValue retval = default(scaleValue);
            StringBuilder response = new StringBuilder(80);
            scaleError ret = await this.doCommand("T;S", response);
            retval.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                string answer = getAnswer(response.ToString(), 2); // "T" or "TI"
            }
            return retval;
        }


        /// <summary>
        /// Sends command to get the Scale respectively scale calibration status
        /// </summary>
        /// <returns>scaleError (CAL_NOT_ACTIVE or CAL_ACTIVE) on success</returns>
        public async Task<scaleValue> getCalStatus()
        {
            scaleValue retval = default(scaleValue);
            StringBuilder response = new StringBuilder(80);
            scaleError ret = await this.doCommand("S;BC", response);
            retval.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                //S;BC;1 cal required
                string number = getAnswer(response.ToString(), 3);
                // Only the exact field "1" means calibration is required. Any other value,
                // including an empty field, maps to CAL_NOT_ACTIVE.
                if (number.Equals("1")) retval.result = scaleError.CAL_ACTIVE;
                else retval.result = scaleError.CAL_NOT_ACTIVE;
            }
            return retval;
        }

        /// <summary>
        /// Sends command to do the calibration
        /// </summary>
        /// <returns>scaleError (e.g. success on success)</returns>
        public async Task<scaleValue> doCal()
        {
            scaleValue retval = default(scaleValue);
            StringBuilder response = new StringBuilder(80);

            // first check calibration status
            scaleValue status = await this.getCalStatus();

            scaleError ret;
            if (status.result == scaleError.CAL_ACTIVE) // Cal required
            {
                ret = await this.doCommand("C;BC", response); // Cal
                retval.result = ret;
            }
            else
            {
                ret = await this.doCommand("BC", response); // Balance command
                retval.result = ret;
            }
            // v16 stays 0 unless the command succeeded and the second status query still reports
            // CAL_ACTIVE.
            retval.v16 = 0;
            if (ret == scaleError.SUCCESS)
            {
                // after calibration execution ask again the calibration state
                string answer = getAnswer(response.ToString(), 2); // BC or BCI
                // The status is read again after the command, and v16 reflects that second
                // reading.
                status = await this.getCalStatus();
                if (status.result == scaleError.CAL_ACTIVE)
                    retval.v16 = 1; // result 1 means cal was done, 0 no cal was required
            }
            return retval;
        }

        /// <summary>
        /// Sends command to toggle between display units
        /// </summary>
        /// <returns>scaleError (e.g. success) and dialog focus on success as int (0=Weighing, 1=Counting, 2=qualified weighing)</returns>
        public async Task<scaleValue> toggleUnit()
        {
            scaleValue retval = default(scaleValue);
            StringBuilder response = new StringBuilder(80);
            // first ask for current display unit

            scaleError ret = await this.doCommand("US;R", response);
            retval.result = ret;
            // Starts at 1, so a successful read is required before anything is written. On a
            // failed read the unit stays unchanged and the error is returned.
            short sInt = 1;
            if (retval.result == scaleError.SUCCESS)
            {
                string val = getAnswer(response.ToString(), 2);
                //10;M
                sInt = Convert.ToInt16(val);
            }
            if (retval.result == scaleError.SUCCESS)
            {
                // change display unit NW->PCS->NW initial set to NW
                ret = await this.doCommand("US;W;" + (sInt == 1 ? 2 : 1), response);
                retval.result = ret;
                if (retval.result == scaleError.SUCCESS)
                {
                    string val = getAnswer(response.ToString(), 2);
                }
            }
            return retval;
        }


        /// <summary>
        /// Sends command to get Scale model number as string
        /// </summary>
        /// <returns>number as string on success, or empty string</returns>
        public async Task<scaleValue> getModel()
        {
            scaleValue retval = default(scaleValue);
            StringBuilder response = new StringBuilder(80);
            retval = default(scaleValue);
            scaleError ret = await this.doCommand("SI;M", response);
            retval.result = ret;
            if (retval.result == scaleError.SUCCESS)
            {
                retval.s = getAnswer(response.ToString(), 2);
            }
            return retval;
        }


        /// <summary>
        /// Sends command to get Scale serial number as string
        /// </summary>
        /// <returns>answer as string (serial number) on success, else empty string</returns>
        public async Task<scaleValue> getSerialNo()
        {
            scaleValue retval = default(scaleValue);
            StringBuilder response = new StringBuilder(80);
            scaleError ret = await this.doCommand("SI;N", response);
            retval = default(scaleValue);
            retval.result = ret;
            if (retval.result == scaleError.SUCCESS)
            {
                retval.s = getAnswer(response.ToString(), 2);
            }
            return retval;
        }

        /// <summary>
        /// Sends command to get Scale firmware version as string
        /// </summary>
        /// <returns>version as string on success, else empty string</returns>
        public async Task<scaleValue> getFirmwareVersion()
        {
            scaleValue retval = default(scaleValue);
            StringBuilder response = new StringBuilder(80);
            scaleError ret = await this.doCommand("SI;V;E", response);
            retval = default(scaleValue);
            retval.result = ret;
            if (retval.result == scaleError.SUCCESS)
            {
                retval.s = getAnswer(response.ToString(), 2);
            }
            return retval;
        }

        /// <summary>
        /// Sends command to get Scale driver version as string
        /// </summary>
        /// <returns>version as string on success, else empty string</returns>
        public async Task<scaleValue> getDriverVersion()
        {
            scaleValue retval = default(scaleValue);
            StringBuilder response = new StringBuilder(80);
            scaleError ret = await this.doCommand("SI;D", response);
            retval = default(scaleValue);
            retval.result = ret;
            if (retval.result == scaleError.SUCCESS)
            {
                retval.s = getAnswer(response.ToString(), 2);
            }
            return retval;
        }

        /// <summary>
        /// Sends command to get string for selectable counting piece weights
        /// </summary>
        /// <returns>string for selectable counting piece weights on success, else enpty string</returns>
        public async Task<scaleValue> readIntroString()
        {
            scaleValue retval = default(scaleValue);
            StringBuilder response = new StringBuilder(80);
            scaleError ret = await this.doCommand("SS;R;I", response);

            retval.result = ret;
            if (retval.result == scaleError.SUCCESS)
            {
                retval.s = getAnswer(response.ToString(), 2);
            }
            return retval;
        }



        /// <summary>
        /// Sends command to set string for selectable counting piece weights
        /// </summary>
        /// <returns>scaleError (success on success) else error</returns>
        public async Task<scaleError> writeIntroString(string para)
        {
            scaleError retval;
            StringBuilder response = new StringBuilder(80);
            // The caller's text is appended unchanged as the last field. A ';' inside it would add
            // fields to the command.
            scaleError ret = await this.doCommand("SS;W;I;" + para, response);

            retval = ret;
            return retval;
        }

        
        /// <summary>
        /// Sends command to save the Scale settings changed by Multicount (dialog focus, toggle units, intro string counting pcs)
        /// </summary>
        /// <returns>scaleError (success on success), else error</returns>
        public async Task<scaleError> saveMenuSettings()
        {
            scaleError retval;
            StringBuilder response = new StringBuilder(80);
            scaleError ret = default(scaleError);

            // The store result is what gets returned. The restart that follows is sent regardless,
            // and its outcome is ignored.
            ret = await this.doCommand("SC;S", response);
            await this.doCommand("SD;R", response); // restart


            retval = ret;
            return retval;
        }


        /// <summary>
        /// Sends command to reset all scale settings to factory settings (works not with Multicount yet, not used for now)
        /// </summary>
        /// <returns>scaleError (success on success), else error</returns>
        public async Task<scaleError> restoreMenuFactorySettings()
        {
            scaleError retval;
            StringBuilder response = new StringBuilder(80);
            scaleError ret = default(scaleError);

            // The reset result is returned. The restart result is ignored.
            ret = await this.doCommand("SC;R", response);
            await this.doCommand("SD;R", response); // restart


            retval = ret;
            return retval;
        }

        /// <summary>
        /// Sends command to set and save a single Scale option via non-volatile memory
        /// </summary>
        /// <param name="para">WP command</param>
        /// <returns>scaleError (success on success), else error</returns>
        public async Task<scaleError> writeMenuOption(string para, int val)
        {
            scaleError retval;
            StringBuilder response = new StringBuilder(80);
            // Unlike writeMenuSetting, this write does not mark the settings as needing to be
            // stored.
            scaleError ret = await this.doCommand("BS;W;" + para + ";" + val, response);
            retval = ret;
            return retval;
        }

        /// <summary>
        /// Sends command to get weight from Scale
        /// </summary>
        /// <returns>answer string on success, else empty string</returns>
        public async Task<scaleValue> getWeight()
        {
            StringBuilder response = new StringBuilder(80);
            scaleValue ret = default(scaleValue);
            ret.s = "";
            ret.result =  await this.doCommand("W", response);

            // On ED and EF the raw reply is also returned, so the caller can read the device's
            // error text. For other failures s stays empty rather than null.
            if (ret.result == scaleError.SUCCESS || ret.result == scaleError.ERROR_FATAL || ret.result == scaleError.ERROR_DEVICE)
            {
                ret.s = response.ToString();
            }
            return ret;
        }


        /// <summary>
        /// Sends command to Scale
        /// </summary>
        /// <param name="command">scale command as string</param>
        /// <param name="response">response from scale</param>
        /// <returns>scaleError (success on success), else error</returns>
        private async Task<scaleError> doCommand(string command, StringBuilder response)
        {
            // A zero handle means the port is not open; no driver call is made.
            if (this.scaleHnd == 0)
            {
                return scaleError.ERROR_NOT_OPENED;
            }

            // send command
            scaleError retval = default(scaleError);

            int ret = -1;
            // Waited asynchronously so the UI thread is not blocked while another command holds
            // the port. Release in finally keeps the semaphore usable even when the driver throws.
            await this._mutex.WaitAsync();
            try
            {
                // The driver call blocks, so it runs on a worker task. The semaphore lets only one
                // command use the handle at a time, so replies from two callers cannot interleave
                // on the port.
                ret = await Task<int>.Factory.StartNew(() => DllWrapper.Scal_cli.ScaleCommand(this.scaleHnd, command, response));
                Debug.WriteLine("Command: " + command + " returned: " + response.ToString().TrimEnd('\r'));
            }
            catch (Exception ex)
            {
                Console.WriteLine("exception while writing to the scale: {0}", ex);
            }
            finally
            {
                 _mutex.Release();
            }
            retval = scaleError.ERROR_COMMAND;
            // A positive driver result means a reply arrived. Zero, a negative value or an
            // exception leaves ERROR_COMMAND.
            if (ret > 0)
            {
                retval = scaleError.SUCCESS;
                // check for right command response
                string[] parts = response.ToString().Split(';');
                // The balance echoes the command code as the first field. For "BS;R;WS" the code
                // is "BS", and a reply "BS;R;WS=1;" counts as a match.
                string reponseCode = parts[0].TrimEnd('\r'); // Sample: C;BC;... 

                string[] parts2 = command.Split(';');
                string commandCode = parts2[0].TrimEnd('\r'); // Sample: BC=Balance command

                // compare
                if (!commandCode.Equals(reponseCode))
                {
                    // A reply starting with "ED" or "EF" instead of the echo is reported as a
                    // device or fatal error. Any other mismatch is ERROR_OTHER.
                    if (reponseCode.CompareTo("ED") == 0) retval = scaleError.ERROR_DEVICE;
                    else if (reponseCode.CompareTo("EF") == 0) retval = scaleError.ERROR_FATAL;
                    else retval = scaleError.ERROR_OTHER;
                }
            }
            return retval;
        }

        /// <summary>
        /// pos is 1-based and the reply is split on ';'. For "S;BC;1" and pos 3 the result is "1".
        /// If there are fewer fields, it returns an empty string, and carriage returns are always
        /// stripped.
        /// </summary>
        private string getAnswer(string bufferString, short pos)
        {
            string retval = "";
            string[] answer_parts = bufferString.Split(';');
            if (answer_parts.Length >= pos)
            {
                retval = answer_parts[pos - 1];
            }
            retval = retval.Replace("\r", "");
            return retval;
        }


    }
    #endregion
}
