/*
 * Appends text lines to a file in the temp folder named after the caller-supplied name. Writing
 * happens only when srvcom.ini in the working directory has PROTOCOL=ON inside a section titled
 * with that name. Init must run first: it fixes the file name, reads the ini and writes a header.
 * Before Init, WriteLine and WriteArray do nothing because logging starts disabled.
 */
using System;
using System.IO;

namespace Logging
{
    static class LogFile
    {
        static bool m_protocolEnabled = false;
        static string m_fileName = "";
        static string m_Name = "";
        const string IniFileName = "srvcom.ini";
        
        public static void Init(string name)
        {
            Console.WriteLine("Start Init(\"" + name + "\")");
            // Only the first Init sets the name and file. Later calls keep them but re-read the
            // ini. Example: name "ScaleSetup" gives "<temp path>ScaleSetup.pro".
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
            if (!m_protocolEnabled)
                return;

            try
            {
                // The file is opened in append mode and closed for each line. Failures go to the
                // console and are not thrown.
                using (StreamWriter w = new StreamWriter(m_fileName, true))
                {
                    w.WriteLine(s);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Writing to the file \"" + m_fileName + "\" failed: {0}", e.ToString());
            }
        }

        public static void WriteArray(string [] array, string prefix="")
        {
            foreach (var line in array)
                WriteLine(prefix + line);
        }

        /// <summary>
        /// Scans the ini line by line. A line containing "[name]" opens the section, and any other
        /// line containing "[" closes it. A line containing PROTOCOL=ON counts only while the
        /// section is open. A missing or unreadable file leaves logging off. Matching is by
        /// substring, so extra text around these markers still matches.
        /// </summary>
        private static void checkIfProtocolEnabled()
        {
            string currentLine;
            bool enableWriteProtocol = false;
            m_protocolEnabled = false;

            try
            {
                using (StreamReader inputFile = new StreamReader(IniFileName))
                while ((currentLine = inputFile.ReadLine()) != null)
                {
                    if (currentLine.Contains("[" + m_Name + "]"))
                    {
                        enableWriteProtocol = true;
                    }
                    else if (currentLine.Contains("["))
                    {
                        enableWriteProtocol = false;
                    }
                    if (enableWriteProtocol && currentLine.Contains("PROTOCOL=ON"))
                    {
                        m_protocolEnabled = true;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Opening the file \"" + IniFileName + "\" failed: {0}", e.ToString());
            }
        }

    }
}
