using System;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using DllWrapper;
using Logging;


namespace Counting
{
    class Scale
    {
        private int scaleHnd;
        private bool inCommunication;
        private bool saveOptions;
        private string comPortAct = "";

        // use a SemaphoreSlim to synchronize access to async method
        // (otherwise a scale response can be passed to the wrong calling thread)
        private SemaphoreSlim _mutex = new SemaphoreSlim(1);  // 1 stands for 1 access for resource

        /// <summary>
        /// Constructor of the class Scale.
        /// </summary>
        public Scale()
        {
            scaleHnd = 0;
            comPortAct = "";
        }

        /// <summary>
        /// Destructor of the class Scale.
        /// </summary>
        ~Scale()
        {
            close();
        }

        /// <summary>
        /// Open the scale on the given COM-Port.
        /// </summary>
        /// <param name="comPort">(string) Comport name</param>
        /// <returns>(int) handle</returns>
        public async Task<int> open(string comPort)
        {
            if (comPort=="")
            {
                return  (int) scaleError.ERROR_ARGUMENT_INVALID;    // shortcut exit for invalid com port
            }
            if ( comPort != comPortAct)
            {
                close();
            }
            int hnd = scaleHnd;
            if (scaleHnd == 0)
            {
                try
                {
                    inCommunication = true;
                    Task<int> scaleTask = Task<int>.Factory.StartNew(() => Scal_cli.ScaleOpen(comPort, "/P ox+0c7Z5"));
                    await scaleTask;
                    hnd = scaleTask.Result;
                    inCommunication = false;

                    if (hnd < 0)
                    {
                        Console.WriteLine("Open error: " + hnd.ToString());
                        return hnd;    // shortcut exit for error
                    }
                    else
                    {
                        Console.WriteLine("Open OK, handle: " + hnd.ToString());
                        scaleHnd = hnd;
                        comPortAct = comPort;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("exception while opening the scale: {0}", ex);
                    inCommunication = false;
                    hnd = -(int) scaleError.ERROR_OPEN;
                }
            }
            return hnd;
        }

        /// <summary>
        /// Returns if the scale is open.
        /// </summary>
        /// <returns>(bool) true if open</returns>
        public bool isOpen()
        {
            if (scaleHnd == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Close the scale.
        /// </summary>
        public scaleError close()
        {
            _mutex.Wait();
            try
            {
                if (scaleHnd != 0)
                {
                    Scal_cli.ScaleClose(scaleHnd);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("exception while closing the scale: {0}", ex);
            }
            finally
            {
                scaleHnd = 0;
                comPortAct = "";
                _mutex.Release();
            }
            return scaleError.SUCCESS;
        }



        /// <summary>
        /// Read a menu option.
        /// </summary>
        /// <param name="para">(string) Name of option</param>
        /// <returns>(scaleValue) option-value</returns>
        public async Task<scaleValue> readMenuOption(string para)
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleError ret = await doCommand("BS;O;" + para, RecBuffer);
            scaleValue scalev = new scaleValue();
            scalev.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                string value = getAnswer(RecBuffer.ToString(), 2);
                if (value.CompareTo("#ERROR") == 0)
                {
                    scalev.result = scaleError.ERROR_FATAL;
                }
                else
                {
                    int i = 0;
                    for (int k = 0; k < value.Length; ++k)
                    {
                        if (value[value.Length - k - 1] == '1')
                        {
                            i |= 1 << k;
                        }
                    }
                    scalev.v32 = i;
                }
            }
            return scalev;
        }

        /// <summary>
        /// Read a menu setting.
        /// </summary>
        /// <param name="para">(string) Name of setting</param>
        /// <returns>(scaleValue) setting-value</returns>
        public async Task<scaleValue> readMenuSetting(string para)
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleError ret = await doCommand("BS;R;" + para, RecBuffer);             
            
            scaleValue scalev = new scaleValue();
            scalev.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                string value = getAnswer(RecBuffer.ToString(), 2);
                if (value.CompareTo("#ERROR") == 0)
                {
                    scalev.result = scaleError.ERROR_FATAL;
                }
                else
                {
                    short i = Convert.ToInt16(value);
                    scalev.v16 = i;
                }
            }
            return scalev;
        }

        /// <summary>
        /// Write a menu setting.
        /// </summary>
        /// <param name="para">(string) Name of setting</param>
        /// <param name="value">(int) setting-value</param>
        /// <returns>(scaleError) response code</returns>
        public async Task<scaleError> writeMenuSetting(string para, int value)
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleError ret = await doCommand("BS;W;" + para + ";" + value.ToString(), RecBuffer);
            if (ret == scaleError.SUCCESS)
            {
                saveOptions = true;
            }
            return ret;
        }

        /// <summary>
        /// Clears the weight (Tare).
        /// </summary>
        /// <returns>(scaleValue) response code</returns>
        public async Task<scaleValue> doTare()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleError ret = await doCommand("T;S", RecBuffer);
            scaleValue result = new scaleValue();
            result.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                string value = getAnswer(RecBuffer.ToString(), 2);
                if (value.CompareTo("#ERROR") == 0)
                {
                    result.result = scaleError.ERROR_FATAL;
                }
            }

            return result;
        }

        /// <summary>
        /// Get the calibration status.
        /// </summary>
        /// <returns>(scaleValue) response code 
        ///          (boolean) calibration status</returns>
        public async Task<scaleValue> getCalStatus()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleError ret = await doCommand("S;BC", RecBuffer);
            scaleValue scalev = new scaleValue();
            scalev.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                string value = getAnswer(RecBuffer.ToString(), 3);
                if (value.CompareTo("#ERROR") == 0)
                {
                    scalev.result = scaleError.ERROR_FATAL;
                }
                else
                {
                    if (value=="1")
                    {
                        scalev.result = scaleError.CAL_ACTIVE;
                    } 
                    else
                    {
                        scalev.result = scaleError.CAL_NOT_ACTIVE;
                    }
                }
            }
            return scalev;
        }

        /// <summary>
        /// Do a calibration if necessary.
        /// </summary>
        /// <returns>(scaleValue) response code
        ///          (boolean) calibration performed</returns>
        public async Task<scaleValue> doCal()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue scalev = await getCalStatus();
            scaleError ret;
            if ( scalev.result == scaleError.CAL_ACTIVE )
            {
                ret = await doCommand("C;BC", RecBuffer);
            }
            else
            {
                ret = await doCommand("BC", RecBuffer);
            }
            scalev.result = ret;
            scalev.v16 = 0;
            if (ret == scaleError.SUCCESS)
            {
                string value = getAnswer(RecBuffer.ToString(), 2);
                if (value.CompareTo("#ERROR") == 0)
                {
                    scalev.result = scaleError.ERROR_FATAL;
                }
                else
                {
                    if ((await getCalStatus()).result == scaleError.CAL_ACTIVE)
                    {
                        scalev.v16 = 1;
                    }
                    else
                    {
                        scalev.v16 = 0;
                    }
                }
            }
            return scalev;
        }

        /// <summary>
        /// Toggle the weighing unit.
        /// </summary>
        /// <returns>(scaleValue) response code
        ///          (int) unit as integer: 1 = kg or 2 = lb</returns>
        public async Task<scaleValue> toggleUnit()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue scalev = new scaleValue();

            scaleError ret = await doCommand("US;R", RecBuffer);
            scalev.result = ret;
            short value = 1;
            if (scalev.result == scaleError.SUCCESS)
            {
                string val = getAnswer(RecBuffer.ToString(), 2);
                if (val.CompareTo("#ERROR") == 0)
                {
                    scalev.result = scaleError.ERROR_FATAL;
                    return scalev;
                }
                else
                {
                    value = Convert.ToInt16(val);
                }
            }

            if (scalev.result == scaleError.SUCCESS)
            {
                ret = await doCommand("US;W;" + (value == 1 ? 2 : 1).ToString(), RecBuffer);
                scalev.result = ret;
                if (scalev.result == scaleError.SUCCESS)
                {
                    if (getAnswer(RecBuffer.ToString(), 2).CompareTo("#ERROR") == 0)
                    {
                        scalev.result = scaleError.ERROR_FATAL;
                    }
                    else
                    {
                        scalev.v32 = (value == 1 ? 2 : 1);
                    }
                }
            }
            return scalev;
        }

        /// <summary>
        /// Read the scale model.
        /// </summary>
        /// <returns>(scaleValue) response code
        ///          (string) scale model</returns>
        public async Task<scaleValue> getModel()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue scalev = new scaleValue();
            scaleError ret = await doCommand("SI;M", RecBuffer);
            scalev.result = ret;
            if (scalev.result == scaleError.SUCCESS)
            {
                scalev.s = getAnswer(RecBuffer.ToString(), 2);
                if (scalev.s.CompareTo("#ERROR") == 0)
                {
                    scalev.result = scaleError.ERROR_FATAL;
                    scalev.s = "";
                }
            }
            return scalev;
        }

        /// <summary>
        /// Read the scale serial number.
        /// </summary>
        /// <returns>(scaleValue) response code
        ///          (string) scale serial number</returns>
        public async Task<scaleValue> getSerialNo()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue scalev = new scaleValue();
            scaleError ret = await doCommand("SI;N", RecBuffer);
            scalev.result = ret;
            if (scalev.result == scaleError.SUCCESS)
            {
                scalev.s = getAnswer(RecBuffer.ToString(), 2);
                if (scalev.s.CompareTo("#ERROR") == 0)
                {
                    scalev.result = scaleError.ERROR_FATAL;
                    scalev.s = "";
                }
            }
            return scalev;
        }

        /// <summary>
        /// Read the scale firmware version.
        /// </summary>
        /// <returns>(scaleValue) response code
        ///          (string) scale main firmware version</returns>
        public async Task<scaleValue> getFirmwareVersion()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue scalev = new scaleValue();
            scaleError ret = await doCommand("SI;V;E", RecBuffer);
            scalev.result = ret;
            if (scalev.result == scaleError.SUCCESS)
            {
                scalev.s = getAnswer(RecBuffer.ToString(), 2);
                if (scalev.s.CompareTo("#ERROR") == 0)
                {
                    scalev.result = scaleError.ERROR_FATAL;
                    scalev.s = "";
                }
            }
            return scalev;
        }

        /// <summary>
        /// Read the scale driver version.
        /// </summary>
        /// <returns>(scaleValue) response code
        ///          (string) scale driver</returns>
        public async Task<scaleValue> getDriverVersion()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue scalev = new scaleValue();
            scaleError ret = await doCommand("SI;D", RecBuffer);
            scalev.result = ret;
            if (scalev.result == scaleError.SUCCESS)
            {
                scalev.s = getAnswer(RecBuffer.ToString(), 2);
                if (scalev.s.CompareTo("#ERROR") == 0)
                {
                    scalev.result = scaleError.ERROR_FATAL;
                    scalev.s = "";
                }
            }
            return scalev;
        }

        /// <summary>
        /// Read the scale intro-string.
        /// </summary>
        /// <returns>(scaleValue) response code
        ///          (string) intro-string</returns>
        public async Task<scaleValue> readIntroString()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue scalev = new scaleValue();
            scaleError ret = await doCommand("SS;R;I", RecBuffer);
            scalev.result = ret;
            if (scalev.result == scaleError.SUCCESS)
            {
                scalev.s = getAnswer(RecBuffer.ToString(), 2);
                if (scalev.s.CompareTo("#ERROR") == 0)
                {
                    scalev.result = scaleError.ERROR_FATAL;
                    scalev.s = "";
                }
            }
            return scalev;
        }


        /// <summary>
        /// Write scale intro-string.
        /// </summary>
        /// <param name="para">(string) intro-string</param>
        /// <returns>(scaleError) response code</returns>
        public async Task<scaleError> writeIntroString(string para)
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            return await doCommand("SS;W;I;" + para, RecBuffer);
        }

        /// <summary>
        /// Save scale menu settings.
        /// </summary>
        /// <returns>(scaleError) response code</returns>
        public async Task<scaleError> saveMenuSettings()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            return await doCommand("SC;S", RecBuffer); 
        }

        /// <summary>
        /// Restore scale menu settings from factory.
        /// </summary>
        /// <returns>(scaleError) response code</returns>
        public async Task<scaleError> restoreMenuFactorySettings()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            return await doCommand("SC;R", RecBuffer); 
        }

        /// <summary>
        /// Write a menu option (value++32).
        /// </summary>
        /// <param name="para">(string) option name</param>
        /// <param name="val">(int) value</param>
        /// <returns>(scaleError) response code</returns>
        public async Task<scaleError> writeMenuOption(string para, int val)
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            return await doCommand("BS;W;" + para + ";" + val.ToString(), RecBuffer);
        }

        /// <summary>
        /// Read the current weighing value.
        /// </summary>
        /// <returns>(scaleValue) response code
        ///          (string) weigh value, empty if unsuccessful</returns>
        public async Task<scaleValue> getWeight()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue scalev = new scaleValue();
            scalev.s = "";
            scaleError ret = await doCommand("W", RecBuffer);
            scalev.result = ret;
            if (scalev.result == scaleError.SUCCESS)
            {
                scalev.s = RecBuffer.ToString();
            }
            return scalev;
        }

       
        /// <summary>
        /// Executes a command in the LE range.
        /// </summary>
        /// <param name="command">Command (from LE manual).</param>
        /// <param name="response">Success or error message of the scale.</param>
        /// <returns>(scaleError)Code defined in SCALEERRORS.INC.</returns>
        private async Task<scaleError> doCommand(string command, StringBuilder response)
        {
            if (scaleHnd == 0)
            {
                return scaleError.ERROR_NOT_OPENED;
            }
            int err = -1;
            await _mutex.WaitAsync().ConfigureAwait(false);

            try
            {
                if (scaleHnd == 0)
                {
                    return scaleError.ERROR_NOT_OPENED;
                }
                Task<int> scaleTask = Task<int>.Factory.StartNew(() => Scal_cli.ScaleCommand(scaleHnd, command, response));
                await scaleTask.ConfigureAwait(false);
                err = scaleTask.Result;
                Console.WriteLine("Command: " + command + " returned: " + response.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine("exception while writing to the scale: {0}", ex);
            }
            finally
            {
                _mutex.Release();    // release thread synchronization!
            }

            if (err <= 0)
            {
                return scaleError.ERROR_NO_WEIGHING_RESULT;   // weighing result available instead of a answer
            }
            else
            {
                return scaleError.SUCCESS;  // answer is SUCCESS   
            }
        }

        /// <summary>
        /// Returns the corresponding separated field in the string buffer.
        /// </summary>
        /// <param name="bufferString">(string) buffer string</param>
        /// <param name="pos">(short) corresponding fild</param>
        /// <returns>(string) content of field</returns>
        string getAnswer(string bufferString, short pos)
        {
            string ana = "";
            string[] sep = bufferString.Split(';');
            if (sep.Length >= pos)
            {
                ana = sep[pos - 1];
            }
            string ack = sep[0];
            if (ack.CompareTo("ED") == 0 || ack.CompareTo("EF") == 0)
            {
                ana = "#ERROR";
            }
            ana = ana.Replace("\r", "");		// remove cr
            return ana;
        }
    }
}
