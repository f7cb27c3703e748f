namespace Ixtera.SAINT.Resources {
    using System;
    
    
    internal partial class ErrorResources {
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter %1 is missing.
        /// </summary>
        internal static string e0x803e020a {
            get {
                return ResourceManager.GetString("e0x803e020a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter %1 cannot be empty.
        /// </summary>
        internal static string e0x803e020b {
            get {
                return ResourceManager.GetString("e0x803e020b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save the instrument configuration. Make sure Tool is not running in elevated mode.
        /// </summary>
        internal static string e0x80400000 {
            get {
                return ResourceManager.GetString("e0x80400000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get the instrument configuration: %1.
        /// </summary>
        internal static string e0x80400001 {
            get {
                return ResourceManager.GetString("e0x80400001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save the arm configuration. Make sure Tool is not running in elevated mode.
        /// </summary>
        internal static string e0x80400002 {
            get {
                return ResourceManager.GetString("e0x80400002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save the arm configuration: %1.
        /// </summary>
        internal static string e0x80400003 {
            get {
                return ResourceManager.GetString("e0x80400003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save the dock configuration. Make sure Tool is not running in elevated mode.
        /// </summary>
        internal static string e0x80400004 {
            get {
                return ResourceManager.GetString("e0x80400004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save the dock configuration: %1.
        /// </summary>
        internal static string e0x80400005 {
            get {
                return ResourceManager.GetString("e0x80400005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save the touch and go configuration. Make sure Tool is not running in elevated mode.
        /// </summary>
        internal static string e0x80400006 {
            get {
                return ResourceManager.GetString("e0x80400006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save the touch and go configuration: %1.
        /// </summary>
        internal static string e0x80400007 {
            get {
                return ResourceManager.GetString("e0x80400007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save the country configuration.
        /// </summary>
        internal static string e0x80400008 {
            get {
                return ResourceManager.GetString("e0x80400008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File is not signed for installation.
        /// </summary>
        internal static string e0x80548201 {
            get {
                return ResourceManager.GetString("e0x80548201", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File is corrupted.
        /// </summary>
        internal static string e0x80548202 {
            get {
                return ResourceManager.GetString("e0x80548202", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to access file.
        /// </summary>
        internal static string e0x80548203 {
            get {
                return ResourceManager.GetString("e0x80548203", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancelled by user.
        /// </summary>
        internal static string e0x80548204 {
            get {
                return ResourceManager.GetString("e0x80548204", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System does not met configured installation criteria for this product.
        /// </summary>
        internal static string e0x80548205 {
            get {
                return ResourceManager.GetString("e0x80548205", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update requires installer package.
        /// </summary>
        internal static string e0x80548206 {
            get {
                return ResourceManager.GetString("e0x80548206", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to download file.
        /// </summary>
        internal static string e0x80548207 {
            get {
                return ResourceManager.GetString("e0x80548207", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Package is not valid.
        /// </summary>
        internal static string e0x80548208 {
            get {
                return ResourceManager.GetString("e0x80548208", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Another instance is already running.
        /// </summary>
        internal static string e0x80548209 {
            get {
                return ResourceManager.GetString("e0x80548209", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tool is not running in elevated mode and you cannot update %1 add-on.
        /// </summary>
        internal static string e0x8054820a {
            get {
                return ResourceManager.GetString("e0x8054820a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tool cannot shutdown %1 service.
        /// </summary>
        internal static string e0x8054820b {
            get {
                return ResourceManager.GetString("e0x8054820b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tool does not find any new updates. Installed version of %1 (%2) already using new version of SAINT (%3) which does not need any update.
        /// </summary>
        internal static string e0x8054820c {
            get {
                return ResourceManager.GetString("e0x8054820c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient rights to remove file.
        /// </summary>
        internal static string e0x8054820d {
            get {
                return ResourceManager.GetString("e0x8054820d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to remove file.
        /// </summary>
        internal static string e0x8054820e {
            get {
                return ResourceManager.GetString("e0x8054820e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to search files.
        /// </summary>
        internal static string e0x8054820f {
            get {
                return ResourceManager.GetString("e0x8054820f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to determine client name. Contact administrator.
        /// </summary>
        internal static string e0x80548210 {
            get {
                return ResourceManager.GetString("e0x80548210", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to determine client location. Contact administrator.
        /// </summary>
        internal static string e0x80548211 {
            get {
                return ResourceManager.GetString("e0x80548211", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create log folder - %1.
        /// </summary>
        internal static string e0x80548212 {
            get {
                return ResourceManager.GetString("e0x80548212", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient rights to access file.
        /// </summary>
        internal static string e0x80548218 {
            get {
                return ResourceManager.GetString("e0x80548218", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to move file.
        /// </summary>
        internal static string e0x80548219 {
            get {
                return ResourceManager.GetString("e0x80548219", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File name is restricted.
        /// </summary>
        internal static string e0x80548220 {
            get {
                return ResourceManager.GetString("e0x80548220", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File version is incorrect.
        /// </summary>
        internal static string e0x80548221 {
            get {
                return ResourceManager.GetString("e0x80548221", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File is locked or read-only.
        /// </summary>
        internal static string e0x80548222 {
            get {
                return ResourceManager.GetString("e0x80548222", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to make file writable.
        /// </summary>
        internal static string e0x80548223 {
            get {
                return ResourceManager.GetString("e0x80548223", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No all files were upgraded on server node because they could not restart.
        /// </summary>
        internal static string e0x80548224 {
            get {
                return ResourceManager.GetString("e0x80548224", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to perform server operation.
        /// </summary>
        internal static string e0x80548225 {
            get {
                return ResourceManager.GetString("e0x80548225", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File size does not match with file details.
        /// </summary>
        internal static string e0x80548226 {
            get {
                return ResourceManager.GetString("e0x80548226", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client is currently busy.
        /// </summary>
        internal static string e0x80548227 {
            get {
                return ResourceManager.GetString("e0x80548227", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not all components are installed because server was busy.
        /// </summary>
        internal static string e0x80548228 {
            get {
                return ResourceManager.GetString("e0x80548228", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No no node upgraded because server was busy.
        /// </summary>
        internal static string e0x80548229 {
            get {
                return ResourceManager.GetString("e0x80548229", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to resolve token. Trailing slashes in any prefix are not supported..
        /// </summary>
        internal static string e0x80550001 {
            get {
                return ResourceManager.GetString("e0x80550001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to resolve token. Module is unknown or unregistered..
        /// </summary>
        internal static string e0x80550002 {
            get {
                return ResourceManager.GetString("e0x80550002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to resolve token. The token has no resolution function..
        /// </summary>
        internal static string e0x80550003 {
            get {
                return ResourceManager.GetString("e0x80550003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to resolve token. The token is relative but was the first token in a path..
        /// </summary>
        internal static string e0x80550004 {
            get {
                return ResourceManager.GetString("e0x80550004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to resolve token. The resolver is unable to determine a valid token value..
        /// </summary>
        internal static string e0x80550005 {
            get {
                return ResourceManager.GetString("e0x80550005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to resolve token. The special folder identifier stem is invalid..
        /// </summary>
        internal static string e0x80550006 {
            get {
                return ResourceManager.GetString("e0x80550006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Tool cannot parse the file provided..
        /// </summary>
        internal static string e0x80550007 {
            get {
                return ResourceManager.GetString("e0x80550007", resourceCulture);
            }
        }
        
        internal static string e0x80550008 {
            get {
                return ResourceManager.GetString("e0x80550008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The RTF syntax is unacceptable..
        /// </summary>
        internal static string e0x80550009 {
            get {
                return ResourceManager.GetString("e0x80550009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to resolve token. The path must contain no more than one terminal slash..
        /// </summary>
        internal static string e0x8055000a {
            get {
                return ResourceManager.GetString("e0x8055000a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No path specified. Please provide a valid path before continuing.
        /// </summary>
        internal static string e0x8055000b {
            get {
                return ResourceManager.GetString("e0x8055000b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The volume is not recognized or the volume in the path is incorrect..
        /// </summary>
        internal static string e0x8055000c {
            get {
                return ResourceManager.GetString("e0x8055000c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The path contains an invalid character..
        /// </summary>
        internal static string e0x8055000d {
            get {
                return ResourceManager.GetString("e0x8055000d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to connect PTC1 device.
        /// </summary>
        internal static string e0x80630001 {
            get {
                return ResourceManager.GetString("e0x80630001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to connect SWITCH INTERFACE device.
        /// </summary>
        internal static string e0x80630002 {
            get {
                return ResourceManager.GetString("e0x80630002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to connect WEIGHING MODULE device.
        /// </summary>
        internal static string e0x80630003 {
            get {
                return ResourceManager.GetString("e0x80630003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to connect PIPETTING DRIVE device.
        /// </summary>
        internal static string e0x80630004 {
            get {
                return ResourceManager.GetString("e0x80630004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incompatible PTC hardware detected. Upgrade/Downgrade the PTC firmware version to %1 or higher.
        /// </summary>
        internal static string e0x80630010 {
            get {
                return ResourceManager.GetString("e0x80630010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incompatible Switch-Interface hardware detected. Upgrade/Downgrade the Switch-Interface firmware version to %1 or higher.
        /// </summary>
        internal static string e0x80630011 {
            get {
                return ResourceManager.GetString("e0x80630011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incompatible Weighing Module hardware detected. Upgrade/Downgrade the Weighing Module firmware version to %1 or higher.
        /// </summary>
        internal static string e0x80630012 {
            get {
                return ResourceManager.GetString("e0x80630012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incompatible Pipetting Drive hardware detected. Upgrade/Downgrade the Pipetting Drive firmware version to %1 or higher.
        /// </summary>
        internal static string e0x80630013 {
            get {
                return ResourceManager.GetString("e0x80630013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One or more incompatible components are detected. Press OK to do the components compatibility setup.
        /// </summary>
        internal static string e0x80630014 {
            get {
                return ResourceManager.GetString("e0x80630014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incompatible software version for PTC hardware detected. Upgrade/Downgrade the firmware to version %1.
        /// </summary>
        internal static string e0x80630015 {
            get {
                return ResourceManager.GetString("e0x80630015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incompatible software version for Switch Interface hardware detected. Upgrade/Downgrade the firmware to version %1.
        /// </summary>
        internal static string e0x80630016 {
            get {
                return ResourceManager.GetString("e0x80630016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incompatible software version for Pipetting Drive hardware detected. Upgrade/Downgrade the firmware to version %1.
        /// </summary>
        internal static string e0x80630017 {
            get {
                return ResourceManager.GetString("e0x80630017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to log the activity.
        /// </summary>
        internal static string e0x80630103 {
            get {
                return ResourceManager.GetString("e0x80630103", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Board test failed on the SWITCH Interface.
        /// </summary>
        internal static string e0x80630106 {
            get {
                return ResourceManager.GetString("e0x80630106", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Board test failed on the Pipetting Drive.
        /// </summary>
        internal static string e0x80630107 {
            get {
                return ResourceManager.GetString("e0x80630107", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Board test failed on the Weighing module.
        /// </summary>
        internal static string e0x80630108 {
            get {
                return ResourceManager.GetString("e0x80630108", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Board test failed on the Powerboard.
        /// </summary>
        internal static string e0x80630109 {
            get {
                return ResourceManager.GetString("e0x80630109", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Barcode Scanner trigger PIN is disconnected.
        /// </summary>
        internal static string e0x8063010a {
            get {
                return ResourceManager.GetString("e0x8063010a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to detect any barcode value.
        /// </summary>
        internal static string e0x8063010b {
            get {
                return ResourceManager.GetString("e0x8063010b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get PTC status.
        /// </summary>
        internal static string e0x80630201 {
            get {
                return ResourceManager.GetString("e0x80630201", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn on PTC motor.
        /// </summary>
        internal static string e0x80630202 {
            get {
                return ResourceManager.GetString("e0x80630202", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn off PTC motor.
        /// </summary>
        internal static string e0x80630203 {
            get {
                return ResourceManager.GetString("e0x80630203", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to perform balance calibration.
        /// </summary>
        internal static string e0x80630204 {
            get {
                return ResourceManager.GetString("e0x80630204", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get pipetting drive status.
        /// </summary>
        internal static string e0x80630301 {
            get {
                return ResourceManager.GetString("e0x80630301", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn on Z axis drive.
        /// </summary>
        internal static string e0x80630302 {
            get {
                return ResourceManager.GetString("e0x80630302", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn off Z axis drive.
        /// </summary>
        internal static string e0x80630303 {
            get {
                return ResourceManager.GetString("e0x80630303", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn on C axis drive.
        /// </summary>
        internal static string e0x80630304 {
            get {
                return ResourceManager.GetString("e0x80630304", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn off C axis drive.
        /// </summary>
        internal static string e0x80630305 {
            get {
                return ResourceManager.GetString("e0x80630305", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to move C axis.
        /// </summary>
        internal static string e0x80630306 {
            get {
                return ResourceManager.GetString("e0x80630306", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to move Z axis.
        /// </summary>
        internal static string e0x80630401 {
            get {
                return ResourceManager.GetString("e0x80630401", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get weighing module status.
        /// </summary>
        internal static string e0x80630501 {
            get {
                return ResourceManager.GetString("e0x80630501", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get ARM I/O status.
        /// </summary>
        internal static string e0x80630601 {
            get {
                return ResourceManager.GetString("e0x80630601", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set ARM IO status.
        /// </summary>
        internal static string e0x80630602 {
            get {
                return ResourceManager.GetString("e0x80630602", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn on AXIS Y drive.
        /// </summary>
        internal static string e0x80630701 {
            get {
                return ResourceManager.GetString("e0x80630701", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn off AXIS Y drive.
        /// </summary>
        internal static string e0x80630703 {
            get {
                return ResourceManager.GetString("e0x80630703", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn on AXIS X drive.
        /// </summary>
        internal static string e0x80630705 {
            get {
                return ResourceManager.GetString("e0x80630705", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn off AXIS X drive.
        /// </summary>
        internal static string e0x80630706 {
            get {
                return ResourceManager.GetString("e0x80630706", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to move Y the axis.
        /// </summary>
        internal static string e0x80630801 {
            get {
                return ResourceManager.GetString("e0x80630801", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second reading is missing.
        /// </summary>
        internal static string e0x80631001 {
            get {
                return ResourceManager.GetString("e0x80631001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to initiate drip control test.
        /// </summary>
        internal static string e0x80631005 {
            get {
                return ResourceManager.GetString("e0x80631005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to initiate Torque C axis test. Another test is already running.
        /// </summary>
        internal static string e0x80632010 {
            get {
                return ResourceManager.GetString("e0x80632010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to initiate Torque Z axis test. Another test is already running.
        /// </summary>
        internal static string e0x80632020 {
            get {
                return ResourceManager.GetString("e0x80632020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set pipette upper torque during auto test.
        /// </summary>
        internal static string e0x80632021 {
            get {
                return ResourceManager.GetString("e0x80632021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to initiate Torque X axis test. Another test is already running.
        /// </summary>
        internal static string e0x80632030 {
            get {
                return ResourceManager.GetString("e0x80632030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to initiate Torque Y axis test. Another test is already running.
        /// </summary>
        internal static string e0x80632040 {
            get {
                return ResourceManager.GetString("e0x80632040", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to initiate C axis drive test. Another test is already running.
        /// </summary>
        internal static string e0x80632050 {
            get {
                return ResourceManager.GetString("e0x80632050", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to initiate Z axis drive test. Another test is already running.
        /// </summary>
        internal static string e0x80632060 {
            get {
                return ResourceManager.GetString("e0x80632060", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to initiate AXIS X drive test. Another test is already running.
        /// </summary>
        internal static string e0x80632070 {
            get {
                return ResourceManager.GetString("e0x80632070", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn on AXIS X drive during test.
        /// </summary>
        internal static string e0x80632071 {
            get {
                return ResourceManager.GetString("e0x80632071", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn on AXIS X drive during test.
        /// </summary>
        internal static string e0x80632072 {
            get {
                return ResourceManager.GetString("e0x80632072", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to initiate drip control test. Another test is already running.
        /// </summary>
        internal static string e0x80632080 {
            get {
                return ResourceManager.GetString("e0x80632080", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to initiate Liquid pickup test. Another test is already running.
        /// </summary>
        internal static string e0x80632081 {
            get {
                return ResourceManager.GetString("e0x80632081", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to initiate AXIS Y drive test. Another test is already running.
        /// </summary>
        internal static string e0x80632082 {
            get {
                return ResourceManager.GetString("e0x80632082", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn on AXIS Y drive during test.
        /// </summary>
        internal static string e0x80632083 {
            get {
                return ResourceManager.GetString("e0x80632083", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DC Flow test in progress.
        /// </summary>
        internal static string e0x80632090 {
            get {
                return ResourceManager.GetString("e0x80632090", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn off Syringe drive during test.
        /// </summary>
        internal static string e0x80632091 {
            get {
                return ResourceManager.GetString("e0x80632091", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn off Z drive during test.
        /// </summary>
        internal static string e0x80632092 {
            get {
                return ResourceManager.GetString("e0x80632092", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to turn off C drive during test.
        /// </summary>
        internal static string e0x80632093 {
            get {
                return ResourceManager.GetString("e0x80632093", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight reading not steady during test.
        /// </summary>
        internal static string e0x80632094 {
            get {
                return ResourceManager.GetString("e0x80632094", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to revert the valve initial state during test.
        /// </summary>
        internal static string e0x80632095 {
            get {
                return ResourceManager.GetString("e0x80632095", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to revert the target reached feature in weighing module during test.
        /// </summary>
        internal static string e0x80632096 {
            get {
                return ResourceManager.GetString("e0x80632096", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to initiate Switch Test. Another test is already running.
        /// </summary>
        internal static string e0x806320a0 {
            get {
                return ResourceManager.GetString("e0x806320a0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to complete Switch test due to pipetting Z drive is not reset before switch operation.
        /// </summary>
        internal static string e0x806320a1 {
            get {
                return ResourceManager.GetString("e0x806320a1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to connect with remote API.
        /// </summary>
        internal static string e0x80634001 {
            get {
                return ResourceManager.GetString("e0x80634001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to write data to PowerBoard.
        /// </summary>
        internal static string e0x80634002 {
            get {
                return ResourceManager.GetString("e0x80634002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get Arm configurations from DB.
        /// </summary>
        internal static string e0x80634003 {
            get {
                return ResourceManager.GetString("e0x80634003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to update VIT for one or more component.
        /// </summary>
        internal static string e0x80634005 {
            get {
                return ResourceManager.GetString("e0x80634005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagnostic test is running in other module. Please close other module and retry.
        /// </summary>
        internal static string e0x80636001 {
            get {
                return ResourceManager.GetString("e0x80636001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to read instrument signature.
        /// </summary>
        internal static string e0x80637000 {
            get {
                return ResourceManager.GetString("e0x80637000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid signature.
        /// </summary>
        internal static string e0x80637001 {
            get {
                return ResourceManager.GetString("e0x80637001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to parse signature.
        /// </summary>
        internal static string e0x80637003 {
            get {
                return ResourceManager.GetString("e0x80637003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to elevate previliges.
        /// </summary>
        internal static string e0x80637004 {
            get {
                return ResourceManager.GetString("e0x80637004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The operation was canceled by the user.
        /// </summary>
        internal static string e0x80637005 {
            get {
                return ResourceManager.GetString("e0x80637005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to open the specified process.
        /// </summary>
        internal static string e0x80637007 {
            get {
                return ResourceManager.GetString("e0x80637007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to elevate the specified process.
        /// </summary>
        internal static string e0x80637008 {
            get {
                return ResourceManager.GetString("e0x80637008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ubable to create temporary instrument elevation configuration file.
        /// </summary>
        internal static string e0x80637009 {
            get {
                return ResourceManager.GetString("e0x80637009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get the process access control.
        /// </summary>
        internal static string e0x8063700a {
            get {
                return ResourceManager.GetString("e0x8063700a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set the process access control.
        /// </summary>
        internal static string e0x8063700b {
            get {
                return ResourceManager.GetString("e0x8063700b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to process the user account control message.
        /// </summary>
        internal static string e0x80650001 {
            get {
                return ResourceManager.GetString("e0x80650001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to retrieve the user group information.
        /// </summary>
        internal static string e0x80650002 {
            get {
                return ResourceManager.GetString("e0x80650002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to retrieve user attributes.
        /// </summary>
        internal static string e0x80650003 {
            get {
                return ResourceManager.GetString("e0x80650003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to determine temporary user group.
        /// </summary>
        internal static string e0x80650004 {
            get {
                return ResourceManager.GetString("e0x80650004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to determine temporary directory.
        /// </summary>
        internal static string e0x80650005 {
            get {
                return ResourceManager.GetString("e0x80650005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create temporary directory.
        /// </summary>
        internal static string e0x80650006 {
            get {
                return ResourceManager.GetString("e0x80650006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create non encrypted directory.
        /// </summary>
        internal static string e0x80650007 {
            get {
                return ResourceManager.GetString("e0x80650007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create directory security descriptor.
        /// </summary>
        internal static string e0x80650008 {
            get {
                return ResourceManager.GetString("e0x80650008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set group permission on directory.
        /// </summary>
        internal static string e0x80650009 {
            get {
                return ResourceManager.GetString("e0x80650009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create log folder.
        /// </summary>
        internal static string e0x8065000a {
            get {
                return ResourceManager.GetString("e0x8065000a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to elevate control.
        /// </summary>
        internal static string e0x8065000b {
            get {
                return ResourceManager.GetString("e0x8065000b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to notify group policy change.
        /// </summary>
        internal static string e0x8065000c {
            get {
                return ResourceManager.GetString("e0x8065000c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create temporary file.
        /// </summary>
        internal static string e0x8065000d {
            get {
                return ResourceManager.GetString("e0x8065000d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to write configuration to temporary file.
        /// </summary>
        internal static string e0x8065000e {
            get {
                return ResourceManager.GetString("e0x8065000e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get absolute path for temporary file.
        /// </summary>
        internal static string e0x8065000f {
            get {
                return ResourceManager.GetString("e0x8065000f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to apply elevating file attributes.
        /// </summary>
        internal static string e0x80650010 {
            get {
                return ResourceManager.GetString("e0x80650010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Engineering mode is enabled. Please disable it before uninstalling Tool.
        /// </summary>
        internal static string e0x80650011 {
            get {
                return ResourceManager.GetString("e0x80650011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to restart security service.
        /// </summary>
        internal static string e0x80651000 {
            get {
                return ResourceManager.GetString("e0x80651000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to create software data folder in Windows root directory.
        /// </summary>
        internal static string e0x80660001 {
            get {
                return ResourceManager.GetString("e0x80660001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to create security domain XML file in software data directory.
        /// </summary>
        internal static string e0x80660002 {
            get {
                return ResourceManager.GetString("e0x80660002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to append security group to security domain XML.
        /// </summary>
        internal static string e0x80660003 {
            get {
                return ResourceManager.GetString("e0x80660003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to convert security XML tree to string.
        /// </summary>
        internal static string e0x80660004 {
            get {
                return ResourceManager.GetString("e0x80660004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to save content to the security XML file.
        /// </summary>
        internal static string e0x80660005 {
            get {
                return ResourceManager.GetString("e0x80660005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The process does not possess the required privilege.
        /// </summary>
        internal static string e0x80670001 {
            get {
                return ResourceManager.GetString("e0x80670001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not all privileges or groups referenced are assigned to the caller.
        /// </summary>
        internal static string e0x80670002 {
            get {
                return ResourceManager.GetString("e0x80670002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to enable the privilege.
        /// </summary>
        internal static string e0x80670003 {
            get {
                return ResourceManager.GetString("e0x80670003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The parameters passed to the function are incorrect.
        /// </summary>
        internal static string e0x80670004 {
            get {
                return ResourceManager.GetString("e0x80670004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access denied.
        /// </summary>
        internal static string e0x80670005 {
            get {
                return ResourceManager.GetString("e0x80670005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient previliges.
        /// </summary>
        internal static string e0x80670006 {
            get {
                return ResourceManager.GetString("e0x80670006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unspecified error occurred.
        /// </summary>
        internal static string e0x80670007 {
            get {
                return ResourceManager.GetString("e0x80670007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A cross reference operation is not supported.
        /// </summary>
        internal static string e0x80670008 {
            get {
                return ResourceManager.GetString("e0x80670008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The directory is not empty.
        /// </summary>
        internal static string e0x80670009 {
            get {
                return ResourceManager.GetString("e0x80670009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Single or no privilege assigned to security token.
        /// </summary>
        internal static string e0x8067000a {
            get {
                return ResourceManager.GetString("e0x8067000a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too many directories in the path.
        /// </summary>
        internal static string e0x8067000b {
            get {
                return ResourceManager.GetString("e0x8067000b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file name is too long.
        /// </summary>
        internal static string e0x8067000c {
            get {
                return ResourceManager.GetString("e0x8067000c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient privilege tokens available.
        /// </summary>
        internal static string e0x8067000d {
            get {
                return ResourceManager.GetString("e0x8067000d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The volume does not contain a recognized file sytem.
        /// </summary>
        internal static string e0x8067000e {
            get {
                return ResourceManager.GetString("e0x8067000e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid security object inheritance information.
        /// </summary>
        internal static string e0x8067000f {
            get {
                return ResourceManager.GetString("e0x8067000f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient frame buffer space.
        /// </summary>
        internal static string e0x80670010 {
            get {
                return ResourceManager.GetString("e0x80670010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid access token.
        /// </summary>
        internal static string e0x80670011 {
            get {
                return ResourceManager.GetString("e0x80670011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The volume for a file has been externally altered.
        /// </summary>
        internal static string e0x80670012 {
            get {
                return ResourceManager.GetString("e0x80670012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to read country details from the device.
        /// </summary>
        internal static string e0x80820001 {
            get {
                return ResourceManager.GetString("e0x80820001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save country details on device.
        /// </summary>
        internal static string e0x80820002 {
            get {
                return ResourceManager.GetString("e0x80820002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to create parent folder hierarchy for software data path.
        /// </summary>
        internal static string e0x80830001 {
            get {
                return ResourceManager.GetString("e0x80830001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to create software data folder.
        /// </summary>
        internal static string e0x80830002 {
            get {
                return ResourceManager.GetString("e0x80830002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to create Core folder under the software data folder.
        /// </summary>
        internal static string e0x80830003 {
            get {
                return ResourceManager.GetString("e0x80830003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to determine the caller insutrment type.
        /// </summary>
        internal static string e0x80830004 {
            get {
                return ResourceManager.GetString("e0x80830004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to create instrument type sub folder under the software data path.
        /// </summary>
        internal static string e0x80830005 {
            get {
                return ResourceManager.GetString("e0x80830005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to create temporary folder under the software data path.
        /// </summary>
        internal static string e0x80830006 {
            get {
                return ResourceManager.GetString("e0x80830006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to create public certificates folder under the software data path.
        /// </summary>
        internal static string e0x80830007 {
            get {
                return ResourceManager.GetString("e0x80830007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to verify folder permissions.
        /// </summary>
        internal static string e0x80830008 {
            get {
                return ResourceManager.GetString("e0x80830008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient permission to access the software data folders.
        /// </summary>
        internal static string e0x80830009 {
            get {
                return ResourceManager.GetString("e0x80830009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detected an instrument which is not a supported instrument.
        /// </summary>
        internal static string e0x8083000a {
            get {
                return ResourceManager.GetString("e0x8083000a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ready.
        /// </summary>
        internal static string e0x80860001 {
            get {
                return ResourceManager.GetString("e0x80860001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagnostic buzzer test failed.
        /// </summary>
        internal static string e0x80860002 {
            get {
                return ResourceManager.GetString("e0x80860002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LED test failed.
        /// </summary>
        internal static string e0x80860003 {
            get {
                return ResourceManager.GetString("e0x80860003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir not mounted.
        /// </summary>
        internal static string e0x80860004 {
            get {
                return ResourceManager.GetString("e0x80860004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir identification is incomplete. Please check reservoir posistion and refresh to retrieve reservoir configuration.
        /// </summary>
        internal static string e0x80860005 {
            get {
                return ResourceManager.GetString("e0x80860005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot read the reservoir configuration.
        /// </summary>
        internal static string e0x80860006 {
            get {
                return ResourceManager.GetString("e0x80860006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to reset to home position.
        /// </summary>
        internal static string e0x80860007 {
            get {
                return ResourceManager.GetString("e0x80860007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please close batch and then try to disable Tool.
        /// </summary>
        internal static string e0x80860008 {
            get {
                return ResourceManager.GetString("e0x80860008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please cancel other instrumnet operations and then try to disable Tool.
        /// </summary>
        internal static string e0x80860009 {
            get {
                return ResourceManager.GetString("e0x80860009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please stop batch execution and then try to disable Tool.
        /// </summary>
        internal static string e0x8086000a {
            get {
                return ResourceManager.GetString("e0x8086000a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to disable Tool because of running operation.
        /// </summary>
        internal static string e0x8086000b {
            get {
                return ResourceManager.GetString("e0x8086000b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating software add-ons.
        /// </summary>
        internal static string e0x8086000c {
            get {
                return ResourceManager.GetString("e0x8086000c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thank you for using SAINT.
        /// </summary>
        internal static string e0x8086000d {
            get {
                return ResourceManager.GetString("e0x8086000d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device may be busy with other operation. Please wait for sometime and then try again.
        /// </summary>
        internal static string e0x8086000e {
            get {
                return ResourceManager.GetString("e0x8086000e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S.SAINT is already running.
        /// </summary>
        internal static string e0x8086000f {
            get {
                return ResourceManager.GetString("e0x8086000f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Grouping of wells can only start and stop in the same rack
        /// </summary>
        internal static string e0x87af0001 {
            get {
                return ResourceManager.GetString("e0x87af0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Grouping of wells can only start and stop in the same rack
        /// </summary>
        internal static string e0x87af0002 {
            get {
                return ResourceManager.GetString("e0x87af0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; Pump speeds must be between 1 and 3.85 mL/min
        /// </summary>
        internal static string e0x87af0003 {
            get {
                return ResourceManager.GetString("e0x87af0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; Pump speeds must be between 5 and 300 uL/sec
        /// </summary>
        internal static string e0x87af0004 {
            get {
                return ResourceManager.GetString("e0x87af0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; Wells do not match. Wells can only be grouped if they share a common dispense height, well depth, and shape.
        /// </summary>
        internal static string e0x87af0005 {
            get {
                return ResourceManager.GetString("e0x87af0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; A graduated definition named &quot;{1}&quot; already exist in the database.
        /// </summary>
        internal static string e0x87af0006 {
            get {
                return ResourceManager.GetString("e0x87af0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; The selected Plate-Well combination is already present in the SAMPLE Selection list. Please select a different Plate or Well to configure.
        /// </summary>
        internal static string e0x87af0007 {
            get {
                return ResourceManager.GetString("e0x87af0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; This rack is already selected
        /// </summary>
        internal static string e0x87af0008 {
            get {
                return ResourceManager.GetString("e0x87af0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; {0} Unavailable consumables were removed from sequence.
        /// </summary>
        internal static string e0x87af0009 {
            get {
                return ResourceManager.GetString("e0x87af0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Grouping of Wells can only start at top of next well.
        /// </summary>
        internal static string e0x87af000a {
            get {
                return ResourceManager.GetString("e0x87af000a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; This Rack is already added in the grouping list
        /// </summary>
        internal static string e0x87af000b {
            get {
                return ResourceManager.GetString("e0x87af000b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; No group has been selected
        /// </summary>
        internal static string e0x87af000c {
            get {
                return ResourceManager.GetString("e0x87af000c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please enter a group start well
        /// </summary>
        internal static string e0x87af000d {
            get {
                return ResourceManager.GetString("e0x87af000d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please select another group end well other than start well
        /// </summary>
        internal static string e0x87af000e {
            get {
                return ResourceManager.GetString("e0x87af000e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; All grouped wells must contain a defined consumable or be defined as a single volume
        /// </summary>
        internal static string e0x87af000f {
            get {
                return ResourceManager.GetString("e0x87af000f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Well grouping cannot span multiple wells, make sure row is completely grouped or individually
        /// </summary>
        internal static string e0x87af0010 {
            get {
                return ResourceManager.GetString("e0x87af0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; The consumable %2 is already in use. You must use a different consumable.
        /// </summary>
        internal static string e0x87af0011 {
            get {
                return ResourceManager.GetString("e0x87af0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; No Product No has been selected
        /// </summary>
        internal static string e0x87af0012 {
            get {
                return ResourceManager.GetString("e0x87af0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please enter a Factor Value
        /// </summary>
        internal static string e0x87af0013 {
            get {
                return ResourceManager.GetString("e0x87af0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Invalid pipet volume, please select another pipet volume
        /// </summary>
        internal static string e0x87af0014 {
            get {
                return ResourceManager.GetString("e0x87af0014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please select a Tip type
        /// </summary>
        internal static string e0x87af0015 {
            get {
                return ResourceManager.GetString("e0x87af0015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; No Tip Qty Required value entered
        /// </summary>
        internal static string e0x87af0016 {
            get {
                return ResourceManager.GetString("e0x87af0016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Tip Qty Required must be a number between 1 and 8
        /// </summary>
        internal static string e0x87af0017 {
            get {
                return ResourceManager.GetString("e0x87af0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; Dispense speed must be between {1} uL/sec and 300 uL/sec
        /// </summary>
        internal static string e0x87af0018 {
            get {
                return ResourceManager.GetString("e0x87af0018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; Remove Air From Tip Position must be between 0 and 17 mm
        /// </summary>
        internal static string e0x87af0019 {
            get {
                return ResourceManager.GetString("e0x87af0019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; Remove Air From Tip Dispense Speed must be between 10 and 3.30 mL/min
        /// </summary>
        internal static string e0x87af001a {
            get {
                return ResourceManager.GetString("e0x87af001a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; Mix Speed must be between {1} uL/sec and 300 uL/sec
        /// </summary>
        internal static string e0x87af001b {
            get {
                return ResourceManager.GetString("e0x87af001b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; Removal Speed must be between {1} uL/sec and 300 uL/sec
        /// </summary>
        internal static string e0x87af001c {
            get {
                return ResourceManager.GetString("e0x87af001c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; X,Y coordinates must be greater than 0
        /// </summary>
        internal static string e0x87af0064 {
            get {
                return ResourceManager.GetString("e0x87af0064", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Safe position Z must be greater than 0
        /// </summary>
        internal static string e0x87af0065 {
            get {
                return ResourceManager.GetString("e0x87af0065", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please select an analyte
        /// </summary>
        internal static string e0x87af0105 {
            get {
                return ResourceManager.GetString("e0x87af0105", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please select a result
        /// </summary>
        internal static string e0x87af0106 {
            get {
                return ResourceManager.GetString("e0x87af0106", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please select at least one rack to configure
        /// </summary>
        internal static string e0x87af0108 {
            get {
                return ResourceManager.GetString("e0x87af0108", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please select a method
        /// </summary>
        internal static string e0x87af010a {
            get {
                return ResourceManager.GetString("e0x87af010a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please select a reservoir
        /// </summary>
        internal static string e0x87af010b {
            get {
                return ResourceManager.GetString("e0x87af010b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please select a consumable
        /// </summary>
        internal static string e0x87af010e {
            get {
                return ResourceManager.GetString("e0x87af010e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Source volume must be greater than 0 and less than or equal to source volume
        /// </summary>
        internal static string e0x87af0113 {
            get {
                return ResourceManager.GetString("e0x87af0113", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please enter a destination volume and/or rack result releases and add to the grid
        /// </summary>
        internal static string e0x87af011b {
            get {
                return ResourceManager.GetString("e0x87af011b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please select an analyte
        /// </summary>
        internal static string e0x87af011c {
            get {
                return ResourceManager.GetString("e0x87af011c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please enter source volume
        /// </summary>
        internal static string e0x87af0204 {
            get {
                return ResourceManager.GetString("e0x87af0204", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please enter result
        /// </summary>
        internal static string e0x87af0205 {
            get {
                return ResourceManager.GetString("e0x87af0205", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please select source consumable
        /// </summary>
        internal static string e0x87af0208 {
            get {
                return ResourceManager.GetString("e0x87af0208", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please add pico titer plates for batch run
        /// </summary>
        internal static string e0x87af020a {
            get {
                return ResourceManager.GetString("e0x87af020a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please enter maximum aspirate volume
        /// </summary>
        internal static string e0x87af020e {
            get {
                return ResourceManager.GetString("e0x87af020e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please enter source volume and/or add the consumable results which release reservoir to the grid
        /// </summary>
        internal static string e0x87af0213 {
            get {
                return ResourceManager.GetString("e0x87af0213", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please enter destination volume and/or add the consumable results which release reservoir to the grid
        /// </summary>
        internal static string e0x87af021b {
            get {
                return ResourceManager.GetString("e0x87af021b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please select a Group id.
        /// </summary>
        internal static string e0x87af0308 {
            get {
                return ResourceManager.GetString("e0x87af0308", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Please select atleast one well to group.
        /// </summary>
        internal static string e0x87af030a {
            get {
                return ResourceManager.GetString("e0x87af030a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Dispense height, Resultant volume definition, resultant volume, result are already exist.
        /// </summary>
        internal static string e0x87af030e {
            get {
                return ResourceManager.GetString("e0x87af030e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;%1&quot; Try once again with different group id
        /// </summary>
        internal static string e0x87af0313 {
            get {
                return ResourceManager.GetString("e0x87af0313", resourceCulture);
            }
        }
    }
}
