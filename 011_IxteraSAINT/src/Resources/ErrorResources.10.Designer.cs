namespace Ixtera.SAINT.Resources {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert.
    // Ein Tool wie ResGen oder Visual Studio.NET hat diese Klasse auf Grundlage der Datei ErrorResources.resx generiert.
    // Um die erneute Erstellung zu aktivieren oder einen anderen Member hinzuzufügen, bearbeiten Sie bitte die .ResX-Datei
    // und führen ResGen erneut aus (oder erstellen Sie Ihr VS-Projekt erneut).
    internal partial class ErrorResources {

        /// <summary>
        ///   RenameMethod found problem.
        /// </summary>
        internal static string e4323 {
            get {
                return ResourceManager.GetString("e4323", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Argument PayLoad from Message is not defined..
        /// </summary>
        internal static string e4324 {
            get {
                return ResourceManager.GetString("e4324", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PayLoad from event is not valid.
        /// </summary>
        internal static string e4325 {
            get {
                return ResourceManager.GetString("e4325", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Argument BarcodeInformation from Message is invalid..
        /// </summary>
        internal static string e4326 {
            get {
                return ResourceManager.GetString("e4326", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Unknown Validation message. Unkown event type..
        /// </summary>
        internal static string e4327 {
            get {
                return ResourceManager.GetString("e4327", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Request&apos;s node doesn&apos;t have an internal element with a key value pair named Description or value null/empty..
        /// </summary>
        internal static string e4328 {
            get {
                return ResourceManager.GetString("e4328", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StickerConfirmedSmiley proposal is valid. But it should be invalid.
        /// </summary>
        internal static string e4329 {
            get {
                return ResourceManager.GetString("e4329", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StickerConfirmedSmiley proposal is invalid. But it should be valid.
        /// </summary>
        internal static string e4330 {
            get {
                return ResourceManager.GetString("e4330", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Source tube location is empty. Impossible to check unconfirmed.
        /// </summary>
        internal static string e4331 {
            get {
                return ResourceManager.GetString("e4331", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Technical layout is not defined yet..
        /// </summary>
        internal static string e4332 {
            get {
                return ResourceManager.GetString("e4332", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Location {0} is not defined in technical layout..
        /// </summary>
        internal static string e4333 {
            get {
                return ResourceManager.GetString("e4333", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Argument Location cannot be null..
        /// </summary>
        internal static string e4334 {
            get {
                return ResourceManager.GetString("e4334", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Location, where export sticker tube is stored, cannot be retrieved..
        /// </summary>
        internal static string e4335 {
            get {
                return ResourceManager.GetString("e4335", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Argument location string cannot be null or empty..
        /// </summary>
        internal static string e4336 {
            get {
                return ResourceManager.GetString("e4336", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Argument enum type of LocationType cannot be unknown..
        /// </summary>
        internal static string e4337 {
            get {
                return ResourceManager.GetString("e4337", resourceCulture);
            }
        }
        
        /// <summary>
        ///   This method should have been never called..
        /// </summary>
        internal static string e4338 {
            get {
                return ResourceManager.GetString("e4338", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Location is located out of rack bounds. Impossible to recognize its type..
        /// </summary>
        internal static string e4339 {
            get {
                return ResourceManager.GetString("e4339", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube {0} does not exist as CF tube submitted from process controller module..
        /// </summary>
        internal static string e4340 {
            get {
                return ResourceManager.GetString("e4340", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SDU running returned erroneous. (SDU process id: {0}; exit code:  {1}).
        /// </summary>
        internal static string e4341 {
            get {
                return ResourceManager.GetString("e4341", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SDU closed unexpected (SDU process id: {0}).
        /// </summary>
        internal static string e4342 {
            get {
                return ResourceManager.GetString("e4342", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Palette is empty and no tray exchanged yet, scan tray keyword happened. Reschedule tubes aborted..
        /// </summary>
        internal static string e4343 {
            get {
                return ResourceManager.GetString("e4343", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No technical layout in DB while reschedule. Bag update aborted..
        /// </summary>
        internal static string e4344 {
            get {
                return ResourceManager.GetString("e4344", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No bag in intern tube table with barcode {0}..
        /// </summary>
        internal static string e4345 {
            get {
                return ResourceManager.GetString("e4345", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No design layout in DB while reschedule. Bag update aborted..
        /// </summary>
        internal static string e4346 {
            get {
                return ResourceManager.GetString("e4346", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ready tubes were included in list of requested tubes of the unfinished bags and the tubes already exist as input tube for the another running bag..
        /// </summary>
        internal static string e4347 {
            get {
                return ResourceManager.GetString("e4347", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Reschedule number tubes are smaller than tubes already finished. No Reschedule..
        /// </summary>
        internal static string e4348 {
            get {
                return ResourceManager.GetString("e4348", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No bag object to delete..
        /// </summary>
        internal static string e4349 {
            get {
                return ResourceManager.GetString("e4349", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No bag object from Pilot Db..
        /// </summary>
        internal static string e4350 {
            get {
                return ResourceManager.GetString("e4350", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube in recovery not found in Pilot DB..
        /// </summary>
        internal static string e4351 {
            get {
                return ResourceManager.GetString("e4351", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Handling module return invalid recovery command.
        /// </summary>
        internal static string e4352 {
            get {
                return ResourceManager.GetString("e4352", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recovery bag not found in Pilot DB..
        /// </summary>
        internal static string e4353 {
            get {
                return ResourceManager.GetString("e4353", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube not found in Pilot DB..
        /// </summary>
        internal static string e4354 {
            get {
                return ResourceManager.GetString("e4354", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No location defined for rack in empty tube store..
        /// </summary>
        internal static string e4355 {
            get {
                return ResourceManager.GetString("e4355", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Request&apos;s node doesn&apos;t have an internal element with a key value pair named SeverityForce or value is not valid..
        /// </summary>
        internal static string e4356 {
            get {
                return ResourceManager.GetString("e4356", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Layout error occurs after last tray finished. Sample stays in recovery..
        /// </summary>
        internal static string e4358 {
            get {
                return ResourceManager.GetString("e4358", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid message type..
        /// </summary>
        internal static string e4359 {
            get {
                return ResourceManager.GetString("e4359", resourceCulture);
            }
        }
        
        /// <summary>
        ///   null/empty argument..
        /// </summary>
        internal static string e4360 {
            get {
                return ResourceManager.GetString("e4360", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Response for message {0} doesn&apos;t exist in config file..
        /// </summary>
        internal static string e4361 {
            get {
                return ResourceManager.GetString("e4361", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Argument MessageType is not valid..
        /// </summary>
        internal static string e4362 {
            get {
                return ResourceManager.GetString("e4362", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Server request doesn&apos;t exist in the config file..
        /// </summary>
        internal static string e4363 {
            get {
                return ResourceManager.GetString("e4363", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Yield / Final volume empty..
        /// </summary>
        internal static string e4364 {
            get {
                return ResourceManager.GetString("e4364", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Not enough tubes ready to fulfill bag on one magazine.
        /// </summary>
        internal static string e4365 {
            get {
                return ResourceManager.GetString("e4365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube not valid. No bag created.
        /// </summary>
        internal static string e4368 {
            get {
                return ResourceManager.GetString("e4368", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid action message to complete request..
        /// </summary>
        internal static string e4372 {
            get {
                return ResourceManager.GetString("e4372", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PDF Created: {0}.
        /// </summary>
        internal static string e4378 {
            get {
                return ResourceManager.GetString("e4378", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Print label of Bag: {0}. trigered..
        /// </summary>
        internal static string e4379 {
            get {
                return ResourceManager.GetString("e4379", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DB operation error..
        /// </summary>
        internal static string e4381 {
            get {
                return ResourceManager.GetString("e4381", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No Bag for setting tray ready available..
        /// </summary>
        internal static string e4382 {
            get {
                return ResourceManager.GetString("e4382", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error Get log file throw exception.
        /// </summary>
        internal static string e4383 {
            get {
                return ResourceManager.GetString("e4383", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error encountered while updating log files..
        /// </summary>
        internal static string e4385 {
            get {
                return ResourceManager.GetString("e4385", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid  Tray ID {0}.
        /// </summary>
        internal static string e4386 {
            get {
                return ResourceManager.GetString("e4386", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Corrupted request list. Null request item is detect.
        /// </summary>
        internal static string e4387 {
            get {
                return ResourceManager.GetString("e4387", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Parse exception occurs in stubserver.
        /// </summary>
        internal static string e4388 {
            get {
                return ResourceManager.GetString("e4388", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Received message is null or is empty value. Recovery aborted.
        /// </summary>
        internal static string e4389 {
            get {
                return ResourceManager.GetString("e4389", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube type setting in local tube not valid overspecific tube type.
        /// </summary>
        internal static string e4390 {
            get {
                return ResourceManager.GetString("e4390", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tubes can not be finished - no internal tube found. Finish DB operations aborted..
        /// </summary>
        internal static string e4391 {
            get {
                return ResourceManager.GetString("e4391", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error in tray warmer. No more warmer position available..
        /// </summary>
        internal static string e4392 {
            get {
                return ResourceManager.GetString("e4392", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error in empty tubes magazine. No more position available.
        /// </summary>
        internal static string e4393 {
            get {
                return ResourceManager.GetString("e4393", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Smiley check error.
        /// </summary>
        internal static string e4394 {
            get {
                return ResourceManager.GetString("e4394", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SD not conform with tube rack return aborted..
        /// </summary>
        internal static string e4395 {
            get {
                return ResourceManager.GetString("e4395", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SD model not conform with tray type.
        /// </summary>
        internal static string e4396 {
            get {
                return ResourceManager.GetString("e4396", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error in OnSmileyChecked event.
        /// </summary>
        internal static string e4397 {
            get {
                return ResourceManager.GetString("e4397", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Smiley checked event in load tray event not possible..
        /// </summary>
        internal static string e4398 {
            get {
                return ResourceManager.GetString("e4398", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No settings for running state found.
        /// </summary>
        internal static string e4399 {
            get {
                return ResourceManager.GetString("e4399", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error in setting Bag/tube to ready. Setting load tray aborted..
        /// </summary>
        internal static string e4400 {
            get {
                return ResourceManager.GetString("e4400", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CF Layout tube not found in SAINT.
        /// </summary>
        internal static string e4401 {
            get {
                return ResourceManager.GetString("e4401", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Central Warehouse Layout tube not found in SAINT.
        /// </summary>
        internal static string e4402 {
            get {
                return ResourceManager.GetString("e4402", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Final tray error. Check recovery list in handling system.
        /// </summary>
        internal static string e4403 {
            get {
                return ResourceManager.GetString("e4403", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bag does not exist..
        /// </summary>
        internal static string e4404 {
            get {
                return ResourceManager.GetString("e4404", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Connection lost. (ChannelId: {0}). Setting connection lost handler aborted..
        /// </summary>
        internal static string e4406 {
            get {
                return ResourceManager.GetString("e4406", resourceCulture);
            }
        }
        
        /// <summary>
        ///   IRS Tube {0} server update error.
        /// </summary>
        internal static string e4407 {
            get {
                return ResourceManager.GetString("e4407", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DP initialize error..
        /// </summary>
        internal static string e4408 {
            get {
                return ResourceManager.GetString("e4408", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sample tube status update (DB) not possible..
        /// </summary>
        internal static string e4411 {
            get {
                return ResourceManager.GetString("e4411", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Reset retry count value to zero not possible..
        /// </summary>
        internal static string e4412 {
            get {
                return ResourceManager.GetString("e4412", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Search layout flag update not possible..
        /// </summary>
        internal static string e4413 {
            get {
                return ResourceManager.GetString("e4413", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Load tray event received, but no bag in pilot db (tube in first level on handling module). No SD requested.
        /// </summary>
        internal static string e4414 {
            get {
                return ResourceManager.GetString("e4414", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube type change setting not possible because of other running bag..
        /// </summary>
        internal static string e4415 {
            get {
                return ResourceManager.GetString("e4415", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TubeTypeInfo not proper set before TubeTypeChange. Tube type change setting aborted..
        /// </summary>
        internal static string e4416 {
            get {
                return ResourceManager.GetString("e4416", resourceCulture);
            }
        }
        
        /// <summary>
        ///   IRS tube received, but no tube/bag in pilot db. No SD requested.
        /// </summary>
        internal static string e4417 {
            get {
                return ResourceManager.GetString("e4417", resourceCulture);
            }
        }
        
        /// <summary>
        ///   IRS required, but no internal rack found. Internal rack cannot be unloaded..
        /// </summary>
        internal static string e4418 {
            get {
                return ResourceManager.GetString("e4418", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Forward only SD possible when no IRS left in system.
        /// </summary>
        internal static string e4419 {
            get {
                return ResourceManager.GetString("e4419", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No tray to load. LoadTray request aborted..
        /// </summary>
        internal static string e4420 {
            get {
                return ResourceManager.GetString("e4420", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No Suitable Carrier found. LoadTray request aborted..
        /// </summary>
        internal static string e4421 {
            get {
                return ResourceManager.GetString("e4421", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No valid DP. PreStore event canceled.
        /// </summary>
        internal static string e4422 {
            get {
                return ResourceManager.GetString("e4422", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No sample request received. PreStore event canceled.
        /// </summary>
        internal static string e4423 {
            get {
                return ResourceManager.GetString("e4423", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sample request error check on SD model error.
        /// </summary>
        internal static string e4424 {
            get {
                return ResourceManager.GetString("e4424", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SD and tray type is not conform. Check unconfirmed process canceled.
        /// </summary>
        internal static string e4425 {
            get {
                return ResourceManager.GetString("e4425", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Code reader config file error.
        /// </summary>
        internal static string e4426 {
            get {
                return ResourceManager.GetString("e4426", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid code format. Code reader config file error.
        /// </summary>
        internal static string e4427 {
            get {
                return ResourceManager.GetString("e4427", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Unable to get central warehouse layout. Stubserver offline returned.
        /// </summary>
        internal static string e4428 {
            get {
                return ResourceManager.GetString("e4428", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error in technical layout check..
        /// </summary>
        internal static string e4429 {
            get {
                return ResourceManager.GetString("e4429", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error in response of request {0}. return code {1}. return message {2}.
        /// </summary>
        internal static string e4430 {
            get {
                return ResourceManager.GetString("e4430", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DM update of Layout type is not possible..
        /// </summary>
        internal static string e4431 {
            get {
                return ResourceManager.GetString("e4431", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DM update of Task Status is not possible..
        /// </summary>
        internal static string e4432 {
            get {
                return ResourceManager.GetString("e4432", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DM update after unloading tray is not possible..
        /// </summary>
        internal static string e4433 {
            get {
                return ResourceManager.GetString("e4433", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No design layout to request to get data from stubserver.
        /// </summary>
        internal static string e4434 {
            get {
                return ResourceManager.GetString("e4434", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CF layout visualization error.
        /// </summary>
        internal static string e4435 {
            get {
                return ResourceManager.GetString("e4435", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Update of notification saved status in pilot db is not possible..
        /// </summary>
        internal static string e4436 {
            get {
                return ResourceManager.GetString("e4436", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Check Excel file on empty rows.
        /// </summary>
        internal static string e4437 {
            get {
                return ResourceManager.GetString("e4437", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube already exist.
        /// </summary>
        internal static string e4438 {
            get {
                return ResourceManager.GetString("e4438", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The tube you try finish is no tube located on a handling device..
        /// </summary>
        internal static string e4439 {
            get {
                return ResourceManager.GetString("e4439", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Load tray events stops because of error in tube type distribution for different tube masters.
        /// </summary>
        internal static string e4440 {
            get {
                return ResourceManager.GetString("e4440", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error in CF Layout rack. Cannot find TubetypeInfo in the extend properties..
        /// </summary>
        internal static string e4441 {
            get {
                return ResourceManager.GetString("e4441", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Not Disabled Tube token config read out error.
        /// </summary>
        internal static string e4442 {
            get {
                return ResourceManager.GetString("e4442", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error creating not disabled tube token.
        /// </summary>
        internal static string e4443 {
            get {
                return ResourceManager.GetString("e4443", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No DP defined with given pool size.
        /// </summary>
        internal static string e4444 {
            get {
                return ResourceManager.GetString("e4444", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid design layout response..
        /// </summary>
        internal static string e4445 {
            get {
                return ResourceManager.GetString("e4445", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No IRS with tubes available..
        /// </summary>
        internal static string e4446 {
            get {
                return ResourceManager.GetString("e4446", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Activate flag not found in current CurrentFirmware File..
        /// </summary>
        internal static string e4447 {
            get {
                return ResourceManager.GetString("e4447", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No SD in warmer..
        /// </summary>
        internal static string e4448 {
            get {
                return ResourceManager.GetString("e4448", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid keyword in Parameter..
        /// </summary>
        internal static string e4450 {
            get {
                return ResourceManager.GetString("e4450", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid data type in Parameter..
        /// </summary>
        internal static string e4451 {
            get {
                return ResourceManager.GetString("e4451", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No channel channelProcessor. No further processing necessary..
        /// </summary>
        internal static string e4452 {
            get {
                return ResourceManager.GetString("e4452", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No channel for finish message. No further processing necessary..
        /// </summary>
        internal static string e4453 {
            get {
                return ResourceManager.GetString("e4453", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Argument Parameter is not valid..
        /// </summary>
        internal static string e4454 {
            get {
                return ResourceManager.GetString("e4454", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error in parsing original scan result..
        /// </summary>
        internal static string e4455 {
            get {
                return ResourceManager.GetString("e4455", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error in visualization of new layout for bag {0}.
        /// </summary>
        internal static string e4456 {
            get {
                return ResourceManager.GetString("e4456", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Parse error of route data whle initialization..
        /// </summary>
        internal static string e4457 {
            get {
                return ResourceManager.GetString("e4457", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StateMachines (runtime/loadTray(not supported anymore)) not available for mapped eventMessage..
        /// </summary>
        internal static string e4458 {
            get {
                return ResourceManager.GetString("e4458", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Requested null stateMachine. Request now running state machine.
        /// </summary>
        internal static string e4459 {
            get {
                return ResourceManager.GetString("e4459", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No NotConfirmed tray selected to unload..
        /// </summary>
        internal static string e4460 {
            get {
                return ResourceManager.GetString("e4460", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TT mismatch in bag storage process. Unloading SD with component id {0} aborted..
        /// </summary>
        internal static string e4461 {
            get {
                return ResourceManager.GetString("e4461", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No design layout type for central warehouse..
        /// </summary>
        internal static string e4462 {
            get {
                return ResourceManager.GetString("e4462", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No CF Layout in DB..
        /// </summary>
        internal static string e4463 {
            get {
                return ResourceManager.GetString("e4463", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Layout {0} for layout search not found in DB.
        /// </summary>
        internal static string e4464 {
            get {
                return ResourceManager.GetString("e4464", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No design layout in DB..
        /// </summary>
        internal static string e4465 {
            get {
                return ResourceManager.GetString("e4465", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cannot find cf tube for destination in technical layout..
        /// </summary>
        internal static string e4466 {
            get {
                return ResourceManager.GetString("e4466", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No bag present in Db to find/use for destination storage in technical layout..
        /// </summary>
        internal static string e4467 {
            get {
                return ResourceManager.GetString("e4467", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bag/tube not found in Pilot DB..
        /// </summary>
        internal static string e4468 {
            get {
                return ResourceManager.GetString("e4468", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No valid command to cancel.
        /// </summary>
        internal static string e4469 {
            get {
                return ResourceManager.GetString("e4469", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid channel type to find matching message {0}..
        /// </summary>
        internal static string e4470 {
            get {
                return ResourceManager.GetString("e4470", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No capped pilot tube layout.Layout exchange required command cannot be completed..
        /// </summary>
        internal static string e4481 {
            get {
                return ResourceManager.GetString("e4481", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No capped pilot tube layout. CF Layout request method not proper executed..
        /// </summary>
        internal static string e4482 {
            get {
                return ResourceManager.GetString("e4482", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No capped pilot tube layout and no capped pilot tubes. CF Layout request method not proper executed..
        /// </summary>
        internal static string e4483 {
            get {
                return ResourceManager.GetString("e4483", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No new tubes found which should be added into the tube database. Use &quot;SaveCFTube&quot; option to add new tubes into tube database..
        /// </summary>
        internal static string e4484 {
            get {
                return ResourceManager.GetString("e4484", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scan Pilot tube layout method not proper executed..
        /// </summary>
        internal static string e4485 {
            get {
                return ResourceManager.GetString("e4485", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CF tube data from recovery info are not in sequence..
        /// </summary>
        internal static string e4486 {
            get {
                return ResourceManager.GetString("e4486", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Received null barcode..
        /// </summary>
        internal static string e4487 {
            get {
                return ResourceManager.GetString("e4487", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No capped tube layout..
        /// </summary>
        internal static string e4488 {
            get {
                return ResourceManager.GetString("e4488", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Two input tube racks, process order incomplete..
        /// </summary>
        internal static string e4489 {
            get {
                return ResourceManager.GetString("e4489", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Stub server layout destination tube not found in SAINT..
        /// </summary>
        internal static string e4492 {
            get {
                return ResourceManager.GetString("e4492", resourceCulture);
            }
        }
        
        /// <summary>
        ///   StubServer layout tube not found in SAINT..
        /// </summary>
        internal static string e450 {
            get {
                return ResourceManager.GetString("e450", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube Information request error returned by tool box..
        /// </summary>
        internal static string e4500 {
            get {
                return ResourceManager.GetString("e4500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube Information results incomplete..
        /// </summary>
        internal static string e4506 {
            get {
                return ResourceManager.GetString("e4506", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error encountered while updating Design Layout..
        /// </summary>
        internal static string e4507 {
            get {
                return ResourceManager.GetString("e4507", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DM Tube status Invalid state transition from {0} to {1}.
        /// </summary>
        internal static string e4508 {
            get {
                return ResourceManager.GetString("e4508", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid tube location..
        /// </summary>
        internal static string e4509 {
            get {
                return ResourceManager.GetString("e4509", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;{0}&quot; model not supported..
        /// </summary>
        internal static string e451 {
            get {
                return ResourceManager.GetString("e451", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No Capped Tube Layout..
        /// </summary>
        internal static string e4510 {
            get {
                return ResourceManager.GetString("e4510", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid bag status to present IRS..
        /// </summary>
        internal static string e4511 {
            get {
                return ResourceManager.GetString("e4511", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pilot tube {0} capping not found in DB..
        /// </summary>
        internal static string e4512 {
            get {
                return ResourceManager.GetString("e4512", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Argument ReceiveDataType is not valid..
        /// </summary>
        internal static string e452 {
            get {
                return ResourceManager.GetString("e452", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid arguments to create empty wide tube layout..
        /// </summary>
        internal static string e4520 {
            get {
                return ResourceManager.GetString("e4520", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Token Error while packing sample tube..
        /// </summary>
        internal static string e4526 {
            get {
                return ResourceManager.GetString("e4526", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Load tray failed..
        /// </summary>
        internal static string e4527 {
            get {
                return ResourceManager.GetString("e4527", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid Tube Location in design Layout..
        /// </summary>
        internal static string e453 {
            get {
                return ResourceManager.GetString("e453", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Qc Type rack definition incomplete..
        /// </summary>
        internal static string e4530 {
            get {
                return ResourceManager.GetString("e4530", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No SD and BSD loaded..
        /// </summary>
        internal static string e454 {
            get {
                return ResourceManager.GetString("e454", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Not allowed operation..
        /// </summary>
        internal static string e455 {
            get {
                return ResourceManager.GetString("e455", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No rack id defined for Bag Sample Store..
        /// </summary>
        internal static string e4550 {
            get {
                return ResourceManager.GetString("e4550", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No TubeInfo Data found..
        /// </summary>
        internal static string e4551 {
            get {
                return ResourceManager.GetString("e4551", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No CentralWareHouse data found..
        /// </summary>
        internal static string e4552 {
            get {
                return ResourceManager.GetString("e4552", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Incomplete Data found..
        /// </summary>
        internal static string e4553 {
            get {
                return ResourceManager.GetString("e4553", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Search on rack id not possible without barcode..
        /// </summary>
        internal static string e456 {
            get {
                return ResourceManager.GetString("e456", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No local tube.
        /// </summary>
        internal static string e4560 {
            get {
                return ResourceManager.GetString("e4560", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No sample tube process data.
        /// </summary>
        internal static string e4561 {
            get {
                return ResourceManager.GetString("e4561", resourceCulture);
            }
        }
        
        /// <summary>
        ///   invalid pooling settings..
        /// </summary>
        internal static string e457 {
            get {
                return ResourceManager.GetString("e457", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No location selected. Setting design layout location request aborted..
        /// </summary>
        internal static string e4570 {
            get {
                return ResourceManager.GetString("e4570", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No location selected. Setting of Empty tube store aborted..
        /// </summary>
        internal static string e4571 {
            get {
                return ResourceManager.GetString("e4571", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Count not verify empty tube magazine..
        /// </summary>
        internal static string e4572 {
            get {
                return ResourceManager.GetString("e4572", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cannot do reverse recovery with low csv completeness. No rescue mode is active..
        /// </summary>
        internal static string e4573 {
            get {
                return ResourceManager.GetString("e4573", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No location selected. Setting of Tray Warmer location aborted..
        /// </summary>
        internal static string e4574 {
            get {
                return ResourceManager.GetString("e4574", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No technical layout found..
        /// </summary>
        internal static string e4575 {
            get {
                return ResourceManager.GetString("e4575", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No tray to move in profiler..
        /// </summary>
        internal static string e4576 {
            get {
                return ResourceManager.GetString("e4576", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Count not verify empty tray warmer..
        /// </summary>
        internal static string e4577 {
            get {
                return ResourceManager.GetString("e4577", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No master tube layout in database..
        /// </summary>
        internal static string e4578 {
            get {
                return ResourceManager.GetString("e4578", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No positions with running tubes found..
        /// </summary>
        internal static string e4579 {
            get {
                return ResourceManager.GetString("e4579", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Evaluate tray failed..
        /// </summary>
        internal static string e458 {
            get {
                return ResourceManager.GetString("e458", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No action to execute process tube and evaluation..
        /// </summary>
        internal static string e4580 {
            get {
                return ResourceManager.GetString("e4580", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pull out tray failed..
        /// </summary>
        internal static string e459 {
            get {
                return ResourceManager.GetString("e459", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Final tray failed..
        /// </summary>
        internal static string e460 {
            get {
                return ResourceManager.GetString("e460", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Evaluate Design Layout failed..
        /// </summary>
        internal static string e4600 {
            get {
                return ResourceManager.GetString("e4600", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No running positions, No action required..
        /// </summary>
        internal static string e4601 {
            get {
                return ResourceManager.GetString("e4601", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No tubes to prioritize..
        /// </summary>
        internal static string e4602 {
            get {
                return ResourceManager.GetString("e4602", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No active orders to process..
        /// </summary>
        internal static string e4603 {
            get {
                return ResourceManager.GetString("e4603", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No route data available for bag..
        /// </summary>
        internal static string e4604 {
            get {
                return ResourceManager.GetString("e4604", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bag route data exceeds the maximum route length..
        /// </summary>
        internal static string e4605 {
            get {
                return ResourceManager.GetString("e4605", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No positions with running tubes found.
        /// </summary>
        internal static string e4606 {
            get {
                return ResourceManager.GetString("e4606", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Profiler update tray failed..
        /// </summary>
        internal static string e4607 {
            get {
                return ResourceManager.GetString("e4607", resourceCulture);
            }
        }
        
        /// <summary>
        ///   New Layout is same as present design layout..
        /// </summary>
        internal static string e4608 {
            get {
                return ResourceManager.GetString("e4608", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Layout Exchange Cannot be  detected..
        /// </summary>
        internal static string e4609 {
            get {
                return ResourceManager.GetString("e4609", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid Request Data or Invalid Pilot tube Layout,Layout Check Fails..
        /// </summary>
        internal static string e4610 {
            get {
                return ResourceManager.GetString("e4610", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid Request.empty CentralWareHouse Layout..
        /// </summary>
        internal static string e4611 {
            get {
                return ResourceManager.GetString("e4611", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube Already in Rack.Invalid Sequence..
        /// </summary>
        internal static string e4612 {
            get {
                return ResourceManager.GetString("e4612", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid Request Data.Layout Not Present..
        /// </summary>
        internal static string e4613 {
            get {
                return ResourceManager.GetString("e4613", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube Mismatch Error.Received Tube Not Present in Design Layout..
        /// </summary>
        internal static string e4614 {
            get {
                return ResourceManager.GetString("e4614", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube Mismatch Error.Received Tube Not Present in Central Ware House Layout..
        /// </summary>
        internal static string e4615 {
            get {
                return ResourceManager.GetString("e4615", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube Level One mismatch..
        /// </summary>
        internal static string e4616 {
            get {
                return ResourceManager.GetString("e4616", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube Location mismatch..
        /// </summary>
        internal static string e4617 {
            get {
                return ResourceManager.GetString("e4617", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube Master mismatch..
        /// </summary>
        internal static string e4618 {
            get {
                return ResourceManager.GetString("e4618", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CF Capped tube mismatch..
        /// </summary>
        internal static string e4619 {
            get {
                return ResourceManager.GetString("e4619", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Central WareHouse Layout Update Fails..
        /// </summary>
        internal static string e4620 {
            get {
                return ResourceManager.GetString("e4620", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Layout cancel fails..
        /// </summary>
        internal static string e4621 {
            get {
                return ResourceManager.GetString("e4621", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Command type cancel fails..
        /// </summary>
        internal static string e4622 {
            get {
                return ResourceManager.GetString("e4622", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube location error..
        /// </summary>
        internal static string e4626 {
            get {
                return ResourceManager.GetString("e4626", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube Colour Error..
        /// </summary>
        internal static string e4627 {
            get {
                return ResourceManager.GetString("e4627", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid Sample Response Valid tube Id Not Found in Design Layout..
        /// </summary>
        internal static string e4630 {
            get {
                return ResourceManager.GetString("e4630", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid Sample Response Valid tube Id Not Found in Capped Tube Layout..
        /// </summary>
        internal static string e4631 {
            get {
                return ResourceManager.GetString("e4631", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid Body element count..
        /// </summary>
        internal static string e4632 {
            get {
                return ResourceManager.GetString("e4632", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Body Element is null..
        /// </summary>
        internal static string e4633 {
            get {
                return ResourceManager.GetString("e4633", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No Root node..
        /// </summary>
        internal static string e4634 {
            get {
                return ResourceManager.GetString("e4634", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Null/Empty Argument..
        /// </summary>
        internal static string e4635 {
            get {
                return ResourceManager.GetString("e4635", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No Argument..
        /// </summary>
        internal static string e4636 {
            get {
                return ResourceManager.GetString("e4636", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid Date format..
        /// </summary>
        internal static string e4637 {
            get {
                return ResourceManager.GetString("e4637", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid Argument..
        /// </summary>
        internal static string e4638 {
            get {
                return ResourceManager.GetString("e4638", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Empty Response..
        /// </summary>
        internal static string e4639 {
            get {
                return ResourceManager.GetString("e4639", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Color Check Error..
        /// </summary>
        internal static string e4640 {
            get {
                return ResourceManager.GetString("e4640", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Body element mismatch..
        /// </summary>
        internal static string e4641 {
            get {
                return ResourceManager.GetString("e4641", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tube Rack Id cannot be null..
        /// </summary>
        internal static string e4642 {
            get {
                return ResourceManager.GetString("e4642", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No Tube Data Found..
        /// </summary>
        internal static string e4643 {
            get {
                return ResourceManager.GetString("e4643", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Samples Not Ready..
        /// </summary>
        internal static string e4644 {
            get {
                return ResourceManager.GetString("e4644", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Technical device specific sample tube layout not valid..
        /// </summary>
        internal static string e4645 {
            get {
                return ResourceManager.GetString("e4645", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Layout check error..
        /// </summary>
        internal static string e4646 {
            get {
                return ResourceManager.GetString("e4646", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error occured while unloading tray..
        /// </summary>
        internal static string e4647 {
            get {
                return ResourceManager.GetString("e4647", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid route data. Route cannot be created..
        /// </summary>
        internal static string e4655 {
            get {
                return ResourceManager.GetString("e4655", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error occurs in route raumos..
        /// </summary>
        internal static string e4661 {
            get {
                return ResourceManager.GetString("e4661", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Last pull out SD NOK. Technical layout config (TUBE_RACK_SIZE_IRS or TUBE_RACK_SIZE_QCRACK is zero)..
        /// </summary>
        internal static string e4664 {
            get {
                return ResourceManager.GetString("e4664", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sample write error. Sample storage aborted..
        /// </summary>
        internal static string e4666 {
            get {
                return ResourceManager.GetString("e4666", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DM operation failed..
        /// </summary>
        internal static string e4696 {
            get {
                return ResourceManager.GetString("e4696", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bag status not in processing..
        /// </summary>
        internal static string e4697 {
            get {
                return ResourceManager.GetString("e4697", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Some thing got wrong while creating pdf..
        /// </summary>
        internal static string e4698 {
            get {
                return ResourceManager.GetString("e4698", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Print File Path not defined..
        /// </summary>
        internal static string e4700 {
            get {
                return ResourceManager.GetString("e4700", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Print File Name not defined..
        /// </summary>
        internal static string e4701 {
            get {
                return ResourceManager.GetString("e4701", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Print File Path Does Not Exist..
        /// </summary>
        internal static string e4702 {
            get {
                return ResourceManager.GetString("e4702", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Print File Does Not Exist..
        /// </summary>
        internal static string e4703 {
            get {
                return ResourceManager.GetString("e4703", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Printer Name not defined..
        /// </summary>
        internal static string e4704 {
            get {
                return ResourceManager.GetString("e4704", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No Bag to Print Pdf..
        /// </summary>
        internal static string e4706 {
            get {
                return ResourceManager.GetString("e4706", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Font Not Found..
        /// </summary>
        internal static string e4710 {
            get {
                return ResourceManager.GetString("e4710", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No Information to Update..
        /// </summary>
        internal static string e4711 {
            get {
                return ResourceManager.GetString("e4711", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TextLines Info Not Present in Bag Master..
        /// </summary>
        internal static string e4712 {
            get {
                return ResourceManager.GetString("e4712", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid Input Value..
        /// </summary>
        internal static string e4713 {
            get {
                return ResourceManager.GetString("e4713", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Image Not Found..
        /// </summary>
        internal static string e4714 {
            get {
                return ResourceManager.GetString("e4714", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word Count LimitExceeds Bag No..
        /// </summary>
        internal static string e4715 {
            get {
                return ResourceManager.GetString("e4715", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word Count LimitExceeds Name..
        /// </summary>
        internal static string e4716 {
            get {
                return ResourceManager.GetString("e4716", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word CountLimitExceeds Locationcode..
        /// </summary>
        internal static string e4717 {
            get {
                return ResourceManager.GetString("e4717", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word CountLimitExceeds Postion..
        /// </summary>
        internal static string e4718 {
            get {
                return ResourceManager.GetString("e4718", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word CountLimitExceeds Pno..
        /// </summary>
        internal static string e4719 {
            get {
                return ResourceManager.GetString("e4719", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word CountLimitExceeds Date..
        /// </summary>
        internal static string e4720 {
            get {
                return ResourceManager.GetString("e4720", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word CountLimitExceeds PhaseVolume..
        /// </summary>
        internal static string e4721 {
            get {
                return ResourceManager.GetString("e4721", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word CountLimitExceeds Product..
        /// </summary>
        internal static string e4722 {
            get {
                return ResourceManager.GetString("e4722", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word CountLimitExceeds Description..
        /// </summary>
        internal static string e4723 {
            get {
                return ResourceManager.GetString("e4723", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word CountLimitExceeds ProductionNote..
        /// </summary>
        internal static string e4724 {
            get {
                return ResourceManager.GetString("e4724", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word CountLimitExceeds No..
        /// </summary>
        internal static string e4725 {
            get {
                return ResourceManager.GetString("e4725", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word CountLimitExceeds CellExpansion..
        /// </summary>
        internal static string e4726 {
            get {
                return ResourceManager.GetString("e4726", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word CountLimitExceeds IoPla..
        /// </summary>
        internal static string e4727 {
            get {
                return ResourceManager.GetString("e4727", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Mis Word CountLimitExceeds IoSa..
        /// </summary>
        internal static string e4728 {
            get {
                return ResourceManager.GetString("e4728", resourceCulture);
            }
        }
        
        /// <summary>
        ///   QRCode Not in Proper Format..
        /// </summary>
        internal static string e4730 {
            get {
                return ResourceManager.GetString("e4730", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PrinterName Contains White Spaces or Is Empty..
        /// </summary>
        internal static string e4731 {
            get {
                return ResourceManager.GetString("e4731", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Unable to locate Printer..
        /// </summary>
        internal static string e4732 {
            get {
                return ResourceManager.GetString("e4732", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Printer not initialized..
        /// </summary>
        internal static string e4733 {
            get {
                return ResourceManager.GetString("e4733", resourceCulture);
            }
        }
        
        /// <summary>
        ///   pdf file not present..
        /// </summary>
        internal static string e4734 {
            get {
                return ResourceManager.GetString("e4734", resourceCulture);
            }
        }
        
        /// <summary>
        ///   absolute path not provided..
        /// </summary>
        internal static string e4735 {
            get {
                return ResourceManager.GetString("e4735", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Unsupported File..
        /// </summary>
        internal static string e4736 {
            get {
                return ResourceManager.GetString("e4736", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Application Name not given in configuration file..
        /// </summary>
        internal static string e4737 {
            get {
                return ResourceManager.GetString("e4737", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Input message is invalid..
        /// </summary>
        internal static string e4739 {
            get {
                return ResourceManager.GetString("e4739", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid connection parameters. Connection could not be established..
        /// </summary>
        internal static string e4740 {
            get {
                return ResourceManager.GetString("e4740", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid configuration. Connection could not be established. Check configuration data..
        /// </summary>
        internal static string e4741 {
            get {
                return ResourceManager.GetString("e4741", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Unable to connect..
        /// </summary>
        internal static string e4742 {
            get {
                return ResourceManager.GetString("e4742", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error in request. Invalid number of queue names..
        /// </summary>
        internal static string e4743 {
            get {
                return ResourceManager.GetString("e4743", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error in request. Channel type not supported for reading out information..
        /// </summary>
        internal static string e4744 {
            get {
                return ResourceManager.GetString("e4744", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Connection not established. Unable to write to queue..
        /// </summary>
        internal static string e4745 {
            get {
                return ResourceManager.GetString("e4745", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Exception encountered while processing messages from queue..
        /// </summary>
        internal static string e4746 {
            get {
                return ResourceManager.GetString("e4746", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Exception encountered while processing messages from directory..
        /// </summary>
        internal static string e4747 {
            get {
                return ResourceManager.GetString("e4747", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Something went wrong while sending the notification..
        /// </summary>
        internal static string e4750 {
            get {
                return ResourceManager.GetString("e4750", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error in initializing NetMQ Router: {0}.
        /// </summary>
        internal static string e4751 {
            get {
                return ResourceManager.GetString("e4751", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Update of print script fail..
        /// </summary>
        internal static string e4752 {
            get {
                return ResourceManager.GetString("e4752", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid Date entered. Please check date configuration in System Settings..
        /// </summary>
        internal static string e4753 {
            get {
                return ResourceManager.GetString("e4753", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid response from backend..
        /// </summary>
        internal static string e4754 {
            get {
                return ResourceManager.GetString("e4754", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No valid response from backend within time 20s. Fast operations mode activated..
        /// </summary>
        internal static string e4755 {
            get {
                return ResourceManager.GetString("e4755", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Order data not available. 
        ///Please create an order via Client Rest service..
        /// </summary>
        internal static string e4756 {
            get {
                return ResourceManager.GetString("e4756", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No local tube found..
        /// </summary>
        internal static string e4770 {
            get {
                return ResourceManager.GetString("e4770", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No tube found..
        /// </summary>
        internal static string e4771 {
            get {
                return ResourceManager.GetString("e4771", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recovery middleware returned null or empty array..
        /// </summary>
        internal static string e4772 {
            get {
                return ResourceManager.GetString("e4772", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Location info mismatch occurs..
        /// </summary>
        internal static string e4773 {
            get {
                return ResourceManager.GetString("e4773", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Corrupted recovery list..
        /// </summary>
        internal static string e4774 {
            get {
                return ResourceManager.GetString("e4774", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Could not get original tube from DB info..
        /// </summary>
        internal static string e4775 {
            get {
                return ResourceManager.GetString("e4775", resourceCulture);
            }
        }
    }
}
