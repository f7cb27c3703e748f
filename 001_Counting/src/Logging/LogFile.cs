/*
 * Appends protocol lines to a file in the temp folder, but only when the ini file's section named
 * after the caller turns protocol on. Init must run first: it fixes the file name once, rereads
 * the ini setting and writes a header; until then WriteLine and WriteArray write nothing.
 */
using System;
using System.IO;

namespace Logging
{
    static class LogFile
    {
        private const string IniFileName = "srvcom.ini";
        private static bool m_protocolEnabled = false;
        private static string m_fileName = "";
        private static string m_Name="";

        public static void Init(string name)
        {
            Console.WriteLine("Start Init(\"" + name + "\")");
            // Only the first call sets the file and section names; later calls with another name
            // keep the first ones.
            if (String.IsNullOrEmpty(m_fileName))
            {
                m_Name = name;
                m_fileName = Path.GetTempPath() + name + ".pro";
            }
            checkIfProtocolEnabled();
            WriteLine("\n--------------------------------------------------------------");
            WriteLine("Protocol started: " + DateTime.Now.ToShortDateString() + " - " + DateTime.Now.ToLongTimeString());
            WriteLine("--------------------------------------------------------------");
            Console.WriteLine("End Init()");
        }

        public static void WriteLine(string s)
        {
            if (m_protocolEnabled)
            {
                try
                {
                    // Opened in append mode for each line, so every write reopens and closes the
                    // file.
                    using (var sw = new StreamWriter(m_fileName, true))
                    {
                        sw.WriteLine(s);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Writing to the file \"" + m_fileName + "\" failed: {0}", ex.ToString());
                }
            }
        }

        public static void WriteArray (string[] array, string prefix="")
        {
            foreach (string s in array)
            {
                WriteLine (prefix + s);
            }
        }

        private static void checkIfProtocolEnabled()
        {
            string line;
            bool inPart = false;
            // Reset first so a missing or unreadable ini file leaves protocol off.
            m_protocolEnabled = false;
            try
            {
                using (StreamReader sr = new StreamReader(IniFileName))
                while ((line = sr.ReadLine()) != null)
                {
                    // A header naming m_Name opens the section; any other line with a bracket
                    // closes it, so a PROTOCOL=ON under another section is ignored.
                    if (line.Contains("[" + m_Name + "]"))
                    {
                        inPart = true;
                    }
                    else if (line.Contains("["))
                    {
                        inPart = false;
                    }
                    if (inPart && line.Contains("PROTOCOL=ON"))
                    {
                        m_protocolEnabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Opening the file \"" + IniFileName + "\" failed: {0}", ex.ToString());
            }
        }
    }
}
