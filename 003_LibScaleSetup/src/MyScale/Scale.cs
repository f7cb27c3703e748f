/*
 * Wraps one native scale-driver handle behind async methods that send text commands over the
 * serial link. open stores the handle and its port; every other request goes through doCommand.
 * doCommand runs the blocking driver call on a worker task, lets only one command run at a time,
 * and maps the reply's leading ';'-separated field to a scaleError. The public methods then pull
 * single reply fields out with getAnswer, using 1-based positions. Until open succeeds, every
 * command returns ERROR_NOT_OPENED.
 */
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MyScale
{
    class Scale
    {
        /// <summary>
        /// One-slot semaphore taken and released by doCommand, so driver commands from different
        /// callers run one after another.
        /// </summary>
        private SemaphoreSlim _mutex = new SemaphoreSlim(1);
        /// <summary>
        /// A handle of 0 means no connection; isOpen and doCommand both test for it.
        /// </summary>
        public Scale()
        {
            scaleHnd = 0;
            comPortAct = "";
        }

        /// <summary>
        /// Finalizer releases the driver handle if one is still held.
        /// </summary>
        ~Scale()
        {
            close();
        }

        /*
         * Open connection to a Scale, given by its com port number
         */
        public async Task<int> open(string comPort)
        {
            // An empty port name returns -100 without touching the current connection.
            if (comPort == "")
            {
                return -100;
            }
            // Switching to another port first closes the current handle. Asking again for the
            // same, already open port skips the driver open and returns 0, not the stored handle.
            if (comPort != comPortAct)
            {
                close();
            }

            int hnd = 0;
            if (scaleHnd == 0)
            {
                try
                {
                    inCommunication = true;
                    // The blocking driver open runs on a worker task so the caller's thread is not
                    // held up. The option string is passed through unchanged.
                    var scaleTask = Task.Factory.StartNew(() => { return DllWrapper.Scal_cli.ScaleOpen(comPort, "/P ox+0c7Z5"); });
                    await scaleTask;
                    hnd = scaleTask.Result;
                    inCommunication = false;
                    // A negative handle is an error code; it leaves scaleHnd and comPortAct as
                    // they were.
                    if (hnd < 0)
                    {
                        Console.WriteLine("Open error: " + hnd);
                    }
                    else
                    { 
                    Console.WriteLine("Open OK, handle: " + hnd);
                    scaleHnd = hnd;
                    comPortAct = comPort;
                    }
                }
                catch (Exception e)
                {
                    inCommunication = false;
                    Console.WriteLine("exception while opening the scale: {0}", e);
                    hnd = -(int)scaleError.ERROR_OPEN;
                }
            }

            return hnd;
        }

        /*
         * Check if the scale connection is open
         */
        public bool isOpen()
        {
            return scaleHnd != 0;
        }

        /* 
         * Close the scale connection
         */
        public scaleError close()
        {
            _mutex.Wait();
            try
            {
                // The driver close is called only when a handle is held. State is reset and
                // SUCCESS is returned even if that call throws.
                if (scaleHnd != 0)
                {
                    DllWrapper.Scal_cli.ScaleClose(scaleHnd);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("exception while closing the scale: {0}", e);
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
        /// Sends "BS;O;&lt;para&gt;" and packs the reply's second field, a string of '0'/'1'
        /// characters, into v32. The rightmost character is bit 0. Example: "0101" sets bits 0 and
        /// 2, giving 5. Any character other than '1' counts as 0.
        /// </summary>
        public async Task<scaleValue> readMenuOption(string para)
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleError ret = await doCommand("BS;O;" + para, RecBuffer);
            scaleValue v = new scaleValue();
            v.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                string value = getAnswer(RecBuffer.ToString(), 2);
                int intVal = 0;
                for (int i = 0; i < value.Length; i++)
                {
                    if (value[value.Length - i - 1] == '1')
                        intVal = intVal | (1 << i);
                }
                v.v32 = intVal;
            }
            return v;
        }
        /// <summary>
        /// Parses the second reply field with Convert.ToInt16. Text that is not a number throws out
        /// of the returned task instead of setting an error result.
        /// </summary>
        public async Task<scaleValue> readMenuSetting(string para)
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleError ret = await doCommand("BS;R;" + para, RecBuffer);
            scaleValue v = new scaleValue();
            v.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                short value = Convert.ToInt16(getAnswer(RecBuffer.ToString(), 2));
                v.v16 = value;
            }
            return v;
        }

        /// <summary>
        /// Writes value in decimal as "BS;W;&lt;para&gt;;&lt;value&gt;". The result is only the
        /// doCommand status.
        /// </summary>
        public async Task<scaleError> writeMenuSetting(string para, int value)
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleError ret = await doCommand("BS;W;" + para + ";" + value, RecBuffer);
            if (ret == scaleError.SUCCESS)
                saveOptions = true;
            return ret;
        }

        /*
         * Perform a tare with the scale
         */
        public async Task<scaleValue> doTare()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleError ret = await doCommand("T;S", RecBuffer);
            scaleValue v = new scaleValue();
            v.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                getAnswer(RecBuffer.ToString(), 2);
            }
            return v;
        }

        /// <summary>
        /// On success the result is never SUCCESS. A third reply field of "1" gives CAL_ACTIVE and
        /// anything else gives CAL_NOT_ACTIVE. A failed query passes the doCommand error through.
        /// </summary>
        public async Task<scaleValue> getCalStatus()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleError ret = await doCommand("S;BC", RecBuffer);
            scaleValue v = new scaleValue();
            v.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                if (getAnswer(RecBuffer.ToString(), 3).Equals("1"))
                {
                    v.result = scaleError.CAL_ACTIVE;
                }
                else
                {
                    v.result = scaleError.CAL_NOT_ACTIVE;
                }
            }
            return v;
        }

        /// <summary>
        /// Toggles calibration: it sends "C;BC" when status reads CAL_ACTIVE and "BC" otherwise,
        /// including when the status query failed. v16 becomes 1 only if a second status query
        /// after a successful command reports CAL_ACTIVE.
        /// </summary>
        public async Task<scaleValue> doCal()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue v = await getCalStatus();
            scaleError ret;
            if (v.result == scaleError.CAL_ACTIVE)
            {
                ret = await doCommand("C;BC", RecBuffer);
            }
            else
            {
                ret = await doCommand("BC", RecBuffer);
            }
            v.result = ret;
            v.v16 = 0;
            if (ret == scaleError.SUCCESS)
            {
                getAnswer(RecBuffer.ToString(), 2);
                if ((await getCalStatus()).result == scaleError.CAL_ACTIVE)
                {
                    v.v16 = 1;
                }
            }
            return v;
        }

        /// <summary>
        /// Reads the current unit with "US;R" and writes the other one: 1 becomes 2, and any other
        /// value, for example 2 or 3, becomes 1. The write is skipped if the read failed.
        /// </summary>
        public async Task<scaleValue> toggleUnit()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue v = new scaleValue();
            scaleError ret;
            short unitVal = 1;

            ret = await doCommand("US;R", RecBuffer);
            v.result = ret;

            unitVal = 1;
            if (v.result == scaleError.SUCCESS)
            {
                unitVal = Convert.ToInt16(getAnswer(RecBuffer.ToString(), 2));
            }
            if (v.result == scaleError.SUCCESS)
            {
                ret = await doCommand("US;W;" + ((unitVal == 1) ? 2 : 1).ToString(), RecBuffer);
                v.result = ret;
                if (v.result == scaleError.SUCCESS)
                {
                    getAnswer(RecBuffer.ToString(), 2);
                }
            }
            return v;
        }

        /// <summary>
        /// getModel, getSerialNo, getFirmwareVersion and getDriverVersion all return the second
        /// reply field as text in v.s. On failure v.s is left unset.
        /// </summary>
        public async Task<scaleValue> getModel()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue v = new scaleValue();
            scaleError ret;

            ret = await doCommand("SI;M", RecBuffer);
            v.result = ret;
            if (v.result == scaleError.SUCCESS)
            {
                v.s = getAnswer(RecBuffer.ToString(), 2);
            }
            return v;
        }
        public async Task<scaleValue> getSerialNo()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue v = new scaleValue();
            scaleError ret;

            ret = await doCommand("SI;N", RecBuffer);
            v.result = ret;
            if (v.result == scaleError.SUCCESS)
            {
                v.s = getAnswer(RecBuffer.ToString(), 2);
            }
            return v;
        }
        public async Task<scaleValue> getFirmwareVersion()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue v = new scaleValue();
            scaleError ret;

            ret = await doCommand("SI;V;E", RecBuffer);
            v.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                v.s = getAnswer(RecBuffer.ToString(), 2);
            }
            return v;
        }
        public async Task<scaleValue> getDriverVersion()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue v = new scaleValue();
            scaleError ret;

            ret = await doCommand("SI;D", RecBuffer);
            v.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                v.s = getAnswer(RecBuffer.ToString(), 2);
            }
            return v;
        }

        public async Task<scaleValue> readIntroString()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue v = new scaleValue();
            scaleError ret;

            // Reads the start-up text; the second reply field becomes v.s.
            ret = await doCommand("SS;R;I", RecBuffer);
            v.result = ret;
            if (ret == scaleError.SUCCESS)
            {
                v.s = getAnswer(RecBuffer.ToString(), 2);
            }
            return v;
        }

        public async Task<scaleError> writeIntroString(string para)
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            // The text is appended to "SS;W;I;" as given, with no length or character check here.
            return await doCommand("SS;W;I;" + para, RecBuffer);
        }

        public async Task<scaleError> saveMenuSettings()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleError ret;

            // Only the "SC;S" status is returned; "SD;R" is always sent afterwards and its result
            // is ignored.
            ret = await doCommand("SC;S", RecBuffer);
            await doCommand("SD;R", RecBuffer);
            return ret;
        }

        public async Task<scaleError> restoreMenuFactorySettings()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleError ret;

            // Same pattern as saveMenuSettings: only the "SC;R" status counts, and "SD;R" always
            // follows.
            ret = await doCommand("SC;R", RecBuffer);
            await doCommand("SD;R", RecBuffer);
            return ret;
        }

        public async Task<scaleError> writeMenuOption(string para, int val)
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            // Sends the same "BS;W;" command form as writeMenuSetting, with val in decimal.
            return await doCommand("BS;W;" + para + ";" + val, RecBuffer);
        }

        /// <summary>
        /// Returns the whole raw reply rather than one field. It does so on SUCCESS and also on
        /// ERROR_FATAL or ERROR_DEVICE, so the error text reaches the caller. Other failures leave
        /// v.s as "".
        /// </summary>
        public async Task<scaleValue> getWeight()
        {
            StringBuilder RecBuffer = new StringBuilder(80);
            scaleValue v = new scaleValue();
            scaleError ret;

            v.s = "";
            ret = await doCommand("W", RecBuffer);
            v.result = ret;
            if (((v.result == scaleError.SUCCESS) || (v.result == scaleError.ERROR_FATAL) || (v.result == scaleError.ERROR_DEVICE)))
            {
                v.s = RecBuffer.ToString();
            }
            return v;
        }

        private async Task<scaleError> doCommand(string command, StringBuilder response)
        {
            // Returns before taking the semaphore, so a closed connection never waits.
            if (scaleHnd == 0)
            {
                return scaleError.ERROR_NOT_OPENED;
            }
            int outVal = -1;
            /* protect from two threaads execute that piece of code */
            await _mutex.WaitAsync().ConfigureAwait(false);
            try
            {
                // The semaphore is held across the awaited driver call and released in finally,
                // even if the driver throws.
                if (scaleHnd == 0)
                {
                    return scaleError.ERROR_NOT_OPENED;
                }
                var scaleTask = Task.Factory.StartNew(() => { return DllWrapper.Scal_cli.ScaleCommand(scaleHnd, command, response); });
                await scaleTask.ConfigureAwait(false);
                outVal = scaleTask.Result;
            }
            catch (Exception e)
            {
                Console.WriteLine("exception while writing to the scale: {0}", e);
            }
            finally
            {
                _mutex.Release();
            }
            // A driver return of zero or less, or an exception, gives ERROR_COMMAND. Otherwise the
            // reply's first field, with trailing CR removed, is compared with the command's first
            // field. An echo means SUCCESS, "ED" gives ERROR_DEVICE, "EF" gives ERROR_FATAL, and
            // anything else gives ERROR_OTHER. Example: command "SI;M" answered with a reply
            // starting "ED;" gives ERROR_DEVICE.
            scaleError ret = scaleError.ERROR_COMMAND;
            if (outVal > 0)
            {
                ret = scaleError.SUCCESS;
                string repResult = response.ToString().Split(';')[0].TrimEnd('\r');
                if (!command.Split(';')[0].TrimEnd('\r').Equals(repResult))
                {
                    if (repResult.CompareTo("ED") == 0)
                    {
                        ret = scaleError.ERROR_DEVICE;
                    }
                    else if (repResult.CompareTo("EF") == 0)
                    {
                        ret = scaleError.ERROR_FATAL;
                    }
                    else
                    {
                        ret = scaleError.ERROR_OTHER;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// pos is 1-based; callers pass 2 or 3. If the buffer has fewer fields the result is "".
        /// Every CR is removed from the chosen field. Example: "BS;0101\r" with pos 2 gives "0101".
        /// </summary>
        private string getAnswer(string bufferString, short pos)
        {
            string answ = "";
            string[] answList = bufferString.Split(';');
            if (answList.Length >= pos)
            {
                answ = answList[pos - 1];
            }
            answ = answ.Replace("\r", "");
            return answ;
        }

        /// <summary>
        /// Port of the current handle; "" whenever scaleHnd is 0.
        /// </summary>
        private int scaleHnd;
        private string comPortAct = "";
        private bool inCommunication;
        private bool saveOptions;
    }
}
