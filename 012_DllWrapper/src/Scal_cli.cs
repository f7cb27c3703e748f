/*
 * Wraps the native scale open, command and close entry points and logs each call through LogFile.
 * ScaleOpen initializes the log, so calls made before it are not recorded. Callers pass the handle
 * it returns to the other two methods.
 */
using System.Text;
using System.Runtime.InteropServices;
using DllWrapper;

namespace DllWrapper
{
  static public class Scal_cli
  {
    [DllImport(DllName.Name, EntryPoint = "scale_open")]
    static extern int scale_open(string comport, string modus);

    static public int ScaleOpen(string comport, string modus)
    {
      LogFile.Init();
      LogFile.WriteLine("Open: " + comport + ", Modus: " + modus);

      return scale_open(comport, modus);
    }

    [DllImport(DllName.Name, EntryPoint = "scale_command")]
    static extern int scale_command(int handle, string outdata, uint outcount,
                                    StringBuilder indata, uint maxdata, ref uint incount);

    static public int ScaleCommand(int handle, string senddata, StringBuilder recdata)
    {
      uint readCount = 0;

      // The builder's capacity tells the native side how much it may fill, and readCount receives
      // the amount actually read.
      int retVal = scale_command(handle, senddata, (uint)senddata.Length,
                                 recdata, (uint)recdata.Capacity, ref readCount);
      // Trims the builder to the received count. For example, a capacity of 256 with 12 read gives
      // a Length of 12.
      recdata.Length = (int)readCount;

      LogFile.WriteLine("ScaleCommand, Sent: " + senddata + ", Received: " + recdata +
                        ", Len=" + readCount + ", Cap: " + recdata.Capacity);

      return retVal;
    }

    [DllImport(DllName.Name, EntryPoint = "scale_close")]
    static extern int scale_close(int handle);

    static public int ScaleClose(int handle)
    {
      LogFile.WriteLine("Close");

      return scale_close(handle);
    }
  }
}
