/*
 * Appends a text protocol to scal_net.pro in the temp folder, but only when srvcom.ini in the
 * working directory has PROTOCOL=ON inside a [scal_net] section. Init reads that setting into a
 * shared flag and writes a banner. WriteLine and WriteArray check the flag, so anything written
 * before Init is dropped.
 */
using System;
using System.IO;

namespace DllWrapper
{
  internal static class LogFile
  {
    private const string IniFileName = @"srvcom.ini";
    static private bool m_protocolEnabled = false;
    /// <summary>
    /// Empty means no path chosen yet; the first write while logging is enabled fills it in.
    /// </summary>
    static private string m_fileName = "";

    public static void Init()
    {
      Console.WriteLine("Start Init()");

      // The flag must be set before the banner lines, or they would be dropped.
      checkIfProtocolEnabled();
      WriteLine("\n--------------------------------------------------------------");
      WriteLine("Protocol started: " +
                DateTime.Now.ToShortDateString() + " - " + DateTime.Now.ToLongTimeString());
      WriteLine("--------------------------------------------------------------");

      Console.WriteLine("End Init()");
    }

    public static void WriteLine(string s)
    {
      if (m_protocolEnabled)
      {
        if (string.IsNullOrEmpty(m_fileName))
        {
          m_fileName = Path.GetTempPath() + "scal_net.pro";
        }

        try
        {
          // The file is opened in append mode and closed for each line, so every line reaches disk
          // at once.
          using (StreamWriter b = new StreamWriter(m_fileName, true))
          {
            b.WriteLine(s);
          }
        }
        catch (Exception e)
        {
          Console.WriteLine("Writing to the file \"" + m_fileName + "\" failed: {0}", e.ToString());
        }
      }
    }

    public static void WriteArray(string[] array, string prefix = "")
    {
      foreach (string s in array)
      {
        WriteLine(prefix + s);
      }
    }

    static private void checkIfProtocolEnabled()
    {
      string s;
      bool foundScalNet = false;

      // This is reset first, so a missing or unreadable ini leaves logging off.
      m_protocolEnabled = false;

      try
      {
        using (StreamReader a = new StreamReader(IniFileName))
        while ((s = a.ReadLine()) != null)
        {
          // Any other line containing "[" ends the section. For example, "[scal_net]" followed by
          // "PROTOCOL=ON" enables logging, but the same line under "[other]" does not. Once set,
          // the flag stays true for the rest of the file.
          if (s.Contains("[scal_net]")) foundScalNet = true;
          else if (s.Contains("[")) foundScalNet = false;
          if (foundScalNet && s.Contains("PROTOCOL=ON")) m_protocolEnabled = true;
        }
      }
      catch (Exception e)
      {
        Console.WriteLine("Opening the file \"" + IniFileName + "\" failed: {0}", e.ToString());
      }
    }
  }
}
