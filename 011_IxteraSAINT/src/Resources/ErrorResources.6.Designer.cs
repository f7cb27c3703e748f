namespace Ixtera.SAINT.Resources {
    using System;
    
    
    internal partial class ErrorResources {
        
        /// <summary>
        ///   Looks up a localized string similar to Es konnte kein BioProcess-System erkannt werden. Syringe Pump ist daher deaktiviert..
        /// </summary>
        internal static string e0x8011040a {
            get {
                return ResourceManager.GetString("e0x8011040a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datenpaket konnte nicht ermittelt werden.Last Data Package kann nicht genutzt  werden. Syringe Pump ist daher deaktiviert..
        /// </summary>
        internal static string e0x8011040b {
            get {
                return ResourceManager.GetString("e0x8011040b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auftrag wird ausgeführt, s. &apos;Run&apos;-Anzeige..
        /// </summary>
        internal static string e0x8011040c {
            get {
                return ResourceManager.GetString("e0x8011040c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volumeninput ungültig. Syringe Pump ist daher deaktiviert. .
        /// </summary>
        internal static string e0x8011040d {
            get {
                return ResourceManager.GetString("e0x8011040d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volumeninput ungültig. Syringe Pump ist daher deaktiviert. 
        ///Weitere Informationen sind im Anwenderhandbuch zu finden..
        /// </summary>
        internal static string e0x8011040f {
            get {
                return ResourceManager.GetString("e0x8011040f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es kann aktuell kein BioProcess-System erkannt werden. . Bitte überprüfen, ob die Syringe Pump (USB)-Verbindung korrekt und das System eingeschaltet ist..
        /// </summary>
        internal static string e0x80110410 {
            get {
                return ResourceManager.GetString("e0x80110410", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Autostart wurde nicht akzeptiert.
        ///Bitte überprüfen, ob aktuell eine Pumpe aktiv ist..
        /// </summary>
        internal static string e0x80110411 {
            get {
                return ResourceManager.GetString("e0x80110411", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximale Inputvolumen soll voreingestellt werden..
        /// </summary>
        internal static string e0x80110412 {
            get {
                return ResourceManager.GetString("e0x80110412", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Startbedingung von allen Seiten präperieren..
        /// </summary>
        internal static string e0x80110413 {
            get {
                return ResourceManager.GetString("e0x80110413", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximale HFG-Motor-Umdrehungen beachten..
        /// </summary>
        internal static string e0x80110414 {
            get {
                return ResourceManager.GetString("e0x80110414", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump Daten assemblieren..
        /// </summary>
        internal static string e0x80110418 {
            get {
                return ResourceManager.GetString("e0x80110418", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto-Start Okay-Signal nicht empfangen.
        ///Die Verbindung wurde ohne Syringe-pump Start abgeschlossen..
        /// </summary>
        internal static string e0x80110419 {
            get {
                return ResourceManager.GetString("e0x80110419", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Startbedingung ist nicht korrekt.
        ///Bitte überprüfen.
        ///
        ///Die Verbindung wurde ohne Syringe-pump Start abgeschlossen..
        /// </summary>
        internal static string e0x8011041a {
            get {
                return ResourceManager.GetString("e0x8011041a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verbindung gestört! (SN bzw. Modul-ID fehlt).
        ///Bitte wiederholen..
        /// </summary>
        internal static string e0x8011041b {
            get {
                return ResourceManager.GetString("e0x8011041b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware Datei fehlt..
        /// </summary>
        internal static string e0x8011041d {
            get {
                return ResourceManager.GetString("e0x8011041d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump Firmwareupdateprozess continue nicht starten..
        /// </summary>
        internal static string e0x8011041e {
            get {
                return ResourceManager.GetString("e0x8011041e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to COM-Port öffnet sich nicht..
        /// </summary>
        internal static string e0x8011041f {
            get {
                return ResourceManager.GetString("e0x8011041f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Abfrage der verbundenen Syringe-pumps ist nicht erfolgreich..
        /// </summary>
        internal static string e0x80110423 {
            get {
                return ResourceManager.GetString("e0x80110423", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auftrags-Daten fehlen..
        /// </summary>
        internal static string e0x80110424 {
            get {
                return ResourceManager.GetString("e0x80110424", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pumps konnten nicht verbunden werden..
        ///
        ///Bitte überprüfen, ob mindestens ein Syringe-pumps eingeschaltet ist..
        /// </summary>
        internal static string e0x80110425 {
            get {
                return ResourceManager.GetString("e0x80110425", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auftrag wird verarbeitet..
        /// </summary>
        internal static string e0x80110426 {
            get {
                return ResourceManager.GetString("e0x80110426", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verbindung bestätigt..
        /// </summary>
        internal static string e0x80110427 {
            get {
                return ResourceManager.GetString("e0x80110427", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-Pump-Verbindung Überprüfung..
        /// </summary>
        internal static string e0x80110428 {
            get {
                return ResourceManager.GetString("e0x80110428", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-Pump-Verbindung keine Firmware vorhanden..
        /// </summary>
        internal static string e0x80110429 {
            get {
                return ResourceManager.GetString("e0x80110429", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-Pump-Firmware wird geprüft..
        ///
        ///Weitere Informationen können dem Qualifizierungsplan entnommen werden..
        /// </summary>
        internal static string e0x8011042a {
            get {
                return ResourceManager.GetString("e0x8011042a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-Pump-Verbindung nicht möglich..
        /// </summary>
        internal static string e0x8011042b {
            get {
                return ResourceManager.GetString("e0x8011042b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-Pump-Firmware wird aktualisiert..
        ///
        ///Weitere Informationen können dem Qualifizierungsplan entnommen werden..
        /// </summary>
        internal static string e0x8011042c {
            get {
                return ResourceManager.GetString("e0x8011042c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-Pump-Firmware erolgreich hochgeladen..
        /// </summary>
        internal static string e0x8011042d {
            get {
                return ResourceManager.GetString("e0x8011042d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte HFG-Einstellungen überprüfen..
        /// </summary>
        internal static string e0x8011042e {
            get {
                return ResourceManager.GetString("e0x8011042e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pumps nicht verbunden..
        /// </summary>
        internal static string e0x80110430 {
            get {
                return ResourceManager.GetString("e0x80110430", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HFG-Input ungültig..
        ///
        ///Weitere Informationen sind im Anwenderhandbuch zu finden..
        /// </summary>
        internal static string e0x80110433 {
            get {
                return ResourceManager.GetString("e0x80110433", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schlaucheinstellungen werden gesetzt, dauert ca. 5-10 sec.
        ///Bitte warten..
        /// </summary>
        internal static string e0x80110434 {
            get {
                return ResourceManager.GetString("e0x80110434", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to abgeschlossen..
        /// </summary>
        internal static string e0x80110435 {
            get {
                return ResourceManager.GetString("e0x80110435", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmwareupdate gestartet..
        /// </summary>
        internal static string e0x80110436 {
            get {
                return ResourceManager.GetString("e0x80110436", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmwareversion wird überprüft..
        /// </summary>
        internal static string e0x80110437 {
            get {
                return ResourceManager.GetString("e0x80110437", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware wird hochgeladen - bitte warten..
        /// </summary>
        internal static string e0x80110438 {
            get {
                return ResourceManager.GetString("e0x80110438", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update abgeschlossen!.
        ///Bitte Powercycle durchführen..
        /// </summary>
        internal static string e0x80110439 {
            get {
                return ResourceManager.GetString("e0x80110439", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pumps werden verbunden..
        /// </summary>
        internal static string e0x8011043b {
            get {
                return ResourceManager.GetString("e0x8011043b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Problem Bericht..
        /// </summary>
        internal static string e0x8011043c {
            get {
                return ResourceManager.GetString("e0x8011043c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktuelle kumulative Syringe-pump Umdrehungen überprüfen..
        /// </summary>
        internal static string e0x8011043e {
            get {
                return ResourceManager.GetString("e0x8011043e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eingabe grösser als Maximalumdrehungen!.
        ///Eingabe grösser als Maximalumdrehungen!.
        ///
        ///Bitte HFG-Input abändern..
        /// </summary>
        internal static string e0x8011043f {
            get {
                return ResourceManager.GetString("e0x8011043f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power-Cycle wurde erfolgreich ausgeführt..
        /// </summary>
        internal static string e0x80110446 {
            get {
                return ResourceManager.GetString("e0x80110446", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power-Cycle konnte nicht erfolgreich durchgeführt werden..
        /// </summary>
        internal static string e0x80110447 {
            get {
                return ResourceManager.GetString("e0x80110447", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump Akkuspannung zu niedrig.
        ///Syringe-pump einschalten und min. 30 Min warten..
        /// </summary>
        internal static string e0x80110448 {
            get {
                return ResourceManager.GetString("e0x80110448", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump Akku voll - OK..
        /// </summary>
        internal static string e0x80110449 {
            get {
                return ResourceManager.GetString("e0x80110449", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump Akku nicht getestet.
        ///Syringe-pump hat keinen Akku. USB-Kabel am PC angeschlossen..
        /// </summary>
        internal static string e0x8011044a {
            get {
                return ResourceManager.GetString("e0x8011044a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump Akku wird überprüft..
        /// </summary>
        internal static string e0x8011044b {
            get {
                return ResourceManager.GetString("e0x8011044b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump wird ausgeführt..
        ///Syringe-pump wird vorbereitet..
        /// </summary>
        internal static string e0x8011044c {
            get {
                return ResourceManager.GetString("e0x8011044c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Powercycle bitte ausführen..
        /// </summary>
        internal static string e0x8011044d {
            get {
                return ResourceManager.GetString("e0x8011044d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Verbindung zur Syringe-pump möglich..
        ///
        ///Verbindung erfolgt auf einer neuen USBCOM-Schnittstelle.
        ///Bitte warten sie. Die Qualifizierungssoftware wird ein 2-tes Mal starten..
        /// </summary>
        internal static string e0x8011044e {
            get {
                return ResourceManager.GetString("e0x8011044e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump Firmware Update wird ausgeführt..
        /// </summary>
        internal static string e0x8011044f {
            get {
                return ResourceManager.GetString("e0x8011044f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-Pump Checksumme invalid.
        ///Syringe-pump wird nicht für eine Firmware Update verwendet..
        /// </summary>
        internal static string e0x80110450 {
            get {
                return ResourceManager.GetString("e0x80110450", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump Firmware Update ausgeführt..
        ///Ändert die Syringe-pump Information um 1 Version..
        /// </summary>
        internal static string e0x80110451 {
            get {
                return ResourceManager.GetString("e0x80110451", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump Firmware Update erfolgreich abgeschlossen..
        /// </summary>
        internal static string e0x80110457 {
            get {
                return ResourceManager.GetString("e0x80110457", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump Firmware Update zum Abschluss führen..
        /// </summary>
        internal static string e0x80110458 {
            get {
                return ResourceManager.GetString("e0x80110458", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump Firmware Update wird ausgeführt..
        ///Der Speicher wird zuerst einmal gelöscht..
        /// </summary>
        internal static string e0x80110459 {
            get {
                return ResourceManager.GetString("e0x80110459", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine weitere Firmware vorhanden als die Aktuelle..
        /// </summary>
        internal static string e0x8011045a {
            get {
                return ResourceManager.GetString("e0x8011045a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte Syringe-pump ausschalten und anschliessend wieder einschalten. 
        ///Mit OK wird die Syringe-pump wieder mit dem PC verbunden..
        /// </summary>
        internal static string e0x8011045b {
            get {
                return ResourceManager.GetString("e0x8011045b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte Powercycle ausführen und anschliessend das System neu starten..
        /// </summary>
        internal static string e0x8011045c {
            get {
                return ResourceManager.GetString("e0x8011045c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump Überprüfung ausführen..
        /// </summary>
        internal static string e0x8011045d {
            get {
                return ResourceManager.GetString("e0x8011045d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktueller Syringe-pump Befehlsaustausch mit der synBR-SW ist nicht möglich..
        ///Es können keine Befehle übertragen bzw. empfangen werden.
        ///Syringe-pump ist daher deaktiviert..
        ///Bitte überprüfen, ob synBR ausgeführt wird..
        /// </summary>
        internal static string e0x80110472 {
            get {
                return ResourceManager.GetString("e0x80110472", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Inputvolumen zu gross. Prozess  nicht möglich.
        ///Bitte Volumen reduzieren oder Syringe-pump-Q-Flow ausführen..
        /// </summary>
        internal static string e0x80110473 {
            get {
                return ResourceManager.GetString("e0x80110473", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unzulässige Syringe-pump-Startposition.
        ///Euro-Option nicht möglich, falls der &apos;Flugkolben&apos; nublinks über dem Roller steht.
        ///Bitte Syringe-pump per Hand in die rechte obere Position fahren..
        /// </summary>
        internal static string e0x80110474 {
            get {
                return ResourceManager.GetString("e0x80110474", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die ersten Start Messages wurden erfolgreich ausgeführt..
        /// </summary>
        internal static string e0x80110475 {
            get {
                return ResourceManager.GetString("e0x80110475", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-Inputvolumen zu gross. Prozess  nicht möglich.
        ///Bitte Volumen reduzieren oder Syringe-pump-Q-Flow ausführen..
        /// </summary>
        internal static string e0x80110480 {
            get {
                return ResourceManager.GetString("e0x80110480", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination-Inputvolumen zu gross. Prozess  nicht möglich.
        ///Bitte Volumen reduzieren oder Syringe-pump-Q-Flow ausführen..
        /// </summary>
        internal static string e0x80110481 {
            get {
                return ResourceManager.GetString("e0x80110481", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Inputvolumen zu gross. Prozess  nicht möglich.
        ///Bitte Volumen reduzieren oder Syringe-pump-Q-Flow ausführen..
        /// </summary>
        internal static string e0x80110482 {
            get {
                return ResourceManager.GetString("e0x80110482", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-Inputvolumen zu gross. Prozess  nicht möglich.
        ///Bitte Volumen reduzieren oder Syringe-pump-Q-Flow ausführen..
        /// </summary>
        internal static string e0x80110483 {
            get {
                return ResourceManager.GetString("e0x80110483", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination-Inputvolumen zu gross. Prozess  nicht möglich.
        ///Bitte Volumen reduzieren oder Syringe-pump-Q-Flow ausführen..
        /// </summary>
        internal static string e0x80110484 {
            get {
                return ResourceManager.GetString("e0x80110484", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Puffer2 Source-Beutel hat den Volumensensor nicht erreicht.
        ///Der Puffer2 Source-Beutel ist möglicherweise zu klein oder der Reinigungslauf ist nicht oder zu wenig gemacht worden..
        /// </summary>
        internal static string e0x80110485 {
            get {
                return ResourceManager.GetString("e0x80110485", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor Source-Puffer schalten nicht auf Alarm um..
        /// </summary>
        internal static string e0x80110486 {
            get {
                return ResourceManager.GetString("e0x80110486", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperatur im Rührbehälter beobachten.
        ///Der benötigte QT wird erst gestartet, wenn die Temperatur im Tank den Sollwert erreicht hat. 
        ///
        ///Diese Aktion kann auch abgebrochen werden. Dann wird der QT deaktiviert und der weitere Qualifizierungsplan abgearbeitet..
        /// </summary>
        internal static string e0x80110600 {
            get {
                return ResourceManager.GetString("e0x80110600", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperatur im Heater beobachten.
        ///Der benötigte QT wird erst gestartet, wenn die Heatertemperatur den Sollwert erreicht hat. 
        ///
        ///Diese Aktion kann auch abgebrochen werden. Dann wird der QT deaktiviert und der weitere Qualifizierungsplan abgearbeitet..
        /// </summary>
        internal static string e0x80110601 {
            get {
                return ResourceManager.GetString("e0x80110601", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperatur im Rührbehälter beobachten.
        ///Der benötigte QT wird erst gestartet, wenn die Heatertemperatur den Sollwert erreicht hat. 
        ///
        ///Diese Aktion kann auch abgebrochen werden. Dann wird der QT deaktiviert und der weitere Qualifizierungsplan abgearbeitet..
        /// </summary>
        internal static string e0x80110602 {
            get {
                return ResourceManager.GetString("e0x80110602", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rührbehälter System-Temperatur muss über min. 30 Minuten nachgeregelt werden.
        ///Der benötigte QT wird erst gestartet, wenn die Temperatur für mind. 30 Minuten gehalten worden ist. 
        ///
        ///Diese Aktion kann auch abgebrochen werden. Dann wird der QT deaktiviert und der weitere Qualifizierungsplan abgearbeitet..
        /// </summary>
        internal static string e0x80110603 {
            get {
                return ResourceManager.GetString("e0x80110603", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperatur wurde erfolgreich aktiviert..
        /// </summary>
        internal static string e0x80110604 {
            get {
                return ResourceManager.GetString("e0x80110604", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperatur wurde erfolgreich deaktiviert..
        /// </summary>
        internal static string e0x80110605 {
            get {
                return ResourceManager.GetString("e0x80110605", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperatur-Einstellungen wurden so gesetzt, dass QT Design 3 und 4 unter besseren Bedingungen ablaufen kann..
        /// </summary>
        internal static string e0x80110606 {
            get {
                return ResourceManager.GetString("e0x80110606", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Problem Bericht öffnen.
        ///Die darin enthaltenen Befehle beobachten und falls nötig PC neu starten..
        /// </summary>
        internal static string e0x80110701 {
            get {
                return ResourceManager.GetString("e0x80110701", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der kontinue Befehlsaustausch ist zu Ende.
        ///
        ///Dieser Bericht wurde als &quot;SynSTART-App-Feedback.txt&quot; im Problem Report hinterlegt..
        /// </summary>
        internal static string e0x80110808 {
            get {
                return ResourceManager.GetString("e0x80110808", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SourceOption ist fehlgeschlagen.
        ///Syringe-pump mit Hand evakuieren..
        /// </summary>
        internal static string e0x80110809 {
            get {
                return ResourceManager.GetString("e0x80110809", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SourceManualOption ist fehlgeschlagen.
        ///Syringe-pump mit Hand evakuieren..
        /// </summary>
        internal static string e0x8011080a {
            get {
                return ResourceManager.GetString("e0x8011080a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DestinationOption ist fehlgeschlagen.
        ///Syringe-pump mit Hand evakuieren..
        /// </summary>
        internal static string e0x8011080b {
            get {
                return ResourceManager.GetString("e0x8011080b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DestinationManualOption ist fehlgeschlagen.
        ///Syringe-pump mit Hand evakuieren..
        /// </summary>
        internal static string e0x8011080d {
            get {
                return ResourceManager.GetString("e0x8011080d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RollerUP ist fehlgeschlagen.
        ///Syringe-pump mit Hand evakuieren..
        /// </summary>
        internal static string e0x8011080e {
            get {
                return ResourceManager.GetString("e0x8011080e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drain ist fehlgeschlagen.
        ///Syringe-pump vorsichtig mit Hand evakuieren..
        /// </summary>
        internal static string e0x8011080f {
            get {
                return ResourceManager.GetString("e0x8011080f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ein Problem ist wärend des Befehlsaustausch mit der Syringe-pump aufgetreten..
        ///Fehlernachricht:.
        /// </summary>
        internal static string e0x80110811 {
            get {
                return ResourceManager.GetString("e0x80110811", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Syringe-pump Kommunikation ist jetzt nicht in Ordnung.
        ///
        ///Bitte befolgen Sie diese Schritte:
        ///
        ///  1. Führen Sie einen Power Cycle an der Syringe-pump durch.
        ///  2. Schalten Sie die Syringe-pump wieder ein. 
        ///  3. Wiederholen Sie alle vorherigen Schritt.
        ///
        ///Sollten Sie eine Fehlermeldung erhalten oder die Qualifizierung nicht korrekt durchführen können, wenden Sie sich bitte an Ihren Ixtera Service..
        /// </summary>
        internal static string e0x80110812 {
            get {
                return ResourceManager.GetString("e0x80110812", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Syringe-pump Modul wurde deaktiviert. 
        ///Bitte befolgen Sie diese Schritte: 
        ///
        ///  1. Stoppen Sie die Qualifizierung. 
        ///  2. Führen Sie einen Power-Cycle an der Syringe-pump durch. 
        ///  3. Schalten Sie die Syringe-pump wieder ein. 
        ///  4. Starten Sie die Software der Post-installations-Module neu. 
        ///  5. Aktivieren Sie das Syringe-pump Modul. 
        ///  6. Wiederholen Sie alle vorherigen Schritt.  
        ///
        ///Sollten Sie eine Fehlermeldung erhalten oder die Qualifizierung des Syringe-pump Moduls nicht korrekt durchführen können, wenden Sie sich bitte an Ihren Ixtera Service..
        /// </summary>
        internal static string e0x80110813 {
            get {
                return ResourceManager.GetString("e0x80110813", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ein Problem wärend des Befehlsaustausch mit der Syringe-pump ist aufgetreten..
        ///Fehlernachricht: {0}.
        ///
        ///Bitte befolgen Sie diese Schritte: 
        ///
        ///  1. Stoppen Sie die Qualifizierung. 
        ///  2. Führen Sie einen Power-Cycle an der Syringe-pump durch. 
        ///  3. Schalten Sie die Syringe-pump wieder ein. 
        ///  4. Starten Sie die Software der Post-installations-Module neu. 
        ///  5. Aktivieren Sie das Syringe-pump Modul. 
        ///  6. Wiederholen Sie alle vorherigen Schritt. 
        ///
        ///Sollten Sie eine Fehlermeldung erhalten oder die Qualifizierung des Syringe-pump Moduls nicht korrekt durchführen können, wenden Sie sich bitte an Ihren Ixtera Service..
        /// </summary>
        internal static string e0x80110814 {
            get {
                return ResourceManager.GetString("e0x80110814", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ziel: exchange.  .
        /// </summary>
        internal static string e0x80110815 {
            get {
                return ResourceManager.GetString("e0x80110815", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entferne 1 Schlauch der Quelle.
        ///Bedruckte Location des Schlauches notieren. .
        /// </summary>
        internal static string e0x80110816 {
            get {
                return ResourceManager.GetString("e0x80110816", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verbinde Schlauchtransfer.   .
        /// </summary>
        internal static string e0x80110817 {
            get {
                return ResourceManager.GetString("e0x80110817", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verbindung bestätigt, jetzt kann der Schlauch entfernt werden.        .
        /// </summary>
        internal static string e0x80110818 {
            get {
                return ResourceManager.GetString("e0x80110818", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schlaucheinstellungen werden gesetzt, dauert ca. 5 bis 10 sec.
        ///Bitte warten.   .
        /// </summary>
        internal static string e0x80110819 {
            get {
                return ResourceManager.GetString("e0x80110819", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Schlauch ist zu erkennen, die Station kann aber noch nicht mit der Syringe-pump verbunden werden.    
        ///Bitte Verbindung herstellen . 
        ///  . 
        /// </summary>
        internal static string e0x8011081a {
            get {
                return ResourceManager.GetString("e0x8011081a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ziel: fill  .
        /// </summary>
        internal static string e0x8011081b {
            get {
                return ResourceManager.GetString("e0x8011081b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drainauftrag läuft, es wird der Source- bzw.,
        ///Fillschlauch entfernt.   .
        /// </summary>
        internal static string e0x8011081c {
            get {
                return ResourceManager.GetString("e0x8011081c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ziel: pickup  .
        /// </summary>
        internal static string e0x8011081d {
            get {
                return ResourceManager.GetString("e0x8011081d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schlauch verkürzt sich.
        ///Der jetzt lose Bereich nach unten ziehen..
        /// </summary>
        internal static string e0x8011081e {
            get {
                return ResourceManager.GetString("e0x8011081e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ziel: Schlauchgeometrie .
        ///
        ///Es werden 3 Schlauchgeometriefahrten durchgeführt. .
        /// </summary>
        internal static string e0x8011081f {
            get {
                return ResourceManager.GetString("e0x8011081f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schlauch verkürzt sich.
        ///Zwischen Rollenaussenrand und Schlauch den weissen Tape klemmen..
        /// </summary>
        internal static string e0x80110820 {
            get {
                return ResourceManager.GetString("e0x80110820", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es konnten nur 2 Fahrten des Schlauches der Syringe-pump festgestellt werden.
        ///Bitte allle 0.13X-Schläuche overheaden, für mehr Spielraum. (falls nicht schon vorhanden)
        ///
        ///Sollte dieser Test die gewünschten Ergebnisse nicht ergeben, kann eine Ausführung, nach dem Entfernen von mind. einer weiteren Schlauchstation (evtl. einstellbar) erfolgen.        .
        /// </summary>
        internal static string e0x80110821 {
            get {
                return ResourceManager.GetString("e0x80110821", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es konnten nur 2 Fahrten des Schlauches der Syringe-pump festgestellt werden.
        ///Welcher Schlauche verursacht dies?
        ///Zuerst diesen von der Umgebung entkoppeln (Tubing, oder ..).
        ///Danach wiederholen.        .
        /// </summary>
        internal static string e0x80110822 {
            get {
                return ResourceManager.GetString("e0x80110822", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es konnten nur 2 Fahrten des Schlauches der Syringe-pump festgestellt werden.  .
        /// </summary>
        internal static string e0x80110823 {
            get {
                return ResourceManager.GetString("e0x80110823", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schlauch nicht zu erkennen.           .
        /// </summary>
        internal static string e0x80110824 {
            get {
                return ResourceManager.GetString("e0x80110824", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-Pump Source-Option: Liquid nach Pufffer2 konnte nicht ermittelt werden..
        /// </summary>
        internal static string e0x80190001 {
            get {
                return ResourceManager.GetString("e0x80190001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Puffer2 Source-Sensor Status ändert sich nicht wärend der Ausführung; OFF=reading tubing..
        /// </summary>
        internal static string e0x80190003 {
            get {
                return ResourceManager.GetString("e0x80190003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid Transferstatus Volumen inkonsistent..
        /// </summary>
        internal static string e0x80190004 {
            get {
                return ResourceManager.GetString("e0x80190004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination-Option: Liquid nach Single-Use-Bag konnte nicht ermittelt werden..
        /// </summary>
        internal static string e0x80190005 {
            get {
                return ResourceManager.GetString("e0x80190005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid aus der Quelle konnte nicht ermittelt werden..
        /// </summary>
        internal static string e0x8019012c {
            get {
                return ResourceManager.GetString("e0x8019012c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-Level Alarm Sensor-Status geändert; OFF=no scaning tubing OK - DEFECT = liquid scaning tubing OK..
        /// </summary>
        internal static string e0x8019012d {
            get {
                return ResourceManager.GetString("e0x8019012d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid Transferstatus inkonsistent..
        /// </summary>
        internal static string e0x8019012e {
            get {
                return ResourceManager.GetString("e0x8019012e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid im Tubing endet vor Station..
        /// </summary>
        internal static string e0x8019012f {
            get {
                return ResourceManager.GetString("e0x8019012f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QT Design 3 hat zu viel Wasser zu bewegen..
        /// </summary>
        internal static string e0x80190130 {
            get {
                return ResourceManager.GetString("e0x80190130", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source kann nicht auf Alarm schalten, da der Alarm-Överlauf-Bag zu voll ist..
        /// </summary>
        internal static string e0x80190131 {
            get {
                return ResourceManager.GetString("e0x80190131", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ½-Reaktor-Füllung am Alarm-Pegel für QT Design 4 schafft liquid am Volumensensor vorbeizukommen..
        /// </summary>
        internal static string e0x80190133 {
            get {
                return ResourceManager.GetString("e0x80190133", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warte auf Rührbehälter-Temperaturregelung + 30 Minuten..
        /// </summary>
        internal static string e0x80190190 {
            get {
                return ResourceManager.GetString("e0x80190190", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Editieren der Tank-Temperatur ist nur im Aktivzustand der Multisensor-Box möglich..
        /// </summary>
        internal static string e0x80190191 {
            get {
                return ResourceManager.GetString("e0x80190191", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperatur am Heater ist hardwareseitig abgeschaltet. Rührbehälter temperiert nicht.
        ///Bitte am Heater einschalten..
        /// </summary>
        internal static string e0x80190192 {
            get {
                return ResourceManager.GetString("e0x80190192", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rührbehälter wird nicht ausreichend beschickt..
        /// </summary>
        internal static string e0x80190193 {
            get {
                return ResourceManager.GetString("e0x80190193", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeout Schlauchtransfer-Bewegung..
        /// </summary>
        internal static string e0x80190194 {
            get {
                return ResourceManager.GetString("e0x80190194", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steig-Zeit zur Konstanthaltung der System-Temperatur für QT Design 4 nicht ausreichend..
        /// </summary>
        internal static string e0x80190195 {
            get {
                return ResourceManager.GetString("e0x80190195", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Überschreitung von kumulativen HFG-Umdrehungen.
        ///Bitte kumulative Umdrehungen ermitteln und als kumulative Umdrehungen hinterlegen..
        /// </summary>
        internal static string e0x80190196 {
            get {
                return ResourceManager.GetString("e0x80190196", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ½-Reaktor-Füllung am Alarm-Pegel vom QT Design 3 schafft liquid am Volumensensor vorbeizukommen..
        /// </summary>
        internal static string e0x80190197 {
            get {
                return ResourceManager.GetString("e0x80190197", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Konstant-Speed-Pumping für QT Design 3 in Wasser nicht möglich..
        /// </summary>
        internal static string e0x80190198 {
            get {
                return ResourceManager.GetString("e0x80190198", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Konstant-Speed-Pumping für QT Design 4 in Wasser nicht möglich..
        /// </summary>
        internal static string e0x80190199 {
            get {
                return ResourceManager.GetString("e0x80190199", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Handradmode Störung..
        /// </summary>
        internal static string e0x8019019a {
            get {
                return ResourceManager.GetString("e0x8019019a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeout auf Fahrtstatus..
        /// </summary>
        internal static string e0x8019019b {
            get {
                return ResourceManager.GetString("e0x8019019b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination-Houseshell (Roller) befindet sich wärend des Source-Level-Alarm-Versuches noch im Top.
        ///Der Source-Puffer1 kann so weiter wachsen.
        ///Entweder Pump-up Destination-Reaktor mittels Handrad nach unten außerhalb des Bereiches setzen
        ///oder Run mit dem Drain/Format-Befehl starten..
        /// </summary>
        internal static string e0x8019019c {
            get {
                return ResourceManager.GetString("e0x8019019c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-Pump-Befehlsgröße ungültig.
        ///
        ///Bedruckte Verpackung von mindestens 2 Beuteln anschauen, 
        ///gefaltete Bags aus einem Karton entnehmen, in Packungen unterteilen.
        ///Kartonnummern vermerken, die keine Probleme im Handling bereiten.
        ///Mind. einen &quot;guien Carton&quot;-Karton von weiteren schliessen.
        ///Deckel öffnen.
        ///Sonden-Status tabellieren, Sonden-Schlaucham Stab ausrichten..
        /// </summary>
        internal static string e0x8019019d {
            get {
                return ResourceManager.GetString("e0x8019019d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reinigungslauf mit Uv-Einsatz ist nicht möglich.
        ///Puffer words not reset..
        /// </summary>
        internal static string e0x8019019e {
            get {
                return ResourceManager.GetString("e0x8019019e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deck am HFG nicht geschlossen..
        /// </summary>
        internal static string e0x8019019f {
            get {
                return ResourceManager.GetString("e0x8019019f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mix und Temperatur nicht eingeschalten..
        /// </summary>
        internal static string e0x801901a0 {
            get {
                return ResourceManager.GetString("e0x801901a0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeout am Bahmbeutel-Sensor.
        ///
        ///Prüfen, ob: 
        ///  - der Bag-Sensor noch funktioniert. Mehrmals an- &amp; ausschalten
        ///  - Schlauch noch Druck abbauen kann = überall anschliessen. ..
        /// </summary>
        internal static string e0x801901a1 {
            get {
                return ResourceManager.GetString("e0x801901a1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-Display Syringeposition zu klein für Maximal-Speed/Inputvolumen-Kombination..
        /// </summary>
        internal static string e0x801901f4 {
            get {
                return ResourceManager.GetString("e0x801901f4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EUROSTAR-Speed &lt; 0.. bitte beachten.
        ///Dies ist ein gention weniger als vom Eingabestand.
        ///Durch die Kleinheit ist dieser Wert nur berechnet!.
        ///
        ///Bei weiterer Reduktion kann dieser Fehler andere Nachwirkungen haben.
        ///Eine Rücksprache ist in diesem Falle erforderlich..
        /// </summary>
        internal static string e0x801901f5 {
            get {
                return ResourceManager.GetString("e0x801901f5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination-Display Syringeposition zu klein für Maximal-Speed/Inputvolumen-Kombination..
        /// </summary>
        internal static string e0x801901f6 {
            get {
                return ResourceManager.GetString("e0x801901f6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EUROSTAR-Speed &lt; 0.. bitte beachten.
        ///Dies ist ein gention weniger als vom Eingabestand.
        ///Durch die Kleinheit ist dieser Wert nur berechnet!.
        ///
        ///Bei weiterer Reduktion kann dieser Fehler andere Nachwirkungen haben.
        ///Eine Rücksprache ist in diesem Falle erforderlich..
        /// </summary>
        internal static string e0x801901f7 {
            get {
                return ResourceManager.GetString("e0x801901f7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HFG EUROSTAR-Geschwindigkeit zu klein. Kann durch Interpolation nicht ermittelt werden..
        /// </summary>
        internal static string e0x801901f8 {
            get {
                return ResourceManager.GetString("e0x801901f8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P2: Fahrt von Basis zu Tip nicht erfolgreich..
        /// </summary>
        internal static string e0x801901f9 {
            get {
                return ResourceManager.GetString("e0x801901f9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump ist bereits verbunden..
        /// </summary>
        internal static string e0x801b8000 {
            get {
                return ResourceManager.GetString("e0x801b8000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump ist nicht verbunden..
        /// </summary>
        internal static string e0x801b8001 {
            get {
                return ResourceManager.GetString("e0x801b8001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump wird inkorrect beschickt!.
        ///Deshalb wird diese nun deaktiviert - nicht mehr verwendbar..
        /// </summary>
        internal static string e0x801b8002 {
            get {
                return ResourceManager.GetString("e0x801b8002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump Hardware ist nicht einsatzbereit..
        /// </summary>
        internal static string e0x801b8003 {
            get {
                return ResourceManager.GetString("e0x801b8003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Firmware wurde noch nie aktualisiert..
        /// </summary>
        internal static string e0x801b8004 {
            get {
                return ResourceManager.GetString("e0x801b8004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Syringe-pump konnte nicht powercycled werden..
        /// </summary>
        internal static string e0x801b8005 {
            get {
                return ResourceManager.GetString("e0x801b8005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Syringe-pump-Firmware konnte nicht aktualisiert werden..
        /// </summary>
        internal static string e0x801b8006 {
            get {
                return ResourceManager.GetString("e0x801b8006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Syringe-pump ist noch bei der 2.-ten USBCOM-Schnittstelle an.
        ///Bitte das Modul neu aktivieren..
        /// </summary>
        internal static string e0x801b8007 {
            get {
                return ResourceManager.GetString("e0x801b8007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-IP in Maximalstellung!.
        ///Dreht sich nur noch auf der Mittelstellung.
        ///Falls der IP noch weiter heruntergehen soll =&gt; IPs auswechseln..
        /// </summary>
        internal static string e0x801f0001 {
            get {
                return ResourceManager.GetString("e0x801f0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-IP&apos;s nicht mehr in den Haltern..
        /// </summary>
        internal static string e0x801f0002 {
            get {
                return ResourceManager.GetString("e0x801f0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-Schlauch locker oder zu kurz. Syringe-pump startet mit HOLD..
        /// </summary>
        internal static string e0x801f0003 {
            get {
                return ResourceManager.GetString("e0x801f0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Motor-Syringe-pump-Kombination eingesteckt..
        ///Deshalb kann diese Option nicht ausgeführt werden..
        /// </summary>
        internal static string e0x801f0004 {
            get {
                return ResourceManager.GetString("e0x801f0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump befindet sich im Syringe-pump-Language-Modus
        ///=&gt; Operation nicht möglich..
        /// </summary>
        internal static string e0x801f0005 {
            get {
                return ResourceManager.GetString("e0x801f0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Q-Flow-Motor-Driver fail..
        /// </summary>
        internal static string e0x801f0006 {
            get {
                return ResourceManager.GetString("e0x801f0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Moduls ist aktuell im Fehlermodus!.
        ///&gt; Operation nicht möglich..
        ///
        ///Bitte Stop drücken und Fehler beheben..
        /// </summary>
        internal static string e0x801f0007 {
            get {
                return ResourceManager.GetString("e0x801f0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Halter im Hall-Fail-Test. &gt; Sternschlüssel langsam am Motorende reindrehen..
        /// </summary>
        internal static string e0x801f0008 {
            get {
                return ResourceManager.GetString("e0x801f0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Inputvolumen zu gross. Prozess  nicht möglich.
        ///Bitte Volumen reduzieren oder Syringe-pump-Q-Flow ausführen..
        /// </summary>
        internal static string e0x801f0009 {
            get {
                return ResourceManager.GetString("e0x801f0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Inputvolumen für Puffertank zu gross..
        /// </summary>
        internal static string e0x801f000a {
            get {
                return ResourceManager.GetString("e0x801f000a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Inputvolumen für Destination zu gross..
        /// </summary>
        internal static string e0x801f000b {
            get {
                return ResourceManager.GetString("e0x801f000b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Inputvolumen für Puffertank; Nullevolut..
        /// </summary>
        internal static string e0x801f000c {
            get {
                return ResourceManager.GetString("e0x801f000c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Inputvolumen für Destination; Nullevolut..
        /// </summary>
        internal static string e0x801f000d {
            get {
                return ResourceManager.GetString("e0x801f000d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Inputvolumen Source für IP-Überlastung zu gross.
        ///Bitte ausführen..
        /// </summary>
        internal static string e0x801f000e {
            get {
                return ResourceManager.GetString("e0x801f000e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Inputvolumen Destination für IP-Überlastung zu gross.
        ///Bitte ausführen..
        /// </summary>
        internal static string e0x801f000f {
            get {
                return ResourceManager.GetString("e0x801f000f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Inputvolumen Source für SSR&apos;s zu gross. Verbindungen überprüfen..
        /// </summary>
        internal static string e0x801f0010 {
            get {
                return ResourceManager.GetString("e0x801f0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Inputvolumen Destination für SSR&apos;s zu gross. Verbindungen überprüfen..
        /// </summary>
        internal static string e0x801f0011 {
            get {
                return ResourceManager.GetString("e0x801f0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Inputvolumen Source ist zu gross.
        ///Es muss der Sauger der Syringe-pump die vollen Leitungen entleeren.
        ///Bitte auf Source der Syringe-pump hinbeugen und Destination des Destination Reaktors prüfen..
        /// </summary>
        internal static string e0x801f0012 {
            get {
                return ResourceManager.GetString("e0x801f0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Inputvolumen Destination ist zu gross.
        ///Es muss der Sauger bei der Syringe-pump die vollen Leitungen entleeren.
        ///Bitte auf Source der Syringe-pump hinbeugen und Source des Tanks prüfen..
        /// </summary>
        internal static string e0x801f0013 {
            get {
                return ResourceManager.GetString("e0x801f0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-IP&apos;s gefallen - Syringe-pump angehalten..
        /// </summary>
        internal static string e0x801f0014 {
            get {
                return ResourceManager.GetString("e0x801f0014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-IP an der Grenze..
        ///Falls weiter runter muss, ist es notwendig diese auszuwechseln..
        /// </summary>
        internal static string e0x801f0015 {
            get {
                return ResourceManager.GetString("e0x801f0015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-Fahrt gab IP-Alarm..
        ///Damit gibt es keine Anfahrt einer Sonde - einmalig erfolgreich oder verbunden..
        /// </summary>
        internal static string e0x801f0016 {
            get {
                return ResourceManager.GetString("e0x801f0016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Option bricht ab; &quot;whole Bag Option&quot; nicht aktiv.
        ///Bitte Qualifizierung stoppen
        ///Voreinstellungen ändern und &apos;Confirm&apos; dies durchführen..
        /// </summary>
        internal static string e0x801f0017 {
            get {
                return ResourceManager.GetString("e0x801f0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler Drain - Fahrt läuft zur Basis..
        /// </summary>
        internal static string e0x801f0018 {
            get {
                return ResourceManager.GetString("e0x801f0018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hall-Fail - Syringe-pump&apos;s eingelegt?.
        ///Fehler Drain - Fahrt läuft zur Basis..
        /// </summary>
        internal static string e0x801f0019 {
            get {
                return ResourceManager.GetString("e0x801f0019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verbindung deaktiviert - &gt; Syringe-pump denkt sie macht Power-cycle.
        ///Bitte Power-cycle ausführen. 
        /// </summary>
        internal static string e0x801f001a {
            get {
                return ResourceManager.GetString("e0x801f001a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump mit zu wenig Akku ausgestattet..
        ///120s maximale Akkuzeit bleibt - an 50Hz-Netzteil bitte anbinden..
        /// </summary>
        internal static string e0x801f001b {
            get {
                return ResourceManager.GetString("e0x801f001b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump am Akku - Ladezustand zu wenig für Montage.
        ///Bitte an 50Hz-Netz anschliessen..
        /// </summary>
        internal static string e0x801f001c {
            get {
                return ResourceManager.GetString("e0x801f001c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lift in low position controlled only..
        /// </summary>
        internal static string e0x801f0020 {
            get {
                return ResourceManager.GetString("e0x801f0020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump is ON &lt;0.5s..
        /// </summary>
        internal static string e0x801f0023 {
            get {
                return ResourceManager.GetString("e0x801f0023", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start von Syringe-pump-SAO-Routinen und SW-Modulen ist fehlgeschlagen..
        /// </summary>
        internal static string e0x80260001 {
            get {
                return ResourceManager.GetString("e0x80260001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drain ist fehlgeschlagen..
        /// </summary>
        internal static string e0x80263001 {
            get {
                return ResourceManager.GetString("e0x80263001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DrainManual ist fehlgeschlagen..
        /// </summary>
        internal static string e0x80263002 {
            get {
                return ResourceManager.GetString("e0x80263002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drain ist fehlgeschlagen..
        /// </summary>
        internal static string e0x80263003 {
            get {
                return ResourceManager.GetString("e0x80263003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DrainManual ist fehlgeschlagen..
        /// </summary>
        internal static string e0x80263004 {
            get {
                return ResourceManager.GetString("e0x80263004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DestinationController.StopRun..
        /// </summary>
        internal static string e0x80263005 {
            get {
                return ResourceManager.GetString("e0x80263005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DestinationController.StepRunReset..
        /// </summary>
        internal static string e0x80263007 {
            get {
                return ResourceManager.GetString("e0x80263007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ValidationOther ist fehlgeschlagen. &gt;TIMEOUT.
        ///
        ///Bitte überprüfen, ob eine Syringe-pump eingesteckt und eingeschaltet ist..
        /// </summary>
        internal static string e0x80270001 {
            get {
                return ResourceManager.GetString("e0x80270001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tiefpunkt der IPs genau gesucht..
        /// </summary>
        internal static string e0x80270002 {
            get {
                return ResourceManager.GetString("e0x80270002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die ersten Magnettests wurden erfolgreich ausgeführt..
        /// </summary>
        internal static string e0x80270003 {
            get {
                return ResourceManager.GetString("e0x80270003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SourceOption ist fehlgeschlagen. &gt; FMETERTIMEOUT.
        ///
        ///Wasserflussmettertimeout: 
        ///
        ///Ist die Source-Rolle (Randlage) richtig in die Halterung eingelegt? 
        ///
        ///Liegt ein Wasserpuffer vor dem FluidRail?
        ///
        ///Existiert ein Wasserspritzer, weil überschüssige Luft aus einem Schlauch kommt oder die Rolle nicht richtig positioniert ist = Überlast = FlowMeter reagiiert nicht? 
        ///
        ///Aktuelle Flusswerteauslesung erfolgt so - Mit Software starten.
        ///
        ///reset run scheduler / 
        ///reset keyact time / 
        ///reset in substep 1 / 
        ///reset substep 1.1 / 
        ///reset substep 2 / 
        ///start SourceOption / 
        ///run scheduler / 
        ///adc flow present value reading 5 x / 
        ///stop control adc / 
        ///reset run scheduler / 
        ///reset keyact time / 
        ///reset in substep 2 / 
        ///reset all substeps..
        /// </summary>
        internal static string e0x80270004 {
            get {
                return ResourceManager.GetString("e0x80270004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SourceOption ist fehlgeschlagen. &gt; FMETERTIMEOUT.
        ///Wasserflussmettertimeout: 
        ///Wasser aktuell nicht durchgelassen - aber es könnten Luftblasen durchlaufen..
        /// </summary>
        internal static string e0x80270005 {
            get {
                return ResourceManager.GetString("e0x80270005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SourceManualOption ist fehlgeschlagen. &gt; FMETERTIMEOUT.
        ///Wasserflussmettertimeout: 
        ///
        ///Ist die Source-Rolle (Randlage) richtig in die Halterung eingelegt? 
        ///
        ///Liegt ein Wasserpuffer vor dem FluidRail?
        ///
        ///Existiert ein Wasserspritzer, weil überschüssige Luft aus einem Schlauch kommt oder die Rolle nicht richtig positioniert ist = Überlast = FlowMeter reagiiert nicht? 
        ///
        ///Aktuelle Flusswerteauslesung erfolgt so....
        ///
        ///reset run scheduler / 
        ///reset keyact time / 
        ///reset in substep 1 / 
        ///reset substep 1.1 / 
        ///reset substep 2 / 
        ///
        ///start SourceManualOption / 
        ///
        ///run scheduler / 
        ///adc flow present value reading 5 x / 
        ///stop control adc / 
        ///reset run scheduler / 
        ///reset keyact time / 
        ///reset in substep 2 / 
        ///reset all substeps.
        ///
        ///Wasserflussmettertimeout. 
        ///Wasser aktuell nicht durchgelassen - aber es könnten Luftblasen durchlaufen..
        /// </summary>
        internal static string e0x80270006 {
            get {
                return ResourceManager.GetString("e0x80270006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DestinationOption ist fehlgeschlagen. &gt; FMETERTIMEOUT.
        ///
        ///Wasserflussmettertimeout: 
        ///Ist die Source-Rolle (Randlage) richtig in die Halterung eingelegt? 
        ///Liegt ein Wasserpuffer vor dem FluidRail?
        ///Existiert ein Wasserspritzer, weil überschüssige Luft aus einem Schlauch kommt oder die Rolle nicht richtig positioniert ist = Überlast = FlowMeter reagiert nicht? 
        ///Aktuelle Flusswerteauslesung erfolgt so....
        ///
        ///reset run scheduler / 
        ///reset keyact time / 
        ///reset in substep 1 / 
        ///reset substep 1.1 / 
        ///reset substep 2 / 
        ///start DestinationOption / 
        ///run scheduler / 
        ///adc flow present value reading 5 x / 
        ///stop control adc / 
        ///reset run scheduler / 
        ///reset keyact time / 
        ///reset in substep 2 / 
        ///reset all substeps.
        ///
        ///Wasserflussmettertimeout: 
        ///Wasser aktuell nicht durchgelassen - aber es könnten Luftblasen durchlaufen..
        /// </summary>
        internal static string e0x80270007 {
            get {
                return ResourceManager.GetString("e0x80270007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DestinationManualOption ist fehlgeschlagen. &gt; FMETERTIMEOUT.
        ///Ist die Source-Rolle (Randlage) richtig in die Halterung eingelegt? 
        ///Liegt ein Wasserpuffer vor dem FluidRail?
        ///Existiert ein Wasserspritzer, weil überschüssige Luft aus einem Schlauch kommt oder die Rolle nicht richtig positioniert ist = Überlast = FlowMeter reagiert nicht? 
        ///Aktuelle Flusswerteauslesung erfolgt so....
        ///
        ///reset run scheduler / 
        ///reset keyact time / 
        ///reset in substep 1 / 
        ///reset substep 1.1 / 
        ///reset substep 2 / 
        ///start DestinationManualOption / 
        ///run scheduler / 
        ///adc flow present value reading 5 x / 
        ///stop control adc / 
        ///reset run scheduler / 
        ///reset keyact time / 
        ///reset in substep 2 / 
        ///reset all substeps.
        ///
        ///Wasserflussmettertimeout: 
        ///Wasser aktuell nicht durchgelassen - aber es könnten Luftblasen durchlaufen..
        /// </summary>
        internal static string e0x80270008 {
            get {
                return ResourceManager.GetString("e0x80270008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RollerUP ist fehlgeschlagen. &gt; FMETERTIMEOUT.
        ///Wasserfluss nicht korrekt ins Flowmeter.&lt;IPpeako&apos;s am FluidLad?.
        /// </summary>
        internal static string e0x80270009 {
            get {
                return ResourceManager.GetString("e0x80270009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RollerDown ist fehlgeschlagen. &gt; FMETERTIMEOUT.
        ///Wasserfluss nicht korrekt ins Flowmeter.
        ///Wasserpeais am FluidLad?.
        /// </summary>
        internal static string e0x8027000a {
            get {
                return ResourceManager.GetString("e0x8027000a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drain ist fehlgeschlagen. &gt; FMETERTIMEOUT.
        ///
        ///Wasserflussmettertimeout: 
        ///
        ///Wasserpeais am FluidRail?
        ///
        ///Existiert ein Wasserspritzer, weil überschüssige Luft aus einem Schlauch kommt und die Rolle  nicht ausreichend deterministisch kontrolliert werden kann = Überlast = FlowMeter reagiert nicht? 
        ///
        ///Aktuelle Flusswerteauslesung erfolgt so. 
        ///
        ///Mit Software starten: 
        ///
        ///reset run scheduler / 
        ///reset all substeps / 
        ///start DrainOption / 
        ///run scheduler / 
        ///adc flow length present value reading &gt;= 10mm = 5 x = 40s / 
        ///stop control adc / 
        ///reset run scheduler / 
        ///reset all substeps..
        /// </summary>
        internal static string e0x8027000b {
            get {
                return ResourceManager.GetString("e0x8027000b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DrainOption ist fehlgeschlagen. &gt; FMETERTIMEOUT.
        ///Wasserflussmettertimeout: Wasser aktuell nicht durchgelassen - aber es könnten Luftblasen durchlaufen..
        /// </summary>
        internal static string e0x8027000c {
            get {
                return ResourceManager.GetString("e0x8027000c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VolumeCheckOption ist fehlgeschlagen. &gt; FMETERTIMEOUT.
        ///Der Wasserfluss ist nicht korrekt.
        ///Bitte die keyacttime abändern..
        /// </summary>
        internal static string e0x8027000e {
            get {
                return ResourceManager.GetString("e0x8027000e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VolumeCheckOption ist fehlgeschlagen. &gt; FMETERTIMEOUT.
        ///Wasserflussmettertimeout: Wasser aktuell nicht durchgelassen - aber es könnten Luftblasen durchlaufen..
        /// </summary>
        internal static string e0x8027000f {
            get {
                return ResourceManager.GetString("e0x8027000f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-Autofill-Puffer nicht auf Level reinigbar.
        ///
        ///Der Autofilljob Temp-Akkli kann nicht abgeschlossen werden..
        /// </summary>
        internal static string e0x80270010 {
            get {
                return ResourceManager.GetString("e0x80270010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-Autofill-Puffer nicht gelärt.
        ///
        ///Der Autofilljob Temp-Akkli kann nicht abgeschlossen werden..
        /// </summary>
        internal static string e0x80270011 {
            get {
                return ResourceManager.GetString("e0x80270011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HFG am Anschlag im Pumpbereich.
        ///
        ///Start von HFG-Destination-Autofill-Old nicht möglich..
        /// </summary>
        internal static string e0x80270012 {
            get {
                return ResourceManager.GetString("e0x80270012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HFG-Destination-Autofill-Old-Module ist fehlgeschlagen. Process nicht beendet..
        /// </summary>
        internal static string e0x80270013 {
            get {
                return ResourceManager.GetString("e0x80270013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P1 Maximpulsposition fehlerhaft.
        ///
        ///Die Position schwankt während des TimeOutTimers..
        /// </summary>
        internal static string e0x80270220 {
            get {
                return ResourceManager.GetString("e0x80270220", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HFG-Stallwert für Ende-Top-Position kann nicht ermittelt werden..
        /// </summary>
        internal static string e0x80270222 {
            get {
                return ResourceManager.GetString("e0x80270222", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-IP-Wert kann nicht ermittelt werden..
        /// </summary>
        internal static string e0x80270250 {
            get {
                return ResourceManager.GetString("e0x80270250", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-IP-Wert im Test nicht erreicht (min. 1 mal)..
        /// </summary>
        internal static string e0x80270251 {
            get {
                return ResourceManager.GetString("e0x80270251", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Syringe-pump-IP-Wert im Test nicht erreicht (min. 3 mal)..
        /// </summary>
        internal static string e0x80270252 {
            get {
                return ResourceManager.GetString("e0x80270252", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neuen IP-Wert ermittelt: &lt;.
        /// </summary>
        internal static string e0x80270253 {
            get {
                return ResourceManager.GetString("e0x80270253", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP um 200% unter Soll im Test..
        /// </summary>
        internal static string e0x80270254 {
            get {
                return ResourceManager.GetString("e0x80270254", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP-Wert alter Wert .
        ///
        ///grösser als Max-Motorumdrehungen Wert der Syringe-pump..
        /// </summary>
        internal static string e0x80270255 {
            get {
                return ResourceManager.GetString("e0x80270255", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP-Wert alter Wert neu zu ermittelnder Wert im Test kann nicht verwendet werden. .
        /// </summary>
        internal static string e0x80270256 {
            get {
                return ResourceManager.GetString("e0x80270256", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP-Wert NmaxRot - Alter Wert: .
        /// </summary>
        internal static string e0x80270257 {
            get {
                return ResourceManager.GetString("e0x80270257", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neuen IP-Wert ermittelt.
        ///
        ///Wert nicht übernommen.
        ///kann nicht grösser als Max-Syringe-pump-Motorumdrehungen Wert der Syringe-pump sein.
        ///
        ///Bitte Syringe-pump-Typ kontrollieren..
        /// </summary>
        internal static string e0x8027025a {
            get {
                return ResourceManager.GetString("e0x8027025a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neuen IP-Wert ermittelt: .
        /// </summary>
        internal static string e0x8027025b {
            get {
                return ResourceManager.GetString("e0x8027025b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (bei Verdrängung 1:1 von Source- in Destination).
        ///
        ///Der endgültige Wert wird nach der Qualifizierung bestätigt..
        /// </summary>
        internal static string e0x8027025c {
            get {
                return ResourceManager.GetString("e0x8027025c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beim Aufpumpen der Source-Seite in Destination.
        ///
        ///-&gt; Viel Wasser muss gefördert werden..
        /// </summary>
        internal static string e0x8027025d {
            get {
                return ResourceManager.GetString("e0x8027025d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HFG-Positionswert ändert sich nicht wärend der Ausführung; ON=reading tubing.
        /// </summary>
        internal static string e0x80270260 {
            get {
                return ResourceManager.GetString("e0x80270260", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HFG-Finepositionswert nach erstem Anlauf vorhanden.
        /// </summary>
        internal static string e0x80270261 {
            get {
                return ResourceManager.GetString("e0x80270261", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HFG-Finepositionswert kann nicht ermittelt werden.
        /// </summary>
        internal static string e0x80270262 {
            get {
                return ResourceManager.GetString("e0x80270262", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HFG-Finepositionswert ist schlecht positioniert.
        /// </summary>
        internal static string e0x80270263 {
            get {
                return ResourceManager.GetString("e0x80270263", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HFG-Umdrehungs-Wert ungültig.
        /// </summary>
        internal static string e0x80270264 {
            get {
                return ResourceManager.GetString("e0x80270264", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HFG-Umdrehungs-Wert kann nicht ermittelt werden..
        /// </summary>
        internal static string e0x80270265 {
            get {
                return ResourceManager.GetString("e0x80270265", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allgemeiner Qualifizierungsfehler &lt;0&gt;.. bitte Messagetext genau lesen.
        /// </summary>
        internal static string e0x80280000 {
            get {
                return ResourceManager.GetString("e0x80280000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DestinationManualOption.PEX: Q-Flow-Test is fehlgeschlagen. (Werte.).
        /// </summary>
        internal static string e0x80280001 {
            get {
                return ResourceManager.GetString("e0x80280001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler im SourceRollerUPLiquid-Ablauf.
        /// </summary>
        internal static string e0x80280002 {
            get {
                return ResourceManager.GetString("e0x80280002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler im SourceRollerDOWNLiquid-Ablauf.
        /// </summary>
        internal static string e0x80280003 {
            get {
                return ResourceManager.GetString("e0x80280003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der langsame Anlaufversuch der Syringe-pump ist nicht erfolgreich. Syringe-pump am Akku..
        /// </summary>
        internal static string e0x80280004 {
            get {
                return ResourceManager.GetString("e0x80280004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OptionSourceErler: Fahrt ist: DOWN oder RUN..
        /// </summary>
        internal static string e0x80280005 {
            get {
                return ResourceManager.GetString("e0x80280005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeout auf Betätigung der Syringe-pump-Knöpfe.
        ///Während Tempautofillprozess: dann waren die Knöpfe gelockt..
        /// </summary>
        internal static string e0x80280006 {
            get {
                return ResourceManager.GetString("e0x80280006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sicherheitsfehler: Source-HFG-Motor steht noch oben im Puffer. 
        ///Befüllung wird in den Source-Puffer gestoppt..
        /// </summary>
        internal static string e0x80280007 {
            get {
                return ResourceManager.GetString("e0x80280007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sicherheitsfehler: Destination-Motor steht noch unten im Reaktor.
        ///Befüllung wird in den Reaktor gestoppt..
        /// </summary>
        internal static string e0x80280008 {
            get {
                return ResourceManager.GetString("e0x80280008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ende-Überschreitung um 10 % - Fehler: unbekannt warum..
        /// </summary>
        internal static string e0x80280009 {
            get {
                return ResourceManager.GetString("e0x80280009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sicherheitsfehler: Source-Puffer Lage passt nicht zum Destination-Reaktor..
        /// </summary>
        internal static string e0x8028000a {
            get {
                return ResourceManager.GetString("e0x8028000a", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sicherheitsfehler: Destination-Reaktor Lage passt nicht zum Source-Puffer.
        ///evtl. ArgumentException..
        /// </summary>
        internal static string e0x8028000b {
            get {
                return ResourceManager.GetString("e0x8028000b", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es konnte nicht ermittelt werden, welcher Motor bestromt wird..
        /// </summary>
        internal static string e0x8028000c {
            get {
                return ResourceManager.GetString("e0x8028000c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kein Whole-bag-Evakuierungslauf notwendig, falls Trockenlauf mit Luft erfolgt:
        ///a) beim Vakuum stoppen deaktivieren.
        ///b) Option so lange fahren bis kein Wasser mehr kommt., bzw. ESC drücken..
        /// </summary>
        internal static string e0x8028000d {
            get {
                return ResourceManager.GetString("e0x8028000d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BACKUP: Rolle zu weit oben. Ausführung mit &lt;ESC&gt;-Taste stoppen..
        /// </summary>
        internal static string e0x8028000e {
            get {
                return ResourceManager.GetString("e0x8028000e", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DescentFreqOption. Option startet erst bei Messung von Q-Flow.
        ///Diese Aktion kann nicht abgebrochen werden..
        /// </summary>
        internal static string e0x8028000f {
            get {
                return ResourceManager.GetString("e0x8028000f", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sicherheitsfehler: Source-Rolle Lage passt nicht zum Destination-Reaktor im Test.
        ///Die Rollen-Befestigung prüfen. Wenn ok, Syringe-pump manuell - auch Power-Cycle = ablassen.
        ///Wenn Option mehrfach fehlgeschlagen :
        ///Von einem SW-Fehler ausgehen =&gt; Live-Hardwaresystem einstellen, ablassen 
        ///und sich mit Ixtera in Verbindung setzen (Testprozedur durchführen und notieren) - 
        ///gegebenenfalls notwendige Inspection und evtl. SW-Change vorschlagen..
        /// </summary>
        internal static string e0x80280010 {
            get {
                return ResourceManager.GetString("e0x80280010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sicherheitsfehler: Destination-Reaktor Lage passt nicht zum Source-Puffer im Test.
        ///Die Rollen-Befestigung prüfen. Wenn ok, Syringe-pump manuell - auch Power-Cycle = ablassen.
        ///Wenn Option mehrfach fehlgeschlagen :
        ///Von einem SW-Fehler ausgehen =&gt; Live-Hardwaresystem einstellen, ablassen 
        ///und sich mit Ixtera in Verbindung setzen (Testprozedur durchführen und notieren) - 
        ///gegebenenfalls notwendige Inspection und evtl. SW-Change vorschlagen..
        /// </summary>
        internal static string e0x80280011 {
            get {
                return ResourceManager.GetString("e0x80280011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der QT Design 3 benötigt mehr Wasser als 0.:80 Liter an Sourcevolumen; i.e. Syringe-pump-Q-Flow einschalten..
        /// </summary>
        internal static string e0x80280012 {
            get {
                return ResourceManager.GetString("e0x80280012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drain-Fahrt ist nicht erfolgreich.
        ///Der Level-Überlastsensor ist noch aktiv. Dieser Effekt &quot;&gt;TANK_LEVEL_1_INPUT_ALARM = Statusbox grün&quot; und &quot;&gt;TANK_LEVEL_1_EVENT_MSEC&lt;0 är folgenreich so zu gering (Probleme in PIDProcessTemperature step=opcondition) =&gt;
        ///-&gt; Source-HFG-Motor steht noch im TankBag
        ///
        ///Source-HFG-Motor fährt hoch (Tankbag entleeren)
        ///
        ///%GIXBINARYSENSOR_TANK_LEVEL_1_INPUT_ALARM_EXPECTED: Null-Evolut Level Signal erforderlich. 
        ///%GIXBINARYSENSOR_EXPECTED: Tank-Status bag was removed. 
        ///Under-filled test-bag was replaced. 
        ///-&gt; Complaint Statusbox-Farb-Hinweis &quot;grün warten bis es gewechselt ist&quot;.
        ///Bitte dieses erst durchführen. Dannach Qualifizierung wiederholen..
        /// </summary>
        internal static string e0x80280013 {
            get {
                return ResourceManager.GetString("e0x80280013", resourceCulture);
            }
        }
        
        internal static string e0x80280014 {
            get {
                return ResourceManager.GetString("e0x80280014", resourceCulture);
            }
        }
        
        internal static string e0x80280015 {
            get {
                return ResourceManager.GetString("e0x80280015", resourceCulture);
            }
        }
        
        internal static string e0x80280016 {
            get {
                return ResourceManager.GetString("e0x80280016", resourceCulture);
            }
        }
        
        internal static string e0x80280017 {
            get {
                return ResourceManager.GetString("e0x80280017", resourceCulture);
            }
        }
        
        internal static string e0x80280018 {
            get {
                return ResourceManager.GetString("e0x80280018", resourceCulture);
            }
        }
        
        internal static string e0x80280019 {
            get {
                return ResourceManager.GetString("e0x80280019", resourceCulture);
            }
        }
    }
}
