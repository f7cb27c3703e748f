namespace Ixtera.SAINT.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class ErrorResources {
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b10- [BCD_BOOT_ERROR] An error occurred while attempting to update the boot configuration data for the recovery boot configuration..
        /// </summary>
        internal static string e0x80073b10 {
            get {
                return ResourceManager.GetString("e0x80073b10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b11 - [BCD_BOOT_ERROR] Identifier not recognized..
        /// </summary>
        internal static string e0x80073b11 {
            get {
                return ResourceManager.GetString("e0x80073b11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b12 - [BCD_BOOT_ERROR] Data option not recognized..
        /// </summary>
        internal static string e0x80073b12 {
            get {
                return ResourceManager.GetString("e0x80073b12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b16 - [BCD_BOOT_ERROR] Command line not recognized..
        /// </summary>
        internal static string e0x80073b16 {
            get {
                return ResourceManager.GetString("e0x80073b16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b17 - [BCD_BOOT_ERROR] A required parameter is missing..
        /// </summary>
        internal static string e0x80073b17 {
            get {
                return ResourceManager.GetString("e0x80073b17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b1f - [BCD_BOOT_ERROR] An application receive an invalid handle to the BCD store..
        /// </summary>
        internal static string e0x80073b1f {
            get {
                return ResourceManager.GetString("e0x80073b1f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b20 - [BCD_BOOT_ERROR] An application encounter an unknown error while attempting to open the BCD store..
        /// </summary>
        internal static string e0x80073b20 {
            get {
                return ResourceManager.GetString("e0x80073b20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b21 - [BCD_BOOT_ERROR] An application attempts to create an object in the store, but an object with that identifier already exists..
        /// </summary>
        internal static string e0x80073b21 {
            get {
                return ResourceManager.GetString("e0x80073b21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b22 - [BCD_BOOT_ERROR] An application receive an invalid handle to the BCD object..
        /// </summary>
        internal static string e0x80073b22 {
            get {
                return ResourceManager.GetString("e0x80073b22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b23 - [BCD_BOOT_ERROR] An application attempts to create an element for an object that does not support elements of that type..
        /// </summary>
        internal static string e0x80073b23 {
            get {
                return ResourceManager.GetString("e0x80073b23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b24 - [BCD_BOOT_ERROR] An application attempts to get an element that does not exist in the object..
        /// </summary>
        internal static string e0x80073b24 {
            get {
                return ResourceManager.GetString("e0x80073b24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b25 - [BCD_BOOT_ERROR] An application attempts to add an element that already exists in the object..
        /// </summary>
        internal static string e0x80073b25 {
            get {
                return ResourceManager.GetString("e0x80073b25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b26 - [BCD_BOOT_ERROR] An application attempts to add an element that already exists in the object..
        /// </summary>
        internal static string e0x80073b26 {
            get {
                return ResourceManager.GetString("e0x80073b26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b27 - [BCD_BOOT_ERROR] An application attempts to open a store with an unsupported store format..
        /// </summary>
        internal static string e0x80073b27 {
            get {
                return ResourceManager.GetString("e0x80073b27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b28 - [BCD_BOOT_ERROR] An application attempts to enumerate elements in an object, but the buffer is not large enough to contain the entire list of elements..
        /// </summary>
        internal static string e0x80073b28 {
            get {
                return ResourceManager.GetString("e0x80073b28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b29 - [BCD_BOOT_ERROR] An application attempts to enumerate objects in the system store, but the buffer is not large enough to contain the entire list of objects..
        /// </summary>
        internal static string e0x80073b29 {
            get {
                return ResourceManager.GetString("e0x80073b29", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b2a - [BCD_BOOT_ERROR] An application receive an invalid parameter..
        /// </summary>
        internal static string e0x80073b2a {
            get {
                return ResourceManager.GetString("e0x80073b2a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b2b - [BCD_BOOT_ERROR] The firmware is invalid..
        /// </summary>
        internal static string e0x80073b2b {
            get {
                return ResourceManager.GetString("e0x80073b2b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b2c - [BCD_BOOT_ERROR] The firmware is invalid..
        /// </summary>
        internal static string e0x80073b2c {
            get {
                return ResourceManager.GetString("e0x80073b2c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b2d - [BCD_BOOT_ERROR] The system partition is invalid..
        /// </summary>
        internal static string e0x80073b2d {
            get {
                return ResourceManager.GetString("e0x80073b2d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b2e - [BCD_BOOT_ERROR] The BCD file is corrupt. It will be re-created automatically..
        /// </summary>
        internal static string e0x80073b2e {
            get {
                return ResourceManager.GetString("e0x80073b2e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b2f - [BCD_BOOT_ERROR] The object already exists..
        /// </summary>
        internal static string e0x80073b2f {
            get {
                return ResourceManager.GetString("e0x80073b2f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b30 - [BCD_BOOT_ERROR] An application attempts to delete an inheritable element..
        /// </summary>
        internal static string e0x80073b30 {
            get {
                return ResourceManager.GetString("e0x80073b30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b31 - [BCD_BOOT_ERROR] The application attempts to delete an inherited element, but the target element index is beyond the length of the inherited list..
        /// </summary>
        internal static string e0x80073b31 {
            get {
                return ResourceManager.GetString("e0x80073b31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b32 - [BCD_BOOT_ERROR] The application attempts to set the device of an application entry or has attempted to enable recovery on an unsupported entry type..
        /// </summary>
        internal static string e0x80073b32 {
            get {
                return ResourceManager.GetString("e0x80073b32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b33 - [BCD_BOOT_ERROR] An operation attempted to open an entry that is tagged as being only for backups. It is not to be used for booting..
        /// </summary>
        internal static string e0x80073b33 {
            get {
                return ResourceManager.GetString("e0x80073b33", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b34 - [BCD_BOOT_ERROR] An operation failed due to a BitLocker protected environment check.
        ///        .
        /// </summary>
        internal static string e0x80073b34 {
            get {
                return ResourceManager.GetString("e0x80073b34", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b35 - [BCD_BOOT_ERROR] Target UEFI application firmware configuration device path is missing .
        /// </summary>
        internal static string e0x80073b35 {
            get {
                return ResourceManager.GetString("e0x80073b35", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b36 - [BCD_BOOT_ERROR] Target UEFI application firmware configuration device path is missing .
        /// </summary>
        internal static string e0x80073b36 {
            get {
                return ResourceManager.GetString("e0x80073b36", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b60 - [BCD_BOOT_ERROR] The boot loader did not launch Windows because the user was not present, or Windows was quickly shut down.
        /// </summary>
        internal static string e0x80073b60 {
            get {
                return ResourceManager.GetString("e0x80073b60", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b61 - [BCD_BOOT_ERROR] A Windows feature update error.
        /// </summary>
        internal static string e0x80073b61 {
            get {
                return ResourceManager.GetString("e0x80073b61", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b62 - [BCD_BOOT_ERROR] Windows will not launch since required security policy configuration did not succeed..
        /// </summary>
        internal static string e0x80073b62 {
            get {
                return ResourceManager.GetString("e0x80073b62", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b63 - [BCD_BOOT_ERROR] The boot loader encountered the boot application previously deactivated, but the very first command remained unexecuted. The system will shut down..
        /// </summary>
        internal static string e0x80073b63 {
            get {
                return ResourceManager.GetString("e0x80073b63", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b64 - [BCD_BOOT_ERROR] The boot loader did not launch Windows due to the hypervisor launch failure. The system will shut down.
        /// </summary>
        internal static string e0x80073b64 {
            get {
                return ResourceManager.GetString("e0x80073b64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b65 - [BCD_BOOT_ERROR] HIBERNATION_ERROR.
        /// </summary>
        internal static string e0x80073b65 {
            get {
                return ResourceManager.GetString("e0x80073b65", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b66 - [BCD_BOOT_ERROR] Boot status policy was not applied..
        /// </summary>
        internal static string e0x80073b66 {
            get {
                return ResourceManager.GetString("e0x80073b66", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b67 - [BCD_BOOT_ERROR] Unable to process Windows recovery policy..
        /// </summary>
        internal static string e0x80073b67 {
            get {
                return ResourceManager.GetString("e0x80073b67", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073b92 - [BCD_BOOT_ERROR] Fail to open Windows efi readonly buffer.
        /// </summary>
        internal static string e0x80073b92 {
            get {
                return ResourceManager.GetString("e0x80073b92", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073bc3 - [BCD_BOOT_ERROR] An attempt to obtain the nonce failed because of an unsupported Virtual trust level (VTL)..
        /// </summary>
        internal static string e0x80073bc3 {
            get {
                return ResourceManager.GetString("e0x80073bc3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073bc4 - [BCD_BOOT_ERROR] Unable to launch the system partition because the BitLocker policy is set in the store and management hypervisor is not enabled..
        /// </summary>
        internal static string e0x80073bc4 {
            get {
                return ResourceManager.GetString("e0x80073bc4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073bc5 - [BCD_BOOT_ERROR] Unable to launch the system partition because the BitLocker policy is set in the store and management hypervisor is not enabled..
        /// </summary>
        internal static string e0x80073bc5 {
            get {
                return ResourceManager.GetString("e0x80073bc5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073bd9 - [BCD_BOOT_ERROR] Locating the kernel image failed because the kernel image file name was not found in the OS loader data entry..
        /// </summary>
        internal static string e0x80073bd9 {
            get {
                return ResourceManager.GetString("e0x80073bd9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073bda - [BCD_BOOT_ERROR] The specified filter HAL extension device could not be found. ntbtlog errors possible..
        /// </summary>
        internal static string e0x80073bda {
            get {
                return ResourceManager.GetString("e0x80073bda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073bdb - [BCD_BOOT_ERROR] Loading the specified extended processor state restoration module failed..
        /// </summary>
        internal static string e0x80073bdb {
            get {
                return ResourceManager.GetString("e0x80073bdb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073bdc - [BCD_BOOT_ERROR] The kernel has not loaded all the DLLs it needed in order to launch a process..
        /// </summary>
        internal static string e0x80073bdc {
            get {
                return ResourceManager.GetString("e0x80073bdc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073bdd - [BCD_BOOT_ERROR] Code integrity could not be enabled because the boot environment policies were not available..
        /// </summary>
        internal static string e0x80073bdd {
            get {
                return ResourceManager.GetString("e0x80073bdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073bde - [BCD_BOOT_ERROR] The debugger could not be enabled because the kernel didn&apos;t load the required debug DLLs..
        /// </summary>
        internal static string e0x80073bde {
            get {
                return ResourceManager.GetString("e0x80073bde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073bdf - [BCD_BOOT_ERROR] Spaces cannot locate the kernel image in the loaded PE image..
        /// </summary>
        internal static string e0x80073bdf {
            get {
                return ResourceManager.GetString("e0x80073bdf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073c28 - [BCD_BOOT_ERROR] The selected OS version is not compatible with the device..
        /// </summary>
        internal static string e0x80073c28 {
            get {
                return ResourceManager.GetString("e0x80073c28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073c29 - [BCD_BOOT_ERROR] The selected OS version is not compatible with the device..
        /// </summary>
        internal static string e0x80073c29 {
            get {
                return ResourceManager.GetString("e0x80073c29", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073c2a - [BCD_BOOT_ERROR] The custom settings file was corrupt..
        /// </summary>
        internal static string e0x80073c2a {
            get {
                return ResourceManager.GetString("e0x80073c2a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073c2b - [BCD_BOOT_ERROR] The custom settings file is not valid..
        /// </summary>
        internal static string e0x80073c2b {
            get {
                return ResourceManager.GetString("e0x80073c2b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073c2c - [BCD_BOOT_ERROR] The custom settings file is not supported..
        /// </summary>
        internal static string e0x80073c2c {
            get {
                return ResourceManager.GetString("e0x80073c2c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073c2d - [BCD_BOOT_ERROR] The custom settings file is not signed..
        /// </summary>
        internal static string e0x80073c2d {
            get {
                return ResourceManager.GetString("e0x80073c2d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073c8d - [BCD_BOOT_ERROR] The title set on the backup OS loader entry could not be found because it was not backed up..
        /// </summary>
        internal static string e0x80073c8d {
            get {
                return ResourceManager.GetString("e0x80073c8d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cf0 - [BCD_BOOT_ERROR] Fountain mode boot failed to update the boot files on the physical partition..
        /// </summary>
        internal static string e0x80073cf0 {
            get {
                return ResourceManager.GetString("e0x80073cf0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cf1 - [BCD_BOOT_ERROR] The I/O completion could not be recorded..
        /// </summary>
        internal static string e0x80073cf1 {
            get {
                return ResourceManager.GetString("e0x80073cf1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cf2 - [BCD_BOOT_ERROR] Unable to start recording foreground application.
        /// </summary>
        internal static string e0x80073cf2 {
            get {
                return ResourceManager.GetString("e0x80073cf2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cf3 - [BCD_BOOT_ERROR] Recording foreground application failed during execution just prior to OS launch..
        /// </summary>
        internal static string e0x80073cf3 {
            get {
                return ResourceManager.GetString("e0x80073cf3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cf4 - [BCD_BOOT_ERROR] Recording foreground application has raced with the OS driver startup..
        /// </summary>
        internal static string e0x80073cf4 {
            get {
                return ResourceManager.GetString("e0x80073cf4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cf5 - [BCD_BOOT_ERROR] An uncaught transaction was preventing foreground application phase from recording..
        /// </summary>
        internal static string e0x80073cf5 {
            get {
                return ResourceManager.GetString("e0x80073cf5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cf6 - [BCD_BOOT_ERROR] Recording foreground application preparation failed. Failed to initialize the BCD store..
        /// </summary>
        internal static string e0x80073cf6 {
            get {
                return ResourceManager.GetString("e0x80073cf6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cf7 - [BCD_BOOT_ERROR] Recording foreground application failed. Failed to find the recovery status partition..
        /// </summary>
        internal static string e0x80073cf7 {
            get {
                return ResourceManager.GetString("e0x80073cf7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cf8 - [BCD_BOOT_ERROR] Recording foreground application failed. The recovery status file could not be verified..
        /// </summary>
        internal static string e0x80073cf8 {
            get {
                return ResourceManager.GetString("e0x80073cf8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cf9 - [BCD_BOOT_ERROR] Driver event subscription failed due to the directory path length being too long..
        /// </summary>
        internal static string e0x80073cf9 {
            get {
                return ResourceManager.GetString("e0x80073cf9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cfa - [BCD_BOOT_ERROR] Memory map extension does not exist or is corrupt.
        /// </summary>
        internal static string e0x80073cfa {
            get {
                return ResourceManager.GetString("e0x80073cfa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cfb - [BCD_BOOT_ERROR] Memory map extension processing failed..
        /// </summary>
        internal static string e0x80073cfb {
            get {
                return ResourceManager.GetString("e0x80073cfb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cfc - [BCD_BOOT_ERROR] An internal error occurred while executing the ELAM export phase..
        /// </summary>
        internal static string e0x80073cfc {
            get {
                return ResourceManager.GetString("e0x80073cfc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cfd - [BCD_BOOT_ERROR] An internal error occurred while executing the ELAM import phase..
        /// </summary>
        internal static string e0x80073cfd {
            get {
                return ResourceManager.GetString("e0x80073cfd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cfe - [BCD_BOOT_ERROR] Recording execution environment failed..
        /// </summary>
        internal static string e0x80073cfe {
            get {
                return ResourceManager.GetString("e0x80073cfe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073cff - [BCD_BOOT_ERROR] No supplemental image signature policies were passed from IUM..
        /// </summary>
        internal static string e0x80073cff {
            get {
                return ResourceManager.GetString("e0x80073cff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d00 - [BCD_BOOT_ERROR] Supplemental image was blocked by IUM..
        /// </summary>
        internal static string e0x80073d00 {
            get {
                return ResourceManager.GetString("e0x80073d00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d01 - [BCD_BOOT_ERROR] Supplemental image validation failed..
        /// </summary>
        internal static string e0x80073d01 {
            get {
                return ResourceManager.GetString("e0x80073d01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d02 - [BCD_BOOT_ERROR] Supplemental image validation failed..
        /// </summary>
        internal static string e0x80073d02 {
            get {
                return ResourceManager.GetString("e0x80073d02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d03 - [BCD_BOOT_ERROR] No supplemental image signature policies were passed from IUM..
        /// </summary>
        internal static string e0x80073d03 {
            get {
                return ResourceManager.GetString("e0x80073d03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d04 - [BCD_BOOT_ERROR] Supplemental image was blocked by IUM..
        /// </summary>
        internal static string e0x80073d04 {
            get {
                return ResourceManager.GetString("e0x80073d04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d05 - [BCD_BOOT_ERROR] Supplemental image validation failed..
        /// </summary>
        internal static string e0x80073d05 {
            get {
                return ResourceManager.GetString("e0x80073d05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d06 - [BCD_BOOT_ERROR] Supplemental image validation failed..
        /// </summary>
        internal static string e0x80073d06 {
            get {
                return ResourceManager.GetString("e0x80073d06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d07 - [BCD_BOOT_ERROR] Supplemental image VBS Helper enablement skipped. VbsHelper supplemental image was not specified..
        /// </summary>
        internal static string e0x80073d07 {
            get {
                return ResourceManager.GetString("e0x80073d07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d08 - [BCD_BOOT_ERROR] Supplemental image VBS Helper enablement skipped. VbsHelper supplemental image was specified but failed validation..
        /// </summary>
        internal static string e0x80073d08 {
            get {
                return ResourceManager.GetString("e0x80073d08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d09 - [BCD_BOOT_ERROR] Recording execution environment failed. Black box identifier changed between load attempts within single power cycle..
        /// </summary>
        internal static string e0x80073d09 {
            get {
                return ResourceManager.GetString("e0x80073d09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d0a - [BCD_BOOT_ERROR] An internal error occurred while executing the system event logger..
        /// </summary>
        internal static string e0x80073d0a {
            get {
                return ResourceManager.GetString("e0x80073d0a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d0b - [BCD_BOOT_ERROR] Whitelist update while HSTI is enumerated on platform is invalid..
        /// </summary>
        internal static string e0x80073d0b {
            get {
                return ResourceManager.GetString("e0x80073d0b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d0c - [BCD_BOOT_ERROR] Skip ELAM Driver PreInitialization Policies..
        /// </summary>
        internal static string e0x80073d0c {
            get {
                return ResourceManager.GetString("e0x80073d0c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d0d - [BCD_BOOT_ERROR] Failed to enable pre-release signing with the current SkuType..
        /// </summary>
        internal static string e0x80073d0d {
            get {
                return ResourceManager.GetString("e0x80073d0d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d0e - [BCD_BOOT_ERROR] MemoryEntry is corrupted in TPM2 - Restarting the platform..
        /// </summary>
        internal static string e0x80073d0e {
            get {
                return ResourceManager.GetString("e0x80073d0e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d0f - [BCD_BOOT_ERROR] MemoryEntry is corrupted in TPM2 and device could not be restarted to fix it - Falling back to Memory Writes..
        /// </summary>
        internal static string e0x80073d0f {
            get {
                return ResourceManager.GetString("e0x80073d0f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d10 - [BCD_BOOT_ERROR] MemoryEntry is corrupted in TPM2 - Vbs will be disabled - Falling back to Memory Writes..
        /// </summary>
        internal static string e0x80073d10 {
            get {
                return ResourceManager.GetString("e0x80073d10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d11 - [BCD_BOOT_ERROR] MemoryEntry Verify CRC mismatch - Falling back to Memory Writes..
        /// </summary>
        internal static string e0x80073d11 {
            get {
                return ResourceManager.GetString("e0x80073d11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d12 - [BCD_BOOT_ERROR] TPM2 has not reached the blackbox identifier phase - Falling back to Memory Writes..
        /// </summary>
        internal static string e0x80073d12 {
            get {
                return ResourceManager.GetString("e0x80073d12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d13 - [BCD_BOOT_ERROR] Event size could not be retrieved from TPM - Falling back to Memory Writes..
        /// </summary>
        internal static string e0x80073d13 {
            get {
                return ResourceManager.GetString("e0x80073d13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d14 - [BCD_BOOT_ERROR] TPM Event allocation start failed - Falling back to Memory Writes..
        /// </summary>
        internal static string e0x80073d14 {
            get {
                return ResourceManager.GetString("e0x80073d14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d15 - [BCD_BOOT_ERROR] TPM read event returned unexpected data - Falling back to Memory Writes..
        /// </summary>
        internal static string e0x80073d15 {
            get {
                return ResourceManager.GetString("e0x80073d15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d16 - [BCD_BOOT_ERROR] Invalid custom file parameters specified - Aborting recording..
        /// </summary>
        internal static string e0x80073d16 {
            get {
                return ResourceManager.GetString("e0x80073d16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d17 - [BCD_BOOT_ERROR] Custom file bad file size or allocation failure - Falling back to Memory Writes..
        /// </summary>
        internal static string e0x80073d17 {
            get {
                return ResourceManager.GetString("e0x80073d17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d18 - [BCD_BOOT_ERROR] Custom file read failed - Falling back to Memory Writes..
        /// </summary>
        internal static string e0x80073d18 {
            get {
                return ResourceManager.GetString("e0x80073d18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d19 - [BCD_BOOT_ERROR] Custom file verification failed - Falling back to Memory Writes..
        /// </summary>
        internal static string e0x80073d19 {
            get {
                return ResourceManager.GetString("e0x80073d19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d1a - [BCD_BOOT_ERROR] Custom file copy failed - Falling back to Memory Writes..
        /// </summary>
        internal static string e0x80073d1a {
            get {
                return ResourceManager.GetString("e0x80073d1a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d1b - [BCD_BOOT_ERROR] Custom file enter failed - Falling back to Memory Writes..
        /// </summary>
        internal static string e0x80073d1b {
            get {
                return ResourceManager.GetString("e0x80073d1b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d1c - [BCD_BOOT_ERROR] STMATTR table read failed - Aborting iSCSI policy check..
        /// </summary>
        internal static string e0x80073d1c {
            get {
                return ResourceManager.GetString("e0x80073d1c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d54 - [BCD_BOOT_ERROR] No supplemental image signature policies were passed from IUM..
        /// </summary>
        internal static string e0x80073d54 {
            get {
                return ResourceManager.GetString("e0x80073d54", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d55 - [BCD_BOOT_ERROR] Supplemental image was blocked by IUM..
        /// </summary>
        internal static string e0x80073d55 {
            get {
                return ResourceManager.GetString("e0x80073d55", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d56 - [BCD_BOOT_ERROR] Supplemental images validation failed..
        /// </summary>
        internal static string e0x80073d56 {
            get {
                return ResourceManager.GetString("e0x80073d56", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d57 - [BCD_BOOT_ERROR] Boot Status Policy failed to apply with status code (HRESULT).
        /// </summary>
        internal static string e0x80073d57 {
            get {
                return ResourceManager.GetString("e0x80073d57", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d58 - [BCD_BOOT_ERROR] STMATTR table read failed - Aborting iSCSI policy check..
        /// </summary>
        internal static string e0x80073d58 {
            get {
                return ResourceManager.GetString("e0x80073d58", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d59 - [BCD_BOOT_ERROR] STM initialization failed..
        /// </summary>
        internal static string e0x80073d59 {
            get {
                return ResourceManager.GetString("e0x80073d59", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073d5a - [BCD_BOOT_ERROR] STM initialization failed..
        /// </summary>
        internal static string e0x80073d5a {
            get {
                return ResourceManager.GetString("e0x80073d5a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073db8 - [BCD_BOOT_ERROR] Mandatory Failure - No Image data.
        /// </summary>
        internal static string e0x80073db8 {
            get {
                return ResourceManager.GetString("e0x80073db8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073db9 - [BCD_BOOT_ERROR] Mandatory Failure - Image is not sealed.
        /// </summary>
        internal static string e0x80073db9 {
            get {
                return ResourceManager.GetString("e0x80073db9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dba - [BCD_BOOT_ERROR] Mandatory Failure - Cannot read the image header .
        /// </summary>
        internal static string e0x80073dba {
            get {
                return ResourceManager.GetString("e0x80073dba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dbb - [BCD_BOOT_ERROR] Mandatory Failure - Cannot read the image resource directory table .
        /// </summary>
        internal static string e0x80073dbb {
            get {
                return ResourceManager.GetString("e0x80073dbb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dbc - [BCD_BOOT_ERROR] Mandatory Failure - Cannot read a resource data entry .
        /// </summary>
        internal static string e0x80073dbc {
            get {
                return ResourceManager.GetString("e0x80073dbc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dbd - [BCD_BOOT_ERROR] Mandatory Failure - Cannot locate INTEGRITY block data resource .
        /// </summary>
        internal static string e0x80073dbd {
            get {
                return ResourceManager.GetString("e0x80073dbd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dbe - [BCD_BOOT_ERROR] Mandatory Failure - There is no SEP-V2 policy resource found in the image .
        /// </summary>
        internal static string e0x80073dbe {
            get {
                return ResourceManager.GetString("e0x80073dbe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dbf - [BCD_BOOT_ERROR] Mandatory Failure - Cannot get the embedded signature authenticode header .
        /// </summary>
        internal static string e0x80073dbf {
            get {
                return ResourceManager.GetString("e0x80073dbf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dc0 - [BCD_BOOT_ERROR] Mandatory Failure - Cannot get the embedded signature authenticode data .
        /// </summary>
        internal static string e0x80073dc0 {
            get {
                return ResourceManager.GetString("e0x80073dc0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dc1 - [BCD_BOOT_ERROR] Mandatory Failure - The signature authenticode certificate table is corrupted .
        /// </summary>
        internal static string e0x80073dc1 {
            get {
                return ResourceManager.GetString("e0x80073dc1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dc2 - [BCD_BOOT_ERROR] Mandatory Failure - There is no embedded signature authenticode data .
        /// </summary>
        internal static string e0x80073dc2 {
            get {
                return ResourceManager.GetString("e0x80073dc2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dc3 - [BCD_BOOT_ERROR] Mandatory Failure - Cannot parse the embedded signature certificate data .
        /// </summary>
        internal static string e0x80073dc3 {
            get {
                return ResourceManager.GetString("e0x80073dc3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dc4 - [BCD_BOOT_ERROR] Mandatory Failure - V2 integrity check failed .
        /// </summary>
        internal static string e0x80073dc4 {
            get {
                return ResourceManager.GetString("e0x80073dc4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dc5 - [BCD_BOOT_ERROR] Mandatory Failure - Image is sealed but without any valid signature .
        /// </summary>
        internal static string e0x80073dc5 {
            get {
                return ResourceManager.GetString("e0x80073dc5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dc6 - [BCD_BOOT_ERROR] Mandatory Failure - Cannot get the embedded signature policy .
        /// </summary>
        internal static string e0x80073dc6 {
            get {
                return ResourceManager.GetString("e0x80073dc6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dc7 - [BCD_BOOT_ERROR] Mandatory Failure - V2 integrity check failed .
        /// </summary>
        internal static string e0x80073dc7 {
            get {
                return ResourceManager.GetString("e0x80073dc7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dc8 - [BCD_BOOT_ERROR] Mandatory Failure - Image sealed under a debug boot policy and denied by configuration .
        /// </summary>
        internal static string e0x80073dc8 {
            get {
                return ResourceManager.GetString("e0x80073dc8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dc9 - [BCD_BOOT_ERROR] Mandatory Failure - The hive is revoked in SEP-V2 EKU .
        /// </summary>
        internal static string e0x80073dc9 {
            get {
                return ResourceManager.GetString("e0x80073dc9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073dca - [BCD_BOOT_ERROR] Mandatory Failure - The hive is revoked in SEP-V2 EKU: debug boot policy mandates .
        /// </summary>
        internal static string e0x80073dca {
            get {
                return ResourceManager.GetString("e0x80073dca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073de1 - [BCD_BOOT_ERROR] Hypervisor did not launch since it is not approved by code integrity.
        /// </summary>
        internal static string e0x80073de1 {
            get {
                return ResourceManager.GetString("e0x80073de1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073df5 - [BCD_BOOT_ERROR] The revocation list in UEFI is corrupted. System attempt to recover to last known good state..
        /// </summary>
        internal static string e0x80073df5 {
            get {
                return ResourceManager.GetString("e0x80073df5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073df6 - [BCD_BOOT_ERROR] The revocation list in UEFI is missing. System attempt to recover to last known good state..
        /// </summary>
        internal static string e0x80073df6 {
            get {
                return ResourceManager.GetString("e0x80073df6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073df7 - [BCD_BOOT_ERROR] The revocation list in UEFI is out of date. System attempt to recover to last known good state..
        /// </summary>
        internal static string e0x80073df7 {
            get {
                return ResourceManager.GetString("e0x80073df7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80073df8 - [BCD_BOOT_ERROR] Failure was encountered while executing UEFI revocation update..
        /// </summary>
        internal static string e0x80073df8 {
            get {
                return ResourceManager.GetString("e0x80073df8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080001 - [WINUSER_ERROR] Not enough storage is available to process this command.
        /// </summary>
        internal static string e0x80080001 {
            get {
                return ResourceManager.GetString("e0x80080001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080002 - [WINUSER_ERROR] Cannot find the Home screen for this window station. The process may exit..
        /// </summary>
        internal static string e0x80080002 {
            get {
                return ResourceManager.GetString("e0x80080002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080003 - [WINUSER_ERROR] No process is on the other end of the pipe..
        /// </summary>
        internal static string e0x80080003 {
            get {
                return ResourceManager.GetString("e0x80080003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080004 - [WINUSER_ERROR] A datatype initialization call was skipped..
        /// </summary>
        internal static string e0x80080004 {
            get {
                return ResourceManager.GetString("e0x80080004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080005 - [WINUSER_ERROR] The handles passed in have already been cleaned up..
        /// </summary>
        internal static string e0x80080005 {
            get {
                return ResourceManager.GetString("e0x80080005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080006 - [WINUSER_ERROR] Resize or move operation can be performed only on top-level windows..
        /// </summary>
        internal static string e0x80080006 {
            get {
                return ResourceManager.GetString("e0x80080006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080007 - [WINUSER_ERROR] The desktop is busy. Request canceled..
        /// </summary>
        internal static string e0x80080007 {
            get {
                return ResourceManager.GetString("e0x80080007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080008 - [WINUSER_ERROR] The thread already has a desktop associated with it..
        /// </summary>
        internal static string e0x80080008 {
            get {
                return ResourceManager.GetString("e0x80080008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080009 - [WINUSER_ERROR] Cannot establish a connection to the desktop..
        /// </summary>
        internal static string e0x80080009 {
            get {
                return ResourceManager.GetString("e0x80080009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080010 - [WINUSER_ERROR] This Windows edition does not support the requested integrity level..
        /// </summary>
        internal static string e0x80080010 {
            get {
                return ResourceManager.GetString("e0x80080010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080011 - [WINUSER_ERROR] This Windows edition does not support the requested mitigation policy..
        /// </summary>
        internal static string e0x80080011 {
            get {
                return ResourceManager.GetString("e0x80080011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080015 - [WINUSER_ERROR] A valid HotKey must include either HOTKEYF_CONTROL or HOTKEYF_ALT and must also include one or more virtual key codes..
        /// </summary>
        internal static string e0x80080015 {
            get {
                return ResourceManager.GetString("e0x80080015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080016 - [WINUSER_ERROR] The requested operation requires elevation..
        /// </summary>
        internal static string e0x80080016 {
            get {
                return ResourceManager.GetString("e0x80080016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080017 - [WINUSER_ERROR] This Windows edition does not support the requested virtual keyboard layout..
        /// </summary>
        internal static string e0x80080017 {
            get {
                return ResourceManager.GetString("e0x80080017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080200 - [WINUSER_ERROR] The application is not designed for version 1.4 of manifest, exiting..
        /// </summary>
        internal static string e0x80080200 {
            get {
                return ResourceManager.GetString("e0x80080200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080201 - [WINUSER_ERROR] The application is not a child application..
        /// </summary>
        internal static string e0x80080201 {
            get {
                return ResourceManager.GetString("e0x80080201", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080202 - [WINUSER_ERROR] The application is not a host application..
        /// </summary>
        internal static string e0x80080202 {
            get {
                return ResourceManager.GetString("e0x80080202", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080203 - [WINUSER_ERROR] A transition has canceled..
        /// </summary>
        internal static string e0x80080203 {
            get {
                return ResourceManager.GetString("e0x80080203", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080204 - [WINUSER_ERROR] A transition has timed out..
        /// </summary>
        internal static string e0x80080204 {
            get {
                return ResourceManager.GetString("e0x80080204", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080205 - [WINUSER_ERROR] The remote host was found but is not available at this time..
        /// </summary>
        internal static string e0x80080205 {
            get {
                return ResourceManager.GetString("e0x80080205", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080206 - [WINUSER_ERROR] The remote host is not registered..
        /// </summary>
        internal static string e0x80080206 {
            get {
                return ResourceManager.GetString("e0x80080206", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080207 - [WINUSER_ERROR] The process cannot switch back to the remote host..
        /// </summary>
        internal static string e0x80080207 {
            get {
                return ResourceManager.GetString("e0x80080207", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080208 - [WINUSER_ERROR] A window station or desktop operation failed because the window station has been removed..
        /// </summary>
        internal static string e0x80080208 {
            get {
                return ResourceManager.GetString("e0x80080208", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080209 - [WINUSER_ERROR] A window station or desktop operation failed because the window station is not visible..
        /// </summary>
        internal static string e0x80080209 {
            get {
                return ResourceManager.GetString("e0x80080209", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8008020a - [WINUSER_ERROR] A cross-process operation failed because the window has been removed..
        /// </summary>
        internal static string e0x8008020a {
            get {
                return ResourceManager.GetString("e0x8008020a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8008020b - [WINUSER_ERROR] A cross-process operation failed because the host is no longer available..
        /// </summary>
        internal static string e0x8008020b {
            get {
                return ResourceManager.GetString("e0x8008020b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for error code 0x8008020c.
        /// </summary>
        internal static string e0x8008020c {
            get {
                return ResourceManager.GetString("e0x8008020c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for error code 0x8008020d.
        /// </summary>
        internal static string e0x8008020d {
            get {
                return ResourceManager.GetString("e0x8008020d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8008020e - [WINUSER_ERROR] A cross-desktop and cross-process operation is not allowed..
        /// </summary>
        internal static string e0x8008020e {
            get {
                return ResourceManager.GetString("e0x8008020e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for error code 0x8008020f.
        /// </summary>
        internal static string e0x8008020f {
            get {
                return ResourceManager.GetString("e0x8008020f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080210 - [WINUSER_ERROR] Cannot perform an operation on a desktop with windows in transition between DWM and non-DWM states..
        /// </summary>
        internal static string e0x80080210 {
            get {
                return ResourceManager.GetString("e0x80080210", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080211 - [WINUSER_ERROR] A process has requested that a window be invisible while preventing its host desktop from switching to other desktops..
        /// </summary>
        internal static string e0x80080211 {
            get {
                return ResourceManager.GetString("e0x80080211", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080212 - [WINUSER_ERROR] A process has requested that a window be invisible while preventing its host desktop from switching to other desktops..
        /// </summary>
        internal static string e0x80080212 {
            get {
                return ResourceManager.GetString("e0x80080212", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for error code 0x80080213.
        /// </summary>
        internal static string e0x80080213 {
            get {
                return ResourceManager.GetString("e0x80080213", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080214 - [WINUSER_ERROR] Dock orientation must be specified..
        /// </summary>
        internal static string e0x80080214 {
            get {
                return ResourceManager.GetString("e0x80080214", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80080300 - [FVE_ERROR] Data protector environment check failed..
        /// </summary>
        internal static string e0x80080300 {
            get {
                return ResourceManager.GetString("e0x80080300", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090001 - chitiaodaima0x80090001..
        /// </summary>
        internal static string e0x80090001 {
            get {
                return ResourceManager.GetString("e0x80090001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090002 - [SEC_ERROR reason2a] Specified target is unknown or unreachable.
        /// </summary>
        internal static string e0x80090002 {
            get {
                return ResourceManager.GetString("e0x80090002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090003 - [SEC_ERROR reason3] The buffer is too small.\nPossible reasons:\n- The client&apos;s Kerberos configuration might be damaged.\n- Some networking default configuration might differ..
        /// </summary>
        internal static string e0x80090003 {
            get {
                return ResourceManager.GetString("e0x80090003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090004 - [SEC_ERROR reason4a] The requested security package does not exist..
        /// </summary>
        internal static string e0x80090004 {
            get {
                return ResourceManager.GetString("e0x80090004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090005 - [SEC_ERROR reason5a] The handle %1 is invalid.
        /// </summary>
        internal static string e0x80090005 {
            get {
                return ResourceManager.GetString("e0x80090005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090006 - [SEC_ERROR reason6] Invalid Verification about the service provider. The message integrity check (MIC) failed verification..
        /// </summary>
        internal static string e0x80090006 {
            get {
                return ResourceManager.GetString("e0x80090006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090007 - [SEC_ERROR reason7a] Unsupported Evidence.
        /// </summary>
        internal static string e0x80090007 {
            get {
                return ResourceManager.GetString("e0x80090007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090008 - [SEC_ERROR reason8] The count field in a message is incorrect. Messages referencing a third tier ticket usually suffer from this error.
        /// 
        /// Third tier tickets must always be request toward the service endpoint if it is equal or not with the domain name..
        /// </summary>
        internal static string e0x80090008 {
            get {
                return ResourceManager.GetString("e0x80090008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090009 - [SEC_ERROR reason9] The value in the seqno field in a message is either not in proper order or is out of the expected sequence range..
        /// </summary>
        internal static string e0x80090009 {
            get {
                return ResourceManager.GetString("e0x80090009", resourceCulture);
            }
        }
        
        internal static string e0x8009000a {
            get {
                return ResourceManager.GetString("e0x8009000a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009000b - chitiaodaima0x8009000b..
        /// </summary>
        internal static string e0x8009000b {
            get {
                return ResourceManager.GetString("e0x8009000b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009000c - chitiaodaima0x8009000c..
        /// </summary>
        internal static string e0x8009000c {
            get {
                return ResourceManager.GetString("e0x8009000c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009000d - chitiaodaima0x8009000d..
        /// </summary>
        internal static string e0x8009000d {
            get {
                return ResourceManager.GetString("e0x8009000d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009000e - chitiaodaima0x8009000e..
        /// </summary>
        internal static string e0x8009000e {
            get {
                return ResourceManager.GetString("e0x8009000e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009000f - chitiaodaima0x8009000f..
        /// </summary>
        internal static string e0x8009000f {
            get {
                return ResourceManager.GetString("e0x8009000f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090010 - Непредвиденная ошибка на сервере.
        /// </summary>
        internal static string e0x80090010 {
            get {
                return ResourceManager.GetString("e0x80090010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090011 - chitiaodaima0x80090011..
        /// </summary>
        internal static string e0x80090011 {
            get {
                return ResourceManager.GetString("e0x80090011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090012 - chitiaodaima0x80090012..
        /// </summary>
        internal static string e0x80090012 {
            get {
                return ResourceManager.GetString("e0x80090012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090013 - chitiaodaima0x80090013..
        /// </summary>
        internal static string e0x80090013 {
            get {
                return ResourceManager.GetString("e0x80090013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090014 - chitiaodaima0x80090014..
        /// </summary>
        internal static string e0x80090014 {
            get {
                return ResourceManager.GetString("e0x80090014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090015 - chitiaodaima0x80090015..
        /// </summary>
        internal static string e0x80090015 {
            get {
                return ResourceManager.GetString("e0x80090015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090016 - chitiaodaima0x80090016..
        /// </summary>
        internal static string e0x80090016 {
            get {
                return ResourceManager.GetString("e0x80090016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090017 - chitiaodaima0x80090017..
        /// </summary>
        internal static string e0x80090017 {
            get {
                return ResourceManager.GetString("e0x80090017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090018 - chitiaodaima0x80090018..
        /// </summary>
        internal static string e0x80090018 {
            get {
                return ResourceManager.GetString("e0x80090018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090019 - chitiaodaima0x80090019..
        /// </summary>
        internal static string e0x80090019 {
            get {
                return ResourceManager.GetString("e0x80090019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009001a - chitiaodaima0x8009001a..
        /// </summary>
        internal static string e0x8009001a {
            get {
                return ResourceManager.GetString("e0x8009001a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009001b - chitiaodaima0x8009001b..
        /// </summary>
        internal static string e0x8009001b {
            get {
                return ResourceManager.GetString("e0x8009001b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009001c - chitiaodaima0x8009001c..
        /// </summary>
        internal static string e0x8009001c {
            get {
                return ResourceManager.GetString("e0x8009001c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009001d - chitiaodaima0x8009001d..
        /// </summary>
        internal static string e0x8009001d {
            get {
                return ResourceManager.GetString("e0x8009001d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009001e - chitiaodaima0x8009001e..
        /// </summary>
        internal static string e0x8009001e {
            get {
                return ResourceManager.GetString("e0x8009001e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009001f - chitiaodaima0x8009001f..
        /// </summary>
        internal static string e0x8009001f {
            get {
                return ResourceManager.GetString("e0x8009001f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090020 - chitiaodaima0x80090020..
        /// </summary>
        internal static string e0x80090020 {
            get {
                return ResourceManager.GetString("e0x80090020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090021 - chitiaodaima0x80090021..
        /// </summary>
        internal static string e0x80090021 {
            get {
                return ResourceManager.GetString("e0x80090021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090022 - chitiaodaima0x80090022..
        /// </summary>
        internal static string e0x80090022 {
            get {
                return ResourceManager.GetString("e0x80090022", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090023 - chitiaodaima0x80090023..
        /// </summary>
        internal static string e0x80090023 {
            get {
                return ResourceManager.GetString("e0x80090023", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090024 - chitiaodaima0x80090024..
        /// </summary>
        internal static string e0x80090024 {
            get {
                return ResourceManager.GetString("e0x80090024", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for error code 0x80090025.
        /// </summary>
        internal static string e0x80090025 {
            get {
                return ResourceManager.GetString("e0x80090025", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090026 - chitiaodaima0x80090026..
        /// </summary>
        internal static string e0x80090026 {
            get {
                return ResourceManager.GetString("e0x80090026", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090027 - chitiaodaima0x80090027..
        /// </summary>
        internal static string e0x80090027 {
            get {
                return ResourceManager.GetString("e0x80090027", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090028 - chitiaodaima0x80090028..
        /// </summary>
        internal static string e0x80090028 {
            get {
                return ResourceManager.GetString("e0x80090028", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090029 - chitiaodaima0x80090029..
        /// </summary>
        internal static string e0x80090029 {
            get {
                return ResourceManager.GetString("e0x80090029", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009002a - chitiaodaima0x8009002a..
        /// </summary>
        internal static string e0x8009002a {
            get {
                return ResourceManager.GetString("e0x8009002a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009002b - chitiaodaima0x8009002b..
        /// </summary>
        internal static string e0x8009002b {
            get {
                return ResourceManager.GetString("e0x8009002b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009002c - chitiaodaima0x8009002c..
        /// </summary>
        internal static string e0x8009002c {
            get {
                return ResourceManager.GetString("e0x8009002c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009002d - chitiaodaima0x8009002d..
        /// </summary>
        internal static string e0x8009002d {
            get {
                return ResourceManager.GetString("e0x8009002d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009002e - chitiaodaima0x8009002e..
        /// </summary>
        internal static string e0x8009002e {
            get {
                return ResourceManager.GetString("e0x8009002e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009002f - chitiaodaima0x8009002f..
        /// </summary>
        internal static string e0x8009002f {
            get {
                return ResourceManager.GetString("e0x8009002f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090030 - [SEC_E_NO_IMPERSONATION - 引用的模拟的客户端不存在].
        /// </summary>
        internal static string e0x80090030 {
            get {
                return ResourceManager.GetString("e0x80090030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090031 - chitiaodaima0x80090031..
        /// </summary>
        internal static string e0x80090031 {
            get {
                return ResourceManager.GetString("e0x80090031", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090032 - [SEC_E_BUFFER_TOO_SMALL - 缓冲区太小].
        /// </summary>
        internal static string e0x80090032 {
            get {
                return ResourceManager.GetString("e0x80090032", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090033 - chitiaodaima0x80090033..
        /// </summary>
        internal static string e0x80090033 {
            get {
                return ResourceManager.GetString("e0x80090033", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090034 - chitiaodaima0x80090034..
        /// </summary>
        internal static string e0x80090034 {
            get {
                return ResourceManager.GetString("e0x80090034", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090035 - chitiaodaima0x80090035..
        /// </summary>
        internal static string e0x80090035 {
            get {
                return ResourceManager.GetString("e0x80090035", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090036 - chitiaodaima0x80090036..
        /// </summary>
        internal static string e0x80090036 {
            get {
                return ResourceManager.GetString("e0x80090036", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090037 - [SEC_E_ENCRYPT_FAILURE] The encryption routine failed..
        /// </summary>
        internal static string e0x80090037 {
            get {
                return ResourceManager.GetString("e0x80090037", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090038 - [SEC_E_TIME_SKEW - 客户端機器的時間要和目標伺服機器參照的網域控制站的時間一致].
        /// </summary>
        internal static string e0x80090038 {
            get {
                return ResourceManager.GetString("e0x80090038", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090300 - [SEC_E_OUT_OF_SEQUENCE] A sequence or order problem has appeared.
        /// </summary>
        internal static string e0x80090300 {
            get {
                return ResourceManager.GetString("e0x80090300", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090301 - [SEC_E_NO_AUTHENTICATING_AUTHORITY - 無經過認證機構同意].
        /// </summary>
        internal static string e0x80090301 {
            get {
                return ResourceManager.GetString("e0x80090301", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090302 - chitiaodaima0x80090302..
        /// </summary>
        internal static string e0x80090302 {
            get {
                return ResourceManager.GetString("e0x80090302", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090303 - chitiaodaima0x80090303..
        /// </summary>
        internal static string e0x80090303 {
            get {
                return ResourceManager.GetString("e0x80090303", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090304 - chitiaodaima0x80090304..
        /// </summary>
        internal static string e0x80090304 {
            get {
                return ResourceManager.GetString("e0x80090304", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090305 - chitiaodaima0x80090305..
        /// </summary>
        internal static string e0x80090305 {
            get {
                return ResourceManager.GetString("e0x80090305", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090306 - 传递无穷长度的AD域名，已经超出DNS内存大小，导致断进程的崩溃堆栈..
        /// </summary>
        internal static string e0x80090306 {
            get {
                return ResourceManager.GetString("e0x80090306", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090307 - [SEC_E_CONTEXT_EXPIRED - 因为抵达process的token超过expiration的時間所以context expired].
        /// </summary>
        internal static string e0x80090307 {
            get {
                return ResourceManager.GetString("e0x80090307", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090308 - chitiaodaima0x80090308..
        /// </summary>
        internal static string e0x80090308 {
            get {
                return ResourceManager.GetString("e0x80090308", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090309 - chitiaodaima0x80090309..
        /// </summary>
        internal static string e0x80090309 {
            get {
                return ResourceManager.GetString("e0x80090309", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009030a - chitiaodaima0x8009030a..
        /// </summary>
        internal static string e0x8009030a {
            get {
                return ResourceManager.GetString("e0x8009030a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009030b - chitiaodaima0x8009030b..
        /// </summary>
        internal static string e0x8009030b {
            get {
                return ResourceManager.GetString("e0x8009030b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009030c - [SEC_E_LOGON_DENIED - 登录失败].
        /// </summary>
        internal static string e0x8009030c {
            get {
                return ResourceManager.GetString("e0x8009030c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009030d - [SEC_E_UNKNOWN_CREDENTIALS - 无法取得登录process所需的信任状token].
        /// </summary>
        internal static string e0x8009030d {
            get {
                return ResourceManager.GetString("e0x8009030d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009030e - [SEC_E_NO_CREDENTIALS - 没有信任状可用于登录的task].
        /// </summary>
        internal static string e0x8009030e {
            get {
                return ResourceManager.GetString("e0x8009030e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x8009030f - chitiaodaima0x8009030f..
        /// </summary>
        internal static string e0x8009030f {
            get {
                return ResourceManager.GetString("e0x8009030f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090310 - [SEC_E_NO_CONTEXT - 句柄无效].
        /// </summary>
        internal static string e0x80090310 {
            get {
                return ResourceManager.GetString("e0x80090310", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090311 - [SEC_E_PKINIT_FAILURE - 在公开secure金钥交换时造成认证失败].
        /// </summary>
        internal static string e0x80090311 {
            get {
                return ResourceManager.GetString("e0x80090311", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090316 - Исчерпан контекст безопасности..
        /// </summary>
        internal static string e0x80090316 {
            get {
                return ResourceManager.GetString("e0x80090316", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for error code 0x80090317.
        /// </summary>
        internal static string e0x80090317 {
            get {
                return ResourceManager.GetString("e0x80090317", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for error code 0x80090318.
        /// </summary>
        internal static string e0x80090318 {
            get {
                return ResourceManager.GetString("e0x80090318", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0x80090320 - [SEC_E_KDC_UNKNOWN_ETYPE] The KDC reply contained an unknown encryption type..
        /// </summary>
        internal static string e0x80090320 {
            get {
                return ResourceManager.GetString("e0x80090320", resourceCulture);
            }
        }
    }
}
