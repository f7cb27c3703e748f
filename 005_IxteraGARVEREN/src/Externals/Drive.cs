/*
 * Reads the volume serial number for a path through the Win32 GetVolumeInformation call. It
 * returns the number as a string, or null when the path is not an existing directory or the call
 * reports failure.
 */
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Ixtera.GARVEREN.Externals
{
    public static class Drive
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern bool GetVolumeInformation(
            string volume,
            StringBuilder volumeName, 
            uint volumeNameSize, 
            out uint serialNumber, 
            out uint serialNumberLength, 
            out uint flags,
            StringBuilder fs, 
            uint fsSize);

        public static string GetVolumeId(string driveLetter)
        {
            if (Directory.Exists(driveLetter))
            {
                uint serialNr;
                uint maxCompLen;
                uint flags;

                // Both buffers hold 256 characters, and the size passed to the call is one less
                // than the capacity. The label and file system name are filled but never used.
                StringBuilder volumeLabel = new StringBuilder(256);
                StringBuilder fileSystemName = new StringBuilder(256);

                bool success = GetVolumeInformation(driveLetter, volumeLabel, (uint)volumeLabel.Capacity - 1, out serialNr, out maxCompLen, out flags, fileSystemName, (uint)fileSystemName.Capacity - 1);
                if (success)
                {
                    // The serial is an unsigned 32-bit value formatted in decimal, not in the hex
                    // form that volume serials are often shown in.
                    return serialNr.ToString();
                }
            }

            return null;
        }
    }
}
