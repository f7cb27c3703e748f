/*
 * Maps each error code to a localized message through one static, read-only property per code.
 * Each getter passes the code's key string and the culture held in resourceCulture to
 * ResourceManager.GetString. The properties store nothing: every read does a fresh lookup through
 * those two static members, so a change to resourceCulture affects the next read of any property.
 * The key literal inside each getter, not the property name, decides which entry is fetched. The
 * text comes from the compiled resource data, not from the previews in the doc comments. The
 * properties are internal, so only code in the same assembly can read them.
 */
namespace Ixtera.SAINT.Resources {
    
    
    internal partial class ErrorResources {
        
        /// <summary>
        ///   Looks up a localized string similar to Der Bediener darf nicht freigestellt werden.
        ///Ursache: z. B. Bediener ist selbst freigestellter Bediener..
        /// </summary>
        internal static string e2451 {
            get {
                // Passes the literal "e2451" as the resource name. The lookup matches that exact
                // spelling, case-sensitively by default, so renaming the property alone leaves the
                // fetched entry unchanged.
                return ResourceManager.GetString("e2451", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Bediener wurde nicht gefunden
        ///Ursache: .
        /// </summary>
        internal static string e2452 {
            get {
                // Returns null rather than throwing when neither resourceCulture nor any of its
                // parent cultures, down to the neutral resources, holds an entry named "e2452".
                return ResourceManager.GetString("e2452", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neues Passwort entspricht nicht den Passwort-Richtlinien
        ///Ursache: .
        /// </summary>
        internal static string e2453 {
            get {
                // resourceCulture is read on this call, not captured earlier. When it is null,
                // GetString uses the calling thread's CurrentUICulture, so two threads can get the
                // text in different languages.
                return ResourceManager.GetString("e2453", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Benutzername darf nicht neu angelegt werden, da es bereits einen aktiven Benutzernamen mit diesem Namen gibt.
        ///Ursache: .
        /// </summary>
        internal static string e2454 {
            get {
                // Nothing is cached here, so each read of e2454 repeats the lookup.
                // ResourceManager keeps loaded resource sets, so repeated reads do not reload the
                // satellite data.
                return ResourceManager.GetString("e2454", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ein gelöschter Benutzer mit demselben Benutzernamen kann nicht neu angelegt werden.
        ///Ursache: .
        /// </summary>
        internal static string e2455 {
            get {
                // The stored value spans two lines, a message line and a cause line. The getter
                // returns the whole text, so callers that want only the message must split on the
                // line break themselves.
                return ResourceManager.GetString("e2455", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Benutzername ist nicht editierbar.
        ///Ursache: .
        /// </summary>
        internal static string e2456 {
            get {
                // The cause label of this entry has no text after it. The getter passes that empty
                // remainder through as part of the string.
                return ResourceManager.GetString("e2456", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Benutzer nicht gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e2457 {
            get {
                // Reading e2457 needs no instance, because the property is static; the language
                // requires ResourceManager and resourceCulture to be static as well.
                return ResourceManager.GetString("e2457", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Benutzer wird bereits verwendet.
        ///Ursache: .
        /// </summary>
        internal static string e2458 {
            get {
                // If the named entry exists but holds a non-string object, GetString throws
                // InvalidOperationException instead of returning it. A resource of the wrong type
                // therefore makes this property fail at run time.
                return ResourceManager.GetString("e2458", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passwort entspricht nicht den Passwort-Richtlinien.
        ///Ursache: .
        /// </summary>
        internal static string e2460 {
            get {
                // The doc preview only shows what the text looked like. The returned value is
                // whatever the resource data for "e2460" holds when the call runs.
                return ResourceManager.GetString("e2460", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler beim Freistellen des Benutzers.
        ///Ursache: .
        /// </summary>
        internal static string e2461 {
            get {
                // This call throws MissingManifestResourceException when no usable resources, not
                // even the neutral set, can be found for the resource base name.
                return ResourceManager.GetString("e2461", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Benutzername ist ungültig. z.B. freigestellter Benutzer.
        ///Ursache: .
        /// </summary>
        internal static string e2462 {
            get {
                // The example in the preview is part of the message text. Nothing here inserts the
                // actual user name into it, because the getter takes no arguments.
                return ResourceManager.GetString("e2462", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passwort enspricht nicht den Passwortrichtlinien.
        ///Ursache: .
        /// </summary>
        internal static string e2463 {
            get {
                // e2453, e2460 and e2463 each have their own key. Editing the text of one in the
                // resources leaves the other two as they were.
                return ResourceManager.GetString("e2463", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sie haben nicht die Berechtigung, das Passwort des Benutzers zu ändern.
        ///Ursache: .
        /// </summary>
        internal static string e2464 {
            get {
                // The text addresses the reader as the acting user. Any role or user name must be
                // appended by the caller.
                return ResourceManager.GetString("e2464", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sie haben nicht die Berechtigung, die Rolle des Benutzers zu ändern.
        ///Ursache: .
        /// </summary>
        internal static string e2465 {
            get {
                // As a property, e2465 cannot take a culture per call. To get another language,
                // change resourceCulture or the thread's UI culture before reading.
                return ResourceManager.GetString("e2465", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID not found.
        ///Cause: .
        /// </summary>
        internal static string e2466 {
            get {
                // This entry's preview is English with a "Cause" label, while its neighbours use
                // "Ursache". Code that finds the cause line by one label word will miss some
                // entries, so split on the line break instead.
                return ResourceManager.GetString("e2466", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Löschen fehlgeschlagen, da der User LogIn-Shares vorhanden sind.
        ///Ursache: .
        /// </summary>
        internal static string e2467 {
            get {
                // The string comes back exactly as stored, spaces and punctuation included; the
                // getter does no trimming or normalising.
                return ResourceManager.GetString("e2467", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ein neues Passwort musst angegeben werden.
        ///Ursache: .
        /// </summary>
        internal static string e2470 {
            get {
                // Reading the property instead of calling GetString("e2470") at the call site
                // makes a mistyped code fail at compile time rather than return a null message at
                // run time.
                return ResourceManager.GetString("e2470", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ist nicht gelöscht.
        ///Ursache: .
        /// </summary>
        internal static string e2480 {
            get {
                // The first read for a new culture may load satellite resources synchronously;
                // later reads in that culture reuse the loaded set.
                return ResourceManager.GetString("e2480", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e2481 {
            get {
                // ResourceManager lookups are documented as thread-safe, and this getter adds no
                // shared state of its own, so concurrent reads need no locking here.
                return ResourceManager.GetString("e2481", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Passwort wurde bereits zu oft geändert.
        ///Ursache: .
        /// </summary>
        internal static string e2482 {
            get {
                // If a caller uses the result as a composite format string, any literal brace in
                // the stored text must be doubled. The getter itself does no formatting.
                return ResourceManager.GetString("e2482", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler beim Löschen des Benutzers.
        ///Ursache: UserTableLogic.GetUserID.
        /// </summary>
        internal static string e2483 {
            get {
                // The cause line of this entry names a method. To the getter it is plain text;
                // nothing is resolved or invoked.
                return ResourceManager.GetString("e2483", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Benutzer ist nicht berechtigt sich einzuloggen.
        ///Ursache: User-Rolle.
        /// </summary>
        internal static string e2484 {
            get {
                // Only the key and the culture decide the result. No user, role or login state is
                // consulted, even though the message is about login rights.
                return ResourceManager.GetString("e2484", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datenspeicherung fehlgeschlagen, da Warenkörbe in derselben Charge noch nicht abgeschlossen sind..К сожалению, не удалось сохранить файлы с данными, так как в указанной партии есть доставки, которые еще не закончены. .
        /// </summary>
        internal static string e25 {
            get {
                // Properties appear in ordinal order of their keys, not numeric order. "e25"
                // follows "e2484" because its third character "5" is greater than "4", and it
                // precedes "e2500" because it is a prefix of that key.
                return ResourceManager.GetString("e25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verbindung zur Datenbank fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e2500 {
            get {
                // Although it follows e25 in the file, "e2500" is an unrelated key. Code numbers
                // are never parsed, so no range or prefix link exists between the two entries.
                return ResourceManager.GetString("e2500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verarbeiten der SC-Zugriff-Rechte fehlgeschlagen: File not found.
        ///Ursache: .
        /// </summary>
        internal static string e2501 {
            get {
                // The preview mixes two languages in one message. The getter returns the culture's
                // stored text as a single string and does not translate parts of it.
                return ResourceManager.GetString("e2501", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PID_Hashwert nicht eindeutig.
        ///Ursache: .
        /// </summary>
        internal static string e2502 {
            get {
                // If this entry is removed from the resources, the property returns null. Callers
                // that concatenate it then get only their own text, and callers that call a method
                // on it get NullReferenceException.
                return ResourceManager.GetString("e2502", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prohibited Shipment Restriction: SourceID does not exist.
        ///Cause: Attempt to add Prohibited Shipment Restriction to a SourceID that does not exist..
        /// </summary>
        internal static string e2503 {
            get {
                // Unlike most entries, this cause line is filled in. A caller that shows only the
                // first line drops the explanation of when this case arises.
                return ResourceManager.GetString("e2503", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datenspeicherung erfolgreich durchgeführt.
        ///Ursache: .
        /// </summary>
        internal static string e2504 {
            get {
                // The text reports a success even though it sits among the error entries. The
                // getter treats it like any other entry and attaches no severity.
                return ResourceManager.GetString("e2504", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prohibited Shipment Restriction: Shipment Restriction does not exist.
        ///Cause: Attempt to modify a Prohibited Shipment Restriction that does not exist..
        /// </summary>
        internal static string e2505 {
            get {
                // The common prefix shared by the restriction messages is part of each stored
                // text; the getter does not add it.
                return ResourceManager.GetString("e2505", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secure Mail file transfer already exists. Must not overwrite existing file received.
        ///Cause: .
        /// </summary>
        internal static string e2506 {
            get {
                // The message is a fixed sentence. The name of the transferred file is not part of
                // it, so the caller must supply it if needed.
                return ResourceManager.GetString("e2506", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bereits mehrfach Correction Download für Target-Source heruntergeladen. Daten nicht gelöscht.
        ///Ursache: .
        /// </summary>
        internal static string e2507 {
            get {
                // Every use of e2507 runs this getter, so changing the key literal here redirects
                // all its users at once.
                return ResourceManager.GetString("e2507", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bereits mehrfach WL-Extract für die Charge zusammengestellt. Daten nicht gelöscht.
        ///Ursache: .
        /// </summary>
        internal static string e2508 {
            get {
                // Lookup falls back from a regional culture to its parent language and then to the
                // neutral resources. For example, with resourceCulture set to de-AT, GetString
                // tries de-AT, then de, then the neutral set.
                return ResourceManager.GetString("e2508", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bereits mehrfach WL-Extract für die Charge heruntergeladen. Daten nicht gelöscht.
        ///Ursache: .
        /// </summary>
        internal static string e2509 {
            get {
                // Keys e2508 and e2509 differ only in the last digit, and their previews differ in
                // one verb. A one-character slip in a key literal would return the other message
                // without any error.
                return ResourceManager.GetString("e2509", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es fehlen noch Lieferungen für diese Charge. .
        ///Ursache: .
        /// </summary>
        internal static string e2510 {
            get {
                // The value does not say which batch is affected. The getter takes no input, so
                // the caller must add that context.
                return ResourceManager.GetString("e2510", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prohibited Shipment Restriction: Shipment Restriction Service Order number cannot be empty.
        ///Cause: Attempt to add Prohibited Shipment Restriction without Service Order number..
        /// </summary>
        internal static string e2511 {
            get {
                // Validation of the service order number happens elsewhere. This getter only
                // supplies the message and checks no number.
                return ResourceManager.GetString("e2511", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prohibited Shipment Restriction: User not authorized to create new shipment restrictions.
        ///Cause: .
        /// </summary>
        internal static string e2512 {
            get {
                // No permission check runs here. Reading the property fetches the text no matter
                // who is logged on.
                return ResourceManager.GetString("e2512", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to German Correction Received – not allowed for manual pick-up.
        ///Cause: .
        /// </summary>
        internal static string e2513 {
            get {
                // The result is a .NET string, so non-ASCII characters such as the dash in this
                // text come back from the lookup unchanged.
                return ResourceManager.GetString("e2513", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prohibited Shipment Restriction: Shipment Restriction Service Order number must be a positive integer value.
        ///Cause: Attempt to add Prohibited Shipment Restriction with negative Service Order number or other than an integer..
        /// </summary>
        internal static string e2514 {
            get {
                // The positive-integer rule stated in this text is not enforced here. The getter
                // returns the same message whatever value the caller rejected.
                return ResourceManager.GetString("e2514", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prohibited Shipment Restriction: Shipment Restriction Form contains blank fields.
        ///Cause: .
        /// </summary>
        internal static string e2515 {
            get {
                // Each call returns the stored value afresh. A caller may keep the result in a
                // local, but a kept copy will not follow a later change of resourceCulture.
                return ResourceManager.GetString("e2515", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prohibited Shipment Restriction: Shipment Restriction Status should be set as INACTIVE or REMOVED to perform this action.
        ///Cause: Attempt to delete Prohibited Shipment Restriction without making it INACTIVE or REMOVED first..
        /// </summary>
        internal static string e2516 {
            get {
                // The status names in capitals are part of the stored sentence. Renaming those
                // statuses in code does not update this message.
                return ResourceManager.GetString("e2516", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prohibited Shipment Restriction: Service Order number not found in XML.
        ///Cause: Wrong XML file..
        /// </summary>
        internal static string e2517 {
            get {
                // The message refers to an XML input, but the getter reads only the compiled
                // resources, never an XML file.
                return ResourceManager.GetString("e2517", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prohibited Shipment Restriction: Error when trying to delete record from database.
        ///Cause: .
        /// </summary>
        internal static string e2518 {
            get {
                // This lookup never touches the database it describes. It can fail only for
                // resource-lookup reasons, not database ones.
                return ResourceManager.GetString("e2518", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prohibited Shipment Restriction: Source ID associated with Shipment Restriction already migrated to BioSite.
        ///Cause: Attempt to modify info for a Prohibited Shipment Restriction that is already migrated..
        /// </summary>
        internal static string e2519 {
            get {
                // The getter sets no length limit on entries, as this long two-sentence value
                // shows; any truncation for display is up to the caller.
                return ResourceManager.GetString("e2519", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datenspeicherung nicht möglich, da Batch nicht abgeschlossen ist. .
        ///Ursache: .
        /// </summary>
        internal static string e254 {
            get {
                // "e254" follows "e2519" because its fourth character "4" is greater than "1", and
                // it precedes "e255". File order has no effect on lookup, but keeping it makes
                // keys easier to find.
                return ResourceManager.GetString("e254", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source ID darf nicht leer sein.
        ///Ursache: .
        /// </summary>
        internal static string e255 {
            get {
                // "e255" is a different key from "e2550" further down. The lookup matches the
                // whole name, never a prefix.
                return ResourceManager.GetString("e255", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warenkorbnummer nicht für die Charge bekannt.
        ///Ursache: .
        /// </summary>
        internal static string e2550 {
            get {
                // The text is a fixed sentence without the cart number. A caller that wants the
                // number shown must append it.
                return ResourceManager.GetString("e2550", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch ist bereits abgeschlossen. .
        ///Ursache: .
        /// </summary>
        internal static string e258 {
            get {
                // The result is the same for every batch; the getter has no way to know which
                // batch is already closed.
                return ResourceManager.GetString("e258", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mindestens ein Eintrag muss ausgewählt sein.
        ///Ursache: .
        /// </summary>
        internal static string e259 {
            get {
                // The "at least one entry selected" rule in this text is enforced by the calling
                // code; this property only supplies the message.
                return ResourceManager.GetString("e259", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültiger Parameter zur Diskkapazitätsangabe... .
        ///Ursache: .
        /// </summary>
        internal static string e26 {
            get {
                // Two-digit keys such as "e26" are ordinary resource names to GetString; their
                // length has no meaning to the lookup.
                return ResourceManager.GetString("e26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lesen vom Netzwerkpfad xxx fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e2610 {
            get {
                // The text contains the literal token xxx, which the getter returns as is, with no
                // substitution of any kind.
                return ResourceManager.GetString("e2610", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schreiben auf den Netzwerkpfad xxx fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e2611 {
            get {
                // The xxx token in this value is returned verbatim. It is also untouched by
                // string.Format, since only braces mark format items in .NET.
                return ResourceManager.GetString("e2611", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e2612 {
            get {
                // Reading this property starts, runs and inspects no backup; it only returns text.
                return ResourceManager.GetString("e2612", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Zieldatei xxx kann nicht eingelesen werden.
        ///Ursache: .
        /// </summary>
        internal static string e2613 {
            get {
                // The message does not include the file name, and the getter has no parameter
                // through which to receive it.
                return ResourceManager.GetString("e2613", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei wird bereits verwendet.
        ///Ursache: .
        /// </summary>
        internal static string e2614 {
            get {
                // e2614 and e2629 have very similar previews but separate keys, so each must be
                // translated on its own in every culture's resources.
                return ResourceManager.GetString("e2614", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Laden der Kurzbezeichnung für XPIAO-Countrycode fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e2615 {
            get {
                // Fallback works per key. If the satellite for resourceCulture has other keys but
                // not this one, GetString still returns this entry from the parent culture, in
                // that culture's language.
                return ResourceManager.GetString("e2615", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error – Please contact after sales team for special attention.
        ///Reason: .
        /// </summary>
        internal static string e2616 {
            get {
                // This entry's cause label is "Reason", where others use "Ursache" or "Cause";
                // nothing here makes the labels uniform.
                return ResourceManager.GetString("e2616", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Background Service ist gestoppt - RCA ist nicht de-registriert worden.
        ///Ursache: .
        /// </summary>
        internal static string e2617 {
            get {
                // Reading this property does not check whether any service is running; it only
                // retrieves text.
                return ResourceManager.GetString("e2617", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verlust der Verbindung zum Dienstanbieter.
        ///Grund: .
        /// </summary>
        internal static string e2618 {
            get {
                // This entry uses "Grund" as its cause label, yet another variant. Code that
                // strips the cause line should split on the line break, not on a label word.
                return ResourceManager.GetString("e2618", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler beim Empfang von Daten.
        ///Grund: .
        /// </summary>
        internal static string e2619 {
            get {
                // The receive-error message has a matching send-error message under e2620. The two
                // keys are independent entries in the resources.
                return ResourceManager.GetString("e2619", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kultur und Einstellung stimmen nicht überein.
        ///Ursache: .
        /// </summary>
        internal static string e262 {
            get {
                // This culture-mismatch text is itself fetched with resourceCulture. If that
                // culture is wrong, the message may come back in an unexpected language.
                return ResourceManager.GetString("e262", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler bei Sendung von Daten.
        ///Grund: .
        /// </summary>
        internal static string e2620 {
            get {
                // The getter depends only on the resource data, so it still returns this text
                // while the network errors it describes persist.
                return ResourceManager.GetString("e2620", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine maschinelle Verarbeitung gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e2621 {
            get {
                // The getter does nothing but the lookup, so reading it in a logging or catch
                // block changes no program state.
                return ResourceManager.GetString("e2621", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Socket Fehler.
        ///Ursache: .
        /// </summary>
        internal static string e2622 {
            get {
                // The socket errors described here are not detected by this code; the property
                // only maps the key to display text.
                return ResourceManager.GetString("e2622", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Socket Timeout.
        ///Ursache: .
        /// </summary>
        internal static string e2623 {
            get {
                // The value contains no timeout figure. A caller that wants one must append it.
                return ResourceManager.GetString("e2623", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verbindung offen.
        ///Ursache: .
        /// </summary>
        internal static string e2624 {
            get {
                // Even short values like this one include the cause line, so the returned string
                // is longer than its first line suggests.
                return ResourceManager.GetString("e2624", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine RCA-Transaktion: Es fand keine RCA-Transaktion statt.
        ///Ursache: .
        /// </summary>
        internal static string e2625 {
            get {
                // The returned sentence restates its point after a colon. The getter returns it as
                // one string, colon included.
                return ResourceManager.GetString("e2625", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frachtdokument und Rechnung sind nicht im selben Archiv.
        ///Ursache: .
        /// </summary>
        internal static string e2626 {
            get {
                // The two documents named in the text are not inspected here; whether they share
                // an archive is decided by other code.
                return ResourceManager.GetString("e2626", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Komprimierung fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e2627 {
            get {
                // Fetching this compression-failure text runs no compression, so the call cannot
                // raise I/O errors from compressing.
                return ResourceManager.GetString("e2627", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datenbankfehler .
        ///Ursache: .
        /// </summary>
        internal static string e2628 {
            get {
                // The preview shows a space before the period. Exact string comparisons against
                // this value must match such stored spacing.
                return ResourceManager.GetString("e2628", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei wird verwendet.
        ///Ursache: .
        /// </summary>
        internal static string e2629 {
            get {
                // e2614 and e2629 differ only slightly, so comparing message text does not
                // reliably identify the error. Compare by key instead.
                return ResourceManager.GetString("e2629", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Parameter.
        ///Ursache: INPUT.
        /// </summary>
        internal static string e263 {
            get {
                // This entry's cause line holds the word INPUT instead of being empty. The getter
                // returns that word as part of the value.
                return ResourceManager.GetString("e263", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lookup fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e2630 {
            get {
                // "e2630" sorts after "e263" because, in ordinal order, a key comes after any key
                // that is its prefix.
                return ResourceManager.GetString("e2630", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Theoretischer Wert entspricht nicht den Erwartungen.
        ///Ursache: .
        /// </summary>
        internal static string e2631 {
            get {
                // No theoretical or expected value is computed here; the text states the mismatch
                // without the numbers involved.
                return ResourceManager.GetString("e2631", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameteranzahl oder Parametertyp fehlen.
        ///Ursache: .
        /// </summary>
        internal static string e2632 {
            get {
                // The message does not name the wrong parameter; a getter with no parameters of
                // its own cannot supply that.
                return ResourceManager.GetString("e2632", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler beim Lesen der Tabellenstruktur aus der Eingabedatei.
        ///Ursache: .
        /// </summary>
        internal static string e2633 {
            get {
                // The getter reads only the resource data, not the input file this text describes.
                return ResourceManager.GetString("e2633", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler beim Schreiben der Tabellenstruktur in die Ausgabedatei..
        ///Ursache: .
        /// </summary>
        internal static string e2634 {
            get {
                // Whatever punctuation the stored text ends with, including the double period in
                // the preview, is returned unchanged.
                return ResourceManager.GetString("e2634", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei nicht vorhanden.
        ///Ursache: .
        /// </summary>
        internal static string e2635 {
            get {
                // The message contains no file path. Callers append the path if they want the
                // message to be specific.
                return ResourceManager.GetString("e2635", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datenstruktur fehlerhaft.
        ///Ursache: .
        /// </summary>
        internal static string e2636 {
            get {
                // An entry stored as an empty string comes back as an empty string. That differs
                // from the null returned for a missing key, and the getter throws for neither.
                return ResourceManager.GetString("e2636", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Format fehlerhaft.
        ///Ursache: .
        /// </summary>
        internal static string e2637 {
            get {
                // The word "format" here refers to data handled elsewhere. The returned value is
                // not meant as a format string, and its preview contains no format items.
                return ResourceManager.GetString("e2637", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültiger Datentyp.
        ///Ursache: .
        /// </summary>
        internal static string e2638 {
            get {
                // This property does not know which data type failed; any detail must be added by
                // the caller.
                return ResourceManager.GetString("e2638", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei nicht zur Bearbeitung freigegebenen.
        ///Ursache: .
        /// </summary>
        internal static string e2639 {
            get {
                // No file is checked for locks or release state. The same text comes back either
                // way.
                return ResourceManager.GetString("e2639", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phasenfehler.
        ///Ursache: .
        /// </summary>
        internal static string e264 {
            get {
                // "e264" comes after "e2639" because its fourth character "4" is greater than "3".
                return ResourceManager.GetString("e264", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Poller kann nicht gestartet weden, weil nicht alle Filtereinstellungen konsistent sind.
        ///Ursache: .
        /// </summary>
        internal static string e2640 {
            get {
                // The text says a poller cannot start; this code neither starts nor stops it.
                return ResourceManager.GetString("e2640", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Strom ist unterbrochen.
        ///Ursache: .
        /// </summary>
        internal static string e2641 {
            get {
                // The cause line is attached even to this short message, so a status line that
                // shows the whole value will span two lines.
                return ResourceManager.GetString("e2641", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler beim setzen des Server-Datums.
        ///Ursache: .
        /// </summary>
        internal static string e266 {
            get {
                // No server date is read or set by this property.
                return ResourceManager.GetString("e266", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rechnungserstellung fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e2660 {
            get {
                // The message reports an invoice-creation failure as text only; the property
                // carries no code or severity beyond its key.
                return ResourceManager.GetString("e2660", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML-Parsing fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e2661 {
            get {
                // No XML is parsed here. ResourceManager reads compiled binary resources at run
                // time, not XML.
                return ResourceManager.GetString("e2661", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-ID nicht gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e2662 {
            get {
                // e2662 and e2704 have the same preview text but are separate entries. Translating
                // one does not translate the other.
                return ResourceManager.GetString("e2662", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Fracht gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e2663 {
            get {
                // e2663 and e2716 also share a preview but not an entry. Callers can tell the two
                // cases apart only by key, not by text.
                return ResourceManager.GetString("e2663", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültiges Dateiformat.
        ///Ursache: .
        /// </summary>
        internal static string e2664 {
            get {
                // The message does not list the accepted file formats. Any such list must come
                // from the caller.
                return ResourceManager.GetString("e2664", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kommunikationsfehler.
        ///Ursache: .
        /// </summary>
        internal static string e2665 {
            get {
                // The value comes from the resource data, so it stays readable even when the
                // communication it reports has failed.
                return ResourceManager.GetString("e2665", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeout beim warten auf Serverrückmeldung
        ///Ursache: .
        /// </summary>
        internal static string e2666 {
            get {
                // The wait time is not part of this text, and reading it starts no timer or
                // timeout.
                return ResourceManager.GetString("e2666", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kein SQL-Statement gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e2667 {
            get {
                // No SQL statement is looked up, only the resource entry named "e2667".
                return ResourceManager.GetString("e2667", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Freigabe für Benutzer nicht gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e2668 {
            get {
                // The getter cannot know which user lacks a release, so the message is the same
                // for all users.
                return ResourceManager.GetString("e2668", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-Maschinen Freigabe abgelaufen.
        ///Ursache: .
        /// </summary>
        internal static string e2669 {
            get {
                // e2669 and e2678 have nearly identical previews. The key the caller reads decides
                // which translated text appears, so keep call sites on the key they already use.
                return ResourceManager.GetString("e2669", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum an offenen Source-Maschinen-Freigaben erreicht. Bitte löschen Sie eine Freigabe um eine hinzuzufügen. 
        ///Ursache: .
        /// </summary>
        internal static string e267 {
            get {
                // The maximum mentioned in the text is not stored here, and the message gives no
                // number for it.
                return ResourceManager.GetString("e267", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to flattenSourceReleaseList fehlgeschlagen.
        ///Ursache: XMLAccessor.FlattenReleaseList.
        /// </summary>
        internal static string e2670 {
            get {
                // The cause line names a method. It is static text and stays the same even if that
                // method is renamed.
                return ResourceManager.GetString("e2670", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler bei Abholungs-Codegenerierung.
        ///Cause: .
        /// </summary>
        internal static string e2671 {
            get {
                // This entry pairs a German message with an English cause label; no single
                // language rule applies to labels across entries.
                return ResourceManager.GetString("e2671", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Няма регистриран файл с данни за доставката.
        ///Ursache: .
        /// </summary>
        internal static string e2672 {
            get {
                // The preview for this key is in a different language from most entries. The
                // getter returns whatever the resources hold for the chosen culture and checks no
                // language.
                return ResourceManager.GetString("e2672", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Source-Maschinenfreigabe bei Versandbereitstellung gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e2673 {
            get {
                // Whether a release was found is decided elsewhere; this call only returns the
                // message.
                return ResourceManager.GetString("e2673", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximale Anzahl Target-Source-Maschinen Freigabenh erreicht. Bitte löschen Sie eine Freigabe um eine hinzuzufügen.
        ///Ursache: .
        /// </summary>
        internal static string e2674 {
            get {
                // As with e267, the text gives no figure for the maximum, so users see no number
                // unless the caller adds one.
                return ResourceManager.GetString("e2674", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error polling for PickUp Notification Response..
        ///Ursache: .
        /// </summary>
        internal static string e2675 {
            get {
                // This property does no polling. It returns as soon as the resource lookup
                // completes.
                return ResourceManager.GetString("e2675", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FTPS (Dienstabieter authentifizieren) fehlgeschlagen.
        ///Cause: .
        /// </summary>
        internal static string e2676 {
            get {
                // The text names an FTPS step, but reading it opens no connection.
                return ResourceManager.GetString("e2676", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FTPS (upload für Dienstabieter ) fehlgeschlagen.
        ///Cause: .
        /// </summary>
        internal static string e2677 {
            get {
                // Upload failures and authentication failures have separate keys, e2677 and e2676.
                // Callers report which step failed by choosing the property.
                return ResourceManager.GetString("e2677", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-Maschinen Freigabe ist abgelaufen.
        ///Ursache: .
        /// </summary>
        internal static string e2678 {
            get {
                // This entry and e2669 are kept apart in the resources. Removing either makes its
                // own property return null while the other keeps working.
                return ResourceManager.GetString("e2678", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filename-Suche keine Ergebnisse.
        ///Cause: .
        /// </summary>
        internal static string e2679 {
            get {
                // The search term is not part of the message; the value is the same whatever name
                // was searched.
                return ResourceManager.GetString("e2679", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameterparsing fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e268 {
            get {
                // "e268" sorts after "e2679" because its fourth character "8" is greater than "7",
                // and before "e2680" because it is a prefix of that key.
                return ResourceManager.GetString("e268", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verschlüsselung fehlgeschlagen.
        ///Cause: .
        /// </summary>
        internal static string e2680 {
            get {
                // Nothing is encrypted; the text is fetched from the resources as plain text.
                return ResourceManager.GetString("e2680", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entschlüsselung fehlgeschlagen.
        ///Cause: .
        /// </summary>
        internal static string e2681 {
            get {
                // Because this key is separate from e2680, callers can report a decryption failure
                // apart from an encryption failure.
                return ResourceManager.GetString("e2681", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kalender: Zeitformat fehlerhaft: Erwartet HH:mm z.B. 15:25 .
        ///Ursache: .
        /// </summary>
        internal static string e2682 {
            get {
                // The HH:mm pattern and the sample time exist only in the message text. This
                // getter validates no time string.
                return ResourceManager.GetString("e2682", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das RCA Programm hat etwas doppelte Transaktions Datensätze in demselben Prozess gefunden.
        ///Cause: .
        /// </summary>
        internal static string e2683 {
            get {
                // Duplicate records are detected by the caller; this property only names the
                // condition.
                return ResourceManager.GetString("e2683", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anforderung fehlgeschlagen.
        ///Ursache: ProxyServer hat fehlgeschlagen.
        /// </summary>
        internal static string e2690 {
            get {
                // This cause line holds a short reason. Callers that split at the first line break
                // get the message and the reason as separate parts.
                return ResourceManager.GetString("e2690", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WL-Bestand aller Quellen ist leer.
        ///Ursache: .
        /// </summary>
        internal static string e2691 {
            get {
                // The value does not depend on any stock level; it is fetched the same way whether
                // or not stock exists.
                return ResourceManager.GetString("e2691", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SQL-Syntax-Fehler.
        ///Ursache: .
        /// </summary>
        internal static string e2692 {
            get {
                // The returned SQL-syntax message never contains the failing statement. The caller
                // must add it.
                return ResourceManager.GetString("e2692", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kein Proben-Bestand vorhanden.
        ///Ursache: .
        /// </summary>
        internal static string e2693 {
            get {
                // The lookup does not depend on sample data; an empty inventory does not change
                // what this returns.
                return ResourceManager.GetString("e2693", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WL-Extract fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e2694 {
            get {
                // This call has no link to the extract process or its result; it only describes
                // the failure.
                return ResourceManager.GetString("e2694", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Warenkörbe im Status funktional. Keine Correction möglich.
        ///Ursache: .
        /// </summary>
        internal static string e2695 {
            get {
                // The message line holds two sentences before the cause line, so a caller that
                // shows one line still gets both.
                return ResourceManager.GetString("e2695", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to maximale "abgelehnt"- Warenkörbe überschritten. Ist auf 0 eingestellt.
        ///Ursache: .
        /// </summary>
        internal static string e2696 {
            get {
                // The limit of 0 in this text is literal. It is read from no setting, so the
                // message says 0 whatever the configured maximum is.
                return ResourceManager.GetString("e2696", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to maximale "bearbeitet"- Warenkörbe überschritten. Ist auf 0 eingestellt.
        ///Ursache: .
        /// </summary>
        internal static string e2697 {
            get {
                // As in e2696, the 0 in this text is fixed. Changing the configured maximum does
                // not change the message.
                return ResourceManager.GetString("e2697", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to maximale "offen"- Warenkörbe überschritten. Ist auf 0 eingestellt.
        ///Ursache: .
        /// </summary>
        internal static string e2698 {
            get {
                // e2696, e2697, e2698 and e2700 differ only in the quoted cart status. The caller
                // selects the status by choosing the property.
                return ResourceManager.GetString("e2698", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beim Lesen der Code-Liste ist ein Fehler aufgetreten.
        ///Cause: Code List service returns CARRIERCODE to SAINT. exception thrown when kernel.dll called:Initializing a SC_code in SC-Object.
        /// </summary>
        internal static string e2699 {
            get {
                // The getter does not shorten this long, technical cause line. A caller that shows
                // the value to operators gets all of it.
                return ResourceManager.GetString("e2699", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for error e27.
        /// </summary>
        internal static string e27 {
            get {
                // This key has no preview text, so its content is known only from the resources.
                // The getter fetches it like any other entry and returns null if it is absent.
                return ResourceManager.GetString("e27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to maximale "unvollstaendig"- Warenkörbe überschritten. Ist auf 0 eingestellt.
        ///Ursache: .
        /// </summary>
        internal static string e2700 {
            get {
                // "e2700" follows "e27" because it extends that key, and "e27" follows "e2699"
                // because its third character "7" is greater than "6".
                return ResourceManager.GetString("e2700", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Anzeigen - Warenkorbanzahl.
        ///Ursache: .
        /// </summary>
        internal static string e2701 {
            get {
                // No count is passed in, so the message is the same whichever count was invalid.
                return ResourceManager.GetString("e2701", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Source-ID.
        ///Ursache: .
        /// </summary>
        internal static string e2702 {
            get {
                // e2702, e3006 and e2662 all concern source IDs but are distinct entries with
                // distinct texts, chosen by property name.
                return ResourceManager.GetString("e2702", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Senden der WL-Extract-Daten fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e2703 {
            get {
                // Nothing is sent here, so reading the property cannot fail for network reasons.
                return ResourceManager.GetString("e2703", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-ID nicht gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e2704 {
            get {
                // This key shares its preview with e2662. A translator who updates one entry must
                // update this one separately to keep them equal.
                return ResourceManager.GetString("e2704", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notification konnte nicht versendet werden.
        ///Cause: .
        /// </summary>
        internal static string e2705 {
            get {
                // The German message and the English cause label come back together as one value.
                return ResourceManager.GetString("e2705", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProxyServer kann nicht gestartet werden (ProxyServer & ProxyPoller müssen als Exe in denselben Pfad liegen).
        ///Ursache: .
        /// </summary>
        internal static string e2709 {
            get {
                // The start condition named in the text is not checked here. The message comes
                // back whatever the folder layout is.
                return ResourceManager.GetString("e2709", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project-XPLR kann nicht gestartet werden.
        ///Ursache: .
        /// </summary>
        internal static string e2710 {
            get {
                // Reading this property launches nothing; it returns the message only.
                return ResourceManager.GetString("e2710", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Source-ID allreadyExist: Die Source-ID existiert bereits.
        ///Cause: .
        /// </summary>
        internal static string e2711 {
            get {
                // The preview begins with a space. If the stored value does too, callers that
                // compare or lay out the text must allow for it, since the getter returns it
                // untrimmed.
                return ResourceManager.GetString("e2711", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Recipe-Datei gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e2712 {
            get {
                // The recipe file that was sought is not named in the text; the caller must supply
                // it.
                return ResourceManager.GetString("e2712", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Source-ID (batchItem) gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e2713 {
            get {
                // The identifier in parentheses is plain text and is not looked up.
                return ResourceManager.GetString("e2713", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kein %B für Notification bekannt.
        ///Ursache: .
        /// </summary>
        internal static string e2714 {
            get {
                // The %B sequence in this text is returned literally. string.Format would also
                // leave it alone, since only braces are format items in .NET.
                return ResourceManager.GetString("e2714", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lagerpuffer aufgebraucht.
        ///Ursache: .
        /// </summary>
        internal static string e2715 {
            get {
                // The text reports a used-up buffer but gives no figure, and the getter reads no
                // stock counts.
                return ResourceManager.GetString("e2715", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Fracht gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e2716 {
            get {
                // This key has the same preview as e2663. Callers that log the key alongside the
                // text keep the two cases distinguishable.
                return ResourceManager.GetString("e2716", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target-ID kann nicht ermittelt werden.
        ///Ursache: .
        /// </summary>
        internal static string e2717 {
            get {
                // The text comes back whether or not a target ID can be determined; the getter
                // looks up nothing but the key.
                return ResourceManager.GetString("e2717", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_SourceDevice kann nicht ermittelt werden.
        ///Ursache: .
        /// </summary>
        internal static string e2718 {
            get {
                // The identifier in the text appears with its underscore as stored; nothing maps
                // it to a friendlier name.
                return ResourceManager.GetString("e2718", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es wurden keine sendbaren Daten gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e2719 {
            get {
                // Whether any data can be sent is judged elsewhere; this message is fixed text.
                return ResourceManager.GetString("e2719", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die ID TARGET_SOURCE ist eindeutig zu ermitteln..
        ///Ursache: .
        /// </summary>
        internal static string e2720 {
            get {
                // The ID name in capitals is part of the sentence. Renaming that ID in code leaves
                // this stored text unchanged.
                return ResourceManager.GetString("e2720", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das RCA Programm hat zu viel ungültige Datensätze in demselben Prozess gefunden.
        ///Cause: .
        /// </summary>
        internal static string e2721 {
            get {
                // The message does not say how many records were invalid; the getter neither
                // receives nor derives a count.
                return ResourceManager.GetString("e2721", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das RCA Programm hat etwas doppelte ungültige Datensätze in demselben Prozess gefunden.
        ///Cause: .
        /// </summary>
        internal static string e2722 {
            get {
                // The previews of e2683 and e2722 differ by one word. Callers must choose the key
                // by the kind of duplicate they found.
                return ResourceManager.GetString("e2722", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das RCA Programm nicht gestartet wird.
        ///Cause: .
        /// </summary>
        internal static string e2723 {
            get {
                // Reading this property does not try to start any program.
                return ResourceManager.GetString("e2723", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler beim RCAConfig.xml Lesen.
        ///Cause: ReadTransactionFolders.
        /// </summary>
        internal static string e2724 {
            get {
                // The file name in the message is static text. If that configuration file is
                // renamed, the entry must be edited in the resources, not here.
                return ResourceManager.GetString("e2724", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Meldung aus dem zentralen Warenkorb erhalten.
        ///Ursache: .
        /// </summary>
        internal static string e2725 {
            get {
                // The lookup is independent of any message flow; no central cart is contacted.
                return ResourceManager.GetString("e2725", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meldung aus dem zentralen Warenkorbtransport konnte nicht umgesetzt werden.
        ///Ursache: .
        /// </summary>
        internal static string e2726 {
            get {
                // The message gives no detail about the failed notification. Callers must append
                // any identifier.
                return ResourceManager.GetString("e2726", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Einige ungültigen Proben. Sie existieren in DB nicht.
        ///Cause: .
        /// </summary>
        internal static string e2727 {
            get {
                // The invalid samples are not listed in the text, and the getter has no input from
                // which to list them.
                return ResourceManager.GetString("e2727", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End of the current batch not achived..
        ///Ursache: .
        /// </summary>
        internal static string e275 {
            get {
                // "e275" follows "e2727" because its fourth character "5" is greater than "2".
                return ResourceManager.GetString("e275", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Batch aktiv.
        ///Ursache: .
        /// </summary>
        internal static string e276 {
            get {
                // No batch state is read. The same text comes back whether or not a batch is
                // active.
                return ResourceManager.GetString("e276", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kein Transportmedium entdeckt .
        ///Ursache: .
        /// </summary>
        internal static string e277 {
            get {
                // Any trailing spaces in the stored text come back with the value. Trim in the
                // caller if the layout matters.
                return ResourceManager.GetString("e277", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lesen einer XML-Datei fehlgeschlagen .
        ///Ursache: .
        /// </summary>
        internal static string e278 {
            get {
                // This text does not name the XML file that failed, and the getter reads no XML.
                return ResourceManager.GetString("e278", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for error e28.
        /// </summary>
        internal static string e28 {
            get {
                // Another key with no preview text. Its content, and even its presence, depend on
                // the resources alone; a missing entry gives null.
                return ResourceManager.GetString("e28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updateversuch der lokalen Datenbank fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e282 {
            get {
                // This property only describes a local database update and does no database
                // access.
                return ResourceManager.GetString("e282", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültiger Eingabeparameter .
        ///Ursache: .
        /// </summary>
        internal static string e288 {
            get {
                // e263 and e288 both report invalid parameters under separate keys. Which text
                // appears depends only on which property the caller reads.
                return ResourceManager.GetString("e288", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for error e29.
        /// </summary>
        internal static string e29 {
            get {
                // e29 has no preview either. To check its wording, look at the resources for each
                // culture, since this code holds none of it.
                return ResourceManager.GetString("e29", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Proben.
        ///Ursache: .
        /// </summary>
        internal static string e298 {
            get {
                // This is the plain invalid-samples message. e310 and e2727 carry more specific
                // sample texts under their own keys.
                return ResourceManager.GetString("e298", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programmstart nur in einem Rechenzentrum erlaubt.
        ///Ursache: .
        /// </summary>
        internal static string e299 {
            get {
                // The getter does not enforce the rule stated in this message.
                return ResourceManager.GetString("e299", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finalisierungsvorgang nicht vollständig abgeschlossen. Bitte noch mal versuchen..
        /// </summary>
        internal static string e2999 {
            get {
                // Unlike most entries, this preview has no cause line. Splitting the value on a
                // line break may yield only one part.
                return ResourceManager.GetString("e2999", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beim Darstellungsvorgang ist ein Fehler aufgetreten, bitte noch mal versuchen..
        /// </summary>
        internal static string e3 {
            get {
                // "e3" follows "e2999" because its second character "3" is greater than "2". Like
                // e2999, its preview has no cause line.
                return ResourceManager.GetString("e3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Waagenspezifikation.
        ///Ursache: .
        /// </summary>
        internal static string e30 {
            get {
                // "e3" and "e30" are unrelated keys; the lookup never treats one as a prefix of
                // the other.
                return ResourceManager.GetString("e30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Proben-In-ID.
        ///Ursache: .
        /// </summary>
        internal static string e300 {
            get {
                // The invalid sample ID is not part of the text. Callers supply it if it should be
                // shown.
                return ResourceManager.GetString("e300", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Account ungültig. z. B. Sensor-User bei Start von Trigger in Siemens S7 - PLC.
        ///Ursache: .
        /// </summary>
        internal static string e3000 {
            get {
                // The example device named in the message is fixed text and does not reflect the
                // device actually in use.
                return ResourceManager.GetString("e3000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logout hat nicht funktioniert.
        ///Ursache: .
        /// </summary>
        internal static string e3001 {
            get {
                // Reading this property changes no session state; it neither logs in nor logs out.
                return ResourceManager.GetString("e3001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neuer Benutzer ändert sich auf aktuellen Benutzer.
        ///Ursache: .
        /// </summary>
        internal static string e3002 {
            get {
                // The message describes a user switch but holds no user names, and the getter
                // cannot fill them in.
                return ResourceManager.GetString("e3002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sprachbuildup nicht möglich.
        ///Ursache: .
        /// </summary>
        internal static string e3003 {
            get {
                // Even when the language setup this message reports has failed, the lookup still
                // goes through resourceCulture and its fallbacks. The text may therefore come back
                // in the neutral language.
                return ResourceManager.GetString("e3003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAINT C han been closed due to network error. Please restart SAINT C. <;MAC>.
        ///Ursache: .
        /// </summary>
        internal static string e3004 {
            get {
                // The token in angle brackets is returned verbatim; no value is substituted into
                // it here.
                return ResourceManager.GetString("e3004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-ID kann nicht neu angelegt werden, da sie bereits in der Datenbank existiert.
        ///Ursache: .
        /// </summary>
        internal static string e3005 {
            get {
                // This key covers the case where the source ID already exists; e3006 covers the
                // case where it does not. Callers pick the key by the result of their check.
                return ResourceManager.GetString("e3005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Source-ID - existiert in der Datenbank nicht.
        ///Ursache: .
        /// </summary>
        internal static string e3006 {
            get {
                // The returned text is the same for every source ID checked.
                return ResourceManager.GetString("e3006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to bereits eine Recipe-Datei für diese Proben-ID in Batch. Daten causion.
        ///Ursache: .
        /// </summary>
        internal static string e3007 {
            get {
                // Changes to this wording are made in each culture's resources; the getter carries
                // no text of its own.
                return ResourceManager.GetString("e3007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine abholbare Transport-Batch gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e3008 {
            get {
                // A null result can only come from a missing entry; the getter never supplies
                // default text of its own.
                return ResourceManager.GetString("e3008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datenspeicherung nicht möglich, da noch nicht zuwiesene Objekte vorhanden sind.
        ///Ursache: .
        /// </summary>
        internal static string e3009 {
            get {
                // Unassigned objects are not counted, and the message gives no number.
                return ResourceManager.GetString("e3009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recipe existiert bereits für Source-ID und Target-ID.
        ///Ursache: .
        /// </summary>
        internal static string e301 {
            get {
                // "e301" follows "e3009" because its fourth character "1" is greater than "0".
                return ResourceManager.GetString("e301", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML-Parsingfehler: Rubrik nicht gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e3010 {
            get {
                // The section that was not found is not named in the text.
                return ResourceManager.GetString("e3010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es existieren noch Rohrpost-Transporte für die Charge.
        ///Ursache: .
        /// </summary>
        internal static string e3011 {
            get {
                // This getter does not look up remaining transports; it only returns the fixed
                // message.
                return ResourceManager.GetString("e3011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximale Anzahl von Anmeldeversuchen erreicht.
        ///Ursache: .
        /// </summary>
        internal static string e3012 {
            get {
                // The maximum number of login attempts is not in the text, and this code neither
                // reads nor enforces it.
                return ResourceManager.GetString("e3012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige(r) Freigabedatei(-en).
        ///Ursache: .
        /// </summary>
        internal static string e3013 {
            get {
                // The text covers one or more files in a single wording; the getter does not
                // choose singular or plural.
                return ResourceManager.GetString("e3013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-ID ist nicht für RCA-Kommunikation freigegeben.
        ///Ursache: .
        /// </summary>
        internal static string e3014 {
            get {
                // No release status is checked; every caller gets the same message.
                return ResourceManager.GetString("e3014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RCA-Datei nicht gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e3015 {
            get {
                // The name of the missing file is not included; callers add it if needed.
                return ResourceManager.GetString("e3015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Komprimiervorgang läuft momentan - "Warten, bis die andere Aktivität beendet ist.".
        ///Ursache: .
        /// </summary>
        internal static string e3016 {
            get {
                // The quotation marks around the second part are part of the stored string, not
                // added by this code.
                return ResourceManager.GetString("e3016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch wird bereits abgeschlossen.
        ///Ursache: Versuch der mehrfachen Batch-Beendigung.
        /// </summary>
        internal static string e3017 {
            get {
                // This cause line explains the repeated-close case. A caller that shows only the
                // first line drops that explanation.
                return ResourceManager.GetString("e3017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler beim Lesen des Source-Satzes aus der Datenbank.
        ///Ursache: .
        /// </summary>
        internal static string e3018 {
            get {
                // No database record is read; only the text is fetched.
                return ResourceManager.GetString("e3018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RCA-Konfigurationsdatei nicht gefunden.
        ///Ursache: .
        /// </summary>
        internal static string e3019 {
            get {
                // The message does not include the configuration file path. Callers add it if
                // needed.
                return ResourceManager.GetString("e3019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Batches zur Closing/Blockung zur Verfügung.
        ///Ursache: .
        /// </summary>
        internal static string e302 {
            get {
                // "e302" follows "e3019" because its fourth character "2" is greater than "1".
                // File order does not affect lookup.
                return ResourceManager.GetString("e302", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Ungültige Empfangsmeldung (nur einmal für Freigabe).".
        ///Ursache: .
        /// </summary>
        internal static string e3020 {
            get {
                // In the preview the whole message is wrapped in quotation marks. Any such quotes
                // in the stored value come back unchanged.
                return ResourceManager.GetString("e3020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximale Warenkorbanzahl erreicht.
        ///Ursache: .
        /// </summary>
        internal static string e3021 {
            get {
                // The message states no limit, and this code checks none.
                return ResourceManager.GetString("e3021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-ID ohne Recipe.
        ///Ursache: .
        /// </summary>
        internal static string e3022 {
            get {
                // The source ID that lacks a recipe is not named. Callers supply it.
                return ResourceManager.GetString("e3022", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Freigabe für VDLfile.
        ///Ursache: Empfangene VDL-Datei kann nicht auf Freigabe geprüft werden. .
        /// </summary>
        internal static string e3023 {
            get {
                // This cause line says what could not be checked. It is returned with the message
                // as one string.
                return ResourceManager.GetString("e3023", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trace path name is empty.
        ///Ursache: Trace path name is empty. Trace folder can not be created..
        /// </summary>
        internal static string e3029 {
            get {
                // The message line and the cause line largely repeat each other, and both come
                // back in the one string.
                return ResourceManager.GetString("e3029", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kein exklusiver Zugriff auf Netzwerkpfad \\xxx mehr möglich.
        ///Ursache: .
        /// </summary>
        internal static string e303 {
            get {
                // The network path in the text starts with two backslashes followed by xxx. The
                // getter returns those characters verbatim, with no substitution.
                return ResourceManager.GetString("e303", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot compute md5 value of "xxx" because this file is in used by /system.
        ///Cause: Hw system reads data from this file..
        /// </summary>
        internal static string e3037 {
            get {
                // The quoted file name in this text is the literal xxx; the getter inserts no file
                // name.
                return ResourceManager.GetString("e3037", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot compare md5 value "xxx" and current_mc_name for this SUPPLIER_ALID because they have different length..
        ///Cause: Compared md5 values have different length..
        /// </summary>
        internal static string e3039 {
            get {
                // The length comparison described in the message is not done here; the getter
                // compares nothing.
                return ResourceManager.GetString("e3039", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige VDA-File-ID wird angezeigt.
        ///Ursache: Ungültige VDADatein. .
        /// </summary>
        internal static string e304 {
            get {
                // The message contains only fixed wording; no file ID is added to the returned
                // text.
                return ResourceManager.GetString("e304", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By fetching SUPPLIER_ALIAS from Database the result was considered to be unsatisfactory and needs to be verified..
        ///Cause: May indicate that the XML file is not compliant with what is found in the DB. The values in the XML file will be used for processing..
        /// </summary>
        internal static string e3040 {
            get {
                // The cause line describes falling back to the XML values. This getter only
                // carries that explanation and performs no fallback itself.
                return ResourceManager.GetString("e3040", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error occured when querying SUPPLIER_ALIAS from Database.
        ///Cause: Program hmay not continue..
        /// </summary>
        internal static string e3046 {
            get {
                // No alias is queried here, so reading this property cannot fail for database
                // reasons.
                return ResourceManager.GetString("e3046", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Namens-Conflict - exe-File not found!.
        ///Ursache: Namens-Conflict - exe-File not found!. .
        /// </summary>
        internal static string e305 {
            get {
                // The message line and the cause line carry the same words, and both come back in
                // one string.
                return ResourceManager.GetString("e305", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Konfigurationsdatei kann nicht identifiziert werden.
        ///Cause: MACHINE_CONFIG MDEF_BCR null in Read_Table_SourceMC() .
        /// </summary>
        internal static string e3050 {
            get {
                // The cause line names a table, a field and a method as fixed text, which does not
                // change when those are renamed in code.
                return ResourceManager.GetString("e3050", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Netzwerkübergreifende Commands sind nicht zugelassen.
        ///Ursache: .
        /// </summary>
        internal static string e3052 {
            get {
                // The restriction stated in this message is not applied by this code.
                return ResourceManager.GetString("e3052", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gesuchte Batch nicht gefunden.
        ///Ursache: Ungültige Batchnummer. .
        /// </summary>
        internal static string e3054 {
            get {
                // The text does not include the batch number that was sought; the cause line gives
                // the reason only in general terms.
                return ResourceManager.GetString("e3054", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Warenkorb-ID.
        ///Ursache: .
        /// </summary>
        internal static string e3055 {
            get {
                // The cart ID that failed is not part of the returned text.
                return ResourceManager.GetString("e3055", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warenkorb nicht für die Charge bekannt.
        ///Ursache: .
        /// </summary>
        internal static string e3056 {
            get {
                // e2550 and e3056 have close previews under separate keys. Callers choose by
                // property, not by text.
                return ResourceManager.GetString("e3056", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei nicht auf Source-Truck verfuegbar.
        ///Ursache: .
        /// </summary>
        internal static string e3057 {
            get {
                // Reading this property does not test whether any file is available.
                return ResourceManager.GetString("e3057", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler beim Lesen der Source-Truck-Freigabe.
        ///Ursache: .
        /// </summary>
        internal static string e3058 {
            get {
                // No release data is read; the text only reports that reading it failed.
                return ResourceManager.GetString("e3058", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Senden nicht möglich, wenn kein RCASend aktiv ist.
        ///Ursache: .
        /// </summary>
        internal static string e3059 {
            get {
                // This property does not check whether a send process is active.
                return ResourceManager.GetString("e3059", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Additonal Parameter im Transportgrund.
        ///Ursache: .
        /// </summary>
        internal static string e306 {
            get {
                // "e306" follows "e3059" because its fourth character "6" is greater than "5".
                return ResourceManager.GetString("e306", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Credit Identifer wird von PLC nicht empfangen.
        ///Cause: .
        /// </summary>
        internal static string e3060 {
            get {
                // No controller is queried. The text comes back whether or not the identifier
                // arrived.
                return ResourceManager.GetString("e3060", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plate not accepted!.
        ///Cause: Plate is not equal to correct Plate.
        ///.
        /// </summary>
        internal static string e3061 {
            get {
                // The preview shows a line break before the final period of the cause line, so the
                // stored value may hold three lines. Split it with that in mind.
                return ResourceManager.GetString("e3061", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Muss im Initialisierungszustand beginnen.
        ///Cause: ."
        ///
        ///
        ///
        /// </summary>
        internal static string e3062 {
            get {
                // The preview shows blank lines after the cause line. Any stored line breaks come
                // back unchanged, so callers should trim trailing white space if they want a
                // compact message.
                return ResourceManager.GetString("e3062", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Antwort ohne Request (aufgrund von Timeout zu spät).
        ///Cause: [Timeout ist 90s für Request und Response]
        ///
        ///
        /// </summary>
        internal static string e3063 {
            get {
                // The 90 s figure in the cause line is literal text. The getter neither reads nor
                // applies any timeout.
                return ResourceManager.GetString("e3063", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei konnte nicht geschrieben oder gelesen werden.
        ///Cause: .
        /// </summary>
        internal static string e3064 {
            get {
                // The message covers both read and write failures; the getter cannot say which one
                // occurred.
                return ResourceManager.GetString("e3064", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Credit Identifer der PLC keine Übereinstimmung mit dem des Bedieners hat.
        ///Cause: .
        /// </summary>
        internal static string e3065 {
            get {
                // No identifiers are compared by this property; it only returns the mismatch
                // message.
                return ResourceManager.GetString("e3065", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to einer der Werte des Bedieners stimmt nicht mit der PLC überein.
        ///Cause: ."
        ///
        ///
        ///
        /// </summary>
        internal static string e3066 {
            get {
                // As with e3062, blank lines after the cause line are part of the stored value and
                // come back untrimmed.
                return ResourceManager.GetString("e3066", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei ist zu groß.
        ///Ursache: .
        /// </summary>
        internal static string e307 {
            get {
                // No size limit is stated or checked here.
                return ResourceManager.GetString("e307", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nevo Datei: loadPLCFile.
        ///Cause: -> Korrekte XML, sofern NEVOLINE.XML nicht vorhanden ist.
        ///-> Prüfung, dass in der XML nur Charactere sind, die auch in SAINT oder PCEXTERNAL vorkommen.
        ///1)SAINT: C:\SAINT\WTM\Sys\NEVOLINE.XML
        ///Wenn NEVOLINE.XML in dem Ordner ist, liest SAINT die Datei immer eins nach der anderen und zwar genauso, wie die Datei in NEVOLINE.XML geschrieben ist.
        ///2) PCEXTERNAL:..\saintPlc\sys
        ///Pcexternal erstellt aus NevoScript.ctl eine NEVOLINE.XML. .
        /// </summary>
        internal static string e3070 {
            get {
                // This value spans many lines, including file paths with backslashes. It comes
                // back as one string, and the getter neither reads nor checks those paths.
                return ResourceManager.GetString("e3070", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bleiben im Idle Zustand ohne zu zählen (das Rack ist in der falschen Richtung).
        ///Cause: . 
        ///
        ///
        /// </summary>
        internal static string e3071 {
            get {
                // Reading this property triggers no state change or counting; the text only
                // describes one.
                return ResourceManager.GetString("e3071", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bleiben im Idle Zustand (die Gegenprüfung war nicht erfolgreich).
        ///Cause: .
        ///
        ///
        ///
        /// </summary>
        internal static string e3072 {
            get {
                // Trailing blank lines in the stored value come back as well.
                return ResourceManager.GetString("e3072", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ein Fehler tritt in der Commitment Berechnung auf. Etwas Wichtiges passiert in diesem Abkommen, die berechnung wird wiederholt.
        ///Cause: .
        ///
        ///
        ///
        /// </summary>
        internal static string e3073 {
            get {
                // e3073 and e3074 differ in whether the calculation is repeated. Callers choose
                // the key that matches what they actually did.
                return ResourceManager.GetString("e3073", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ein Fehler tritt in der Commitment Berechnung auf. Etwas Wichtiges passiert in diesem Abkommen, die Berechung wird nicht wiederholt, die CRC Flag wird als "0" gesetzt.
        ///Cause: .
        ///
        ///
        /// </summary>
        internal static string e3074 {
            get {
                // The CRC flag value of 0 in this text is literal; the getter sets no flag.
                return ResourceManager.GetString("e3074", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der EinHunder Takt handshake zeichen fehler, die Schnittstelle schreibt jeden Sekunde,ergebnis "false", wenn jede Sekunde zum Spätanfang kommt.
        ///Cause: Es gibt nur "km_target" verwendet. Wenn wir das Programm auf dem Arbeitnehmer laufen, werden wir eine false. 
        /// </summary>
        internal static string e3075 {
            get {
                // No handshake is performed; the getter only returns a description of one.
                return ResourceManager.GetString("e3075", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beim Upload in PLC-Tracking wurden inkonsistente Rückgabewerte gefunden.
        ///Cause: dzipFile, dzipDir, md5File muss der gleiche Wert wie in PLC_FCT_INTERFACE sein.
        ///Wenn die Rückgabewerte in Stream und APP systemPLC.UploadPLCFileTrace(...) gefunden sind, sind Es inkonsistent. .
        /// </summary>
        internal static string e3076 {
            get {
                // e3076 to e3080 share the same cause wording apart from the method named. Choose
                // the key that matches the transfer direction and the call made.
                return ResourceManager.GetString("e3076", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beim Upload wurden inkonsistente Rückgabewerte gefunden.
        ///Cause: dzipFile, dzipDir, md5File muss der gleiche Wert wie in PLC_FCT_INTERFACE sein.
        ///Wenn die Rückgabewerte in Stream und APP systemPLC.UploadPLCFile(...) gefunden sind, sind Es inkonsistent. .
        /// </summary>
        internal static string e3077 {
            get {
                // The method name in the cause line is plain text and is never called.
                return ResourceManager.GetString("e3077", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beim DownLoad in PLC1200 wurden inkonsistente Rückgabewerte gefunden.
        ///Cause: dzipFile, dzipDir, md5File muss der gleiche Wert wie in PLC_FCT_INTERFACE sein.
        ///Wenn die Rückgabewerte in Stream und APP systemPLC.DownloadPLCFile1200(...) gefunden sind, sind Es inkonsistent. .
        /// </summary>
        internal static string e3078 {
            get {
                // The values listed in the cause line are not compared here.
                return ResourceManager.GetString("e3078", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beim Download wurden inkonsistente Rückgabewerte gefunden.
        ///Cause: dzipFile, dzipDir, md5File muss der gleiche Wert wie in PLC_FCT_INTERFACE sein.
        ///Wenn die Rückgabewerte in Stream und APP systemPLC.UploadPLCFile1200(...) gefunden sind, sind Es inkonsistent. .
        /// </summary>
        internal static string e3079 {
            get {
                // Long multi-line values like this one come back whole. Any shortening for display
                // is up to the caller.
                return ResourceManager.GetString("e3079", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Freigabedatei.
        ///Ursache: userAlias auf der Source-Maschine = userAlias auf der Source-Maschine? .
        /// </summary>
        internal static string e308 {
            get {
                // "e308" follows "e3079" because its fourth character "8" is greater than "7", and
                // it precedes "e3080" because it is a prefix of that key.
                return ResourceManager.GetString("e308", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beim Upload wurden inkonsistente Rückgabewerte gefunden.
        ///Cause: dzipFile, dzipDir, md5File muss der gleiche Wert wie in PLC_FCT_INTERFACE sein.
        ///Wenn die Rückgabewerte in Stream  und APP systemPLC.UploadPLCFile(...) gefunden sind, sind Es inkonsistent. .
        /// </summary>
        internal static string e3080 {
            get {
                // e3077 and e3080 have almost the same preview. Only the key tells them apart in
                // logs.
                return ResourceManager.GetString("e3080", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei nicht im Windowsverzeichnis.
        ///Ursache: .
        /// </summary>
        internal static string e3081 {
            get {
                // This getter inspects no directory.
                return ResourceManager.GetString("e3081", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lookup, Parameter, mögliche Turn-Werte bei dem Code war nicht in Parameter vor erlaubt..
        ///Ursache: .
        /// </summary>
        internal static string e3082 {
            get {
                // The wording is returned as stored. Edits belong in the resource data for each
                // culture.
                return ResourceManager.GetString("e3082", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Komprimierung noch nicht durchgeführt - Query noch nicht gestartet..
        ///Ursache: .
        /// </summary>
        internal static string e3083 {
            get {
                // e3083 and e3129 describe compression not yet run and compression already done.
                // Callers pick the key by the state they found.
                return ResourceManager.GetString("e3083", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interner Fehler, ungültiges Kommando..
        ///Ursache: .
        /// </summary>
        internal static string e3084 {
            get {
                // The invalid command is not named in the message.
                return ResourceManager.GetString("e3084", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configurationsdatei nicht gefunden.
        ///Cause: DB nach Type gefragt und keinen Rückgabewert dazu gefunden.
        ///Checking ob MACHINE_CONFIG einen Eintrag hat. Wenn kein Eintrag gefunden ist beim Ausgeben -.
        /// </summary>
        internal static string e3085 {
            get {
                // The cause line describes a database check. No such check runs when this property
                // is read.
                return ResourceManager.GetString("e3085", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No download denied files found.
        ///Ursache: daB-Datei dabei, Prüfung abgelehnter Proben werden wegsortiert oder Proben werden überhaupt nicht in das Tresor gesendet.
        /// </summary>
        internal static string e3087 {
            get {
                // e3087 to e3090 cover four kinds of download file. Each has its own key and is
                // fetched independently.
                return ResourceManager.GetString("e3087", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No download accepted files found.
        ///Ursache: daA-Datei dabei.
        /// </summary>
        internal static string e3088 {
            get {
                // The file-kind marker in the cause line is text only; no files are searched.
                return ResourceManager.GetString("e3088", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No correction download files found.
        ///Ursache: c-Datei dabei.
        /// </summary>
        internal static string e3089 {
            get {
                // Reading this property does not scan for correction files.
                return ResourceManager.GetString("e3089", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültiges SC-Format(s).
        ///Ursache: .
        /// </summary>
        internal static string e309 {
            get {
                // "e309" sorts after "e3089" because its fourth character "9" is greater than "8",
                // and before "e3090" because it is a prefix of that key.
                return ResourceManager.GetString("e309", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No download completion files found.
        ///Ursache: file ID be81 und file ID 0015.
        /// </summary>
        internal static string e3090 {
            get {
                // The getter does not interpret the file IDs in the cause line; they are returned
                // as literal text.
                return ResourceManager.GetString("e3090", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kann Stream-Bestätigung nicht redigiren.
        ///Ursache: .
        /// </summary>
        internal static string e3091 {
            get {
                // No stream confirmation is touched; only text is returned.
                return ResourceManager.GetString("e3091", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copying file failed.
        ///Ursache: Kopieren der Datei ist fehlgeschlagen..
        /// </summary>
        internal static string e3092 {
            get {
                // The English message line and the German cause line come back together as one
                // value.
                return ResourceManager.GetString("e3092", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quelldatei ist sperrt, kann nicht kopiert weden.
        ///Ursache: Wenn source rack und target rack in demselben Ordner danach sucht, kann recipe file nicht kopiert. werden.
        ///Weil source rack und target rack in demselben Ordner, wofür muss Quellrecipe vorher gelöscht werden..
        /// </summary>
        internal static string e3093 {
            get {
                // The multi-line cause explains a locked source. The getter returns it untouched
                // and deletes or copies no file.
                return ResourceManager.GetString("e3093", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quelldatei nicht gefunden.
        ///Ursache: Fehler beim Kopieren der Recipe .
        /// </summary>
        internal static string e3094 {
            get {
                // This property describes recipe copying but does not perform it.
                return ResourceManager.GetString("e3094", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sekundäre Ziel übereinstimmen mit einer primären.
        ///Ursache: .
        /// </summary>
        internal static string e3095 {
            get {
                // No destinations are compared here; the property returns text only.
                return ResourceManager.GetString("e3095", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Zielinformation .
        ///Ursache: DestinationSet war null or empty..
        /// </summary>
        internal static string e3096 {
            get {
                // The cause line mentions a null or empty destination set. The getter itself takes
                // no destination set.
                return ResourceManager.GetString("e3096", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige angebotene Job-Batch.
        ///Ursache: .
        /// </summary>
        internal static string e3098 {
            get {
                // The offered job batch is not identified in the text.
                return ResourceManager.GetString("e3098", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Proben-ID.
        ///Ursache: SampleID ist '0', '.', 'x' or ' ' .
        /// </summary>
        internal static string e3099 {
            get {
                // The characters listed in the cause line are quoted text. The getter checks no
                // sample ID against them.
                return ResourceManager.GetString("e3099", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ungültige Zieldatei: Zieldatei ist kein SC-Datein.
        ///Ursache: .
        /// </summary>
        internal static string e31 {
            get {
                // "e31" follows "e3099" because its third character "1" is greater than "0". This
                // shows how short keys interleave with longer ones.
                return ResourceManager.GetString("e31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine gültigen Proben im Warenkorb.
        ///Ursache: .
        /// </summary>
        internal static string e310 {
            get {
                // e310 is the general form. e298 and e2727 are other sample messages with their
                // own keys.
                return ResourceManager.GetString("e310", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Lieferung angeboten.
        ///Cause: SelectCarrierShipment: Try fetch available shipment for an invalid BatchId!.
        /// </summary>
        internal static string e3100 {
            get {
                // The method name and the batch ID wording in the cause line are fixed text.
                return ResourceManager.GetString("e3100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finalisierungsversuch - Alle Lieferungen nicht verpackt worden.
        ///Cause: e_wise = 0.
        /// </summary>
        internal static string e3102 {
            get {
                // The variable name and the 0 in the cause line are literal; no variable is read.
                return ResourceManager.GetString("e3102", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültiger Warenkorb ist aufgefordert.
        ///Ursache: Der Warenkorb ist mit unterschiedlichen Chargen gemischt.
        ///Überprüfung, ob die Charge ID's des Warenkorbs mit der CurrentBatchID gleich ist.
        ///Wenn nicht, ist ungültige Charge-ID. .
        /// </summary>
        internal static string e3103 {
            get {
                // The cause line describes a comparison with the current batch ID. The getter does
                // not perform it and has no access to any batch ID.
                return ResourceManager.GetString("e3103", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kein Transporttyp und/oder -grund angegeben.
        ///Ursache: SysApi.GetTransportType ruft SysSQL und bekommt keine TransportType..
        /// </summary>
        internal static string e3106 {
            get {
                // The method names in the cause line are text only and are never called.
                return ResourceManager.GetString("e3106", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kein Tube führt bei der Klappe an.
        ///Cause: Wenn Operator nicht funktioniert und "e_counter_of_sent_samples" 0 ist.
        /// </summary>
        internal static string e3107 {
            get {
                // The counter name and its 0 value in the cause line are literal text.
                return ResourceManager.GetString("e3107", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stream 4546 - Botschaft des Artikels (Code ist falsch).
        ///Cause: Steam: 4546 ist freigelassen. Wenn MDEF_TYPE Wert nicht in einem der folgenden Wert ist, ist freilassen, gibt es Fehler.
        ///waterr(Stream - Nachricht)、wageisenabled(1(Ja),0 (Nein))、waterrsent(waterr sind gesendet:JA->1):..
        /// </summary>
        internal static string e3108 {
            get {
                // The numbers and names in this long cause text are returned verbatim; no stream
                // or field is read.
                return ResourceManager.GetString("e3108", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Headerdatei ist undefiniert.
        ///Ursache: .
        /// </summary>
        internal static string e311 {
            get {
                // "e311" follows "e3108" because its fourth character "1" is greater than "0".
                return ResourceManager.GetString("e311", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kurzbezeichnung für Country ist in VPI-XML nicht enthalten.
        ///Ursache: Die Datei VPILoadCountryCode überprüfen.
        ///
        ///Wenn nichts gefunden hat, ist es unwahrscheinlich einen Warenkorb zu verarbeiten.
        ///Die "Loop"-Funktion wird zurückgegeben. .
        /// </summary>
        internal static string e3111 {
            get {
                // The cause text contains an empty line. Splitting on single line breaks yields an
                // empty element at that point.
                return ResourceManager.GetString("e3111", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eine rawHeader ist undefiniert.
        ///Ursache: Keine Transaktion endet als gültig. .
        /// </summary>
        internal static string e3112 {
            get {
                // The header name in the text is not resolved; it is simply part of the message.
                return ResourceManager.GetString("e3112", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nicht alle Datei haben identisch sc_manager_file_version_number.
        ///Ursache: nach Datei suchen, welche diese Version nummer hat. 
        /// </summary>
        internal static string e3114 {
            get {
                // The version number field named in the message is not checked against any file.
                return ResourceManager.GetString("e3114", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recipe-File fehlerhaft - Erste Zeile nicht die ersten 11 Buchstaben “SOURCETYPE”.
        ///Ursache: . 
        /// </summary>
        internal static string e312 {
            get {
                // The typographic quotation marks around the quoted word are returned as stored.
                // The getter reads no recipe file.
                return ResourceManager.GetString("e312", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mehrfaches Statusupdate beim Lesen der Antwort vom Server.
        ///Ursache: Mehrfache Prüfungen jeder Datei..
        /// </summary>
        internal static string e3120 {
            get {
                // This code neither counts nor prevents status updates.
                return ResourceManager.GetString("e3120", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Problem reenviar para destino .
        ///Ursache: Fehler, wenn Daten zu TARGET gesendet werden..
        /// </summary>
        internal static string e3121 {
            get {
                // The preview's message line is in yet another language. The getter checks no
                // language and returns whatever is stored for the culture.
                return ResourceManager.GetString("e3121", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Konnte nicht finish bearbeiten.
        ///Ursache: Mit dem Lesen des Archiv:(/SAINT/BDSReports/D_mmddyy) .
        /// </summary>
        internal static string e3124 {
            get {
                // The path pattern in the cause line is literal text; no date is filled in.
                return ResourceManager.GetString("e3124", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Komprimierung nicht mehr durchgeführt - Query schon erledigt.
        ///Ursache: .
        /// </summary>
        internal static string e3129 {
            get {
                // This is the counterpart of e3083: the getter returns the fixed text for the
                // already-done state.
                return ResourceManager.GetString("e3129", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zieldatei bereits vorhanden.
        ///Ursache: .
        /// </summary>
        internal static string e313 {
            get {
                // "e313" follows "e3129" because its fourth character "3" is greater than "2".
                return ResourceManager.GetString("e313", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kein Timestamp gefunden.
        ///Ursache: SysApi.SpecifELocalTimeStamp.
        /// </summary>
        internal static string e3130 {
            get {
                // No timestamp is read, and the method named in the cause line is never called.
                return ResourceManager.GetString("e3130", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-Rack ist nicht für den ausgewählten Transport Typ verfügbar.
        ///Ursache: .
        /// </summary>
        internal static string e3132 {
            get {
                // The selected transport type is not part of the text.
                return ResourceManager.GetString("e3132", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for error e314.
        /// </summary>
        internal static string e314 {
            get {
                // e314 has no preview text. The returned string, or null if the entry is absent,
                // comes entirely from the resources.
                return ResourceManager.GetString("e314", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logausgabe fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e3140 {
            get {
                // This text comes from the resources, not the log, so it is still available when
                // logging has failed.
                return ResourceManager.GetString("e3140", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stream: - Achtung: Aktion Status auf "BEENDEN" sich verändert.
        ///Ursache: Wo das Entfernen von Status und 0044 Telegramm gesendet wird, aber kein 3437 Telegramm vor.
        ///3437 Telegramm (Token Status, entweder Error oder Completed) sollte Status stoppen..
        /// </summary>
        internal static string e3141 {
            get {
                // The telegram numbers in the cause text are literal and are not interpreted here.
                return ResourceManager.GetString("e3141", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for error e315.
        /// </summary>
        internal static string e315 {
            get {
                // e315 has no preview text either; check the resources to see what message it
                // carries.
                return ResourceManager.GetString("e315", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while Stopping RCA Send Service.
        ///Cause: RCA_Send exe could not be stopped by service call..
        /// </summary>
        internal static string e3151 {
            get {
                // e3151 and e3152 differ only in which service they name. Reading either makes no
                // service call.
                return ResourceManager.GetString("e3151", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while Stopping RCA Poll Service.
        ///Cause: RCA_Poll exe could not be stopped by service call..
        /// </summary>
        internal static string e3152 {
            get {
                // The getter returns at once; it does not wait for any service to stop.
                return ResourceManager.GetString("e3152", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized string for error e316.
        /// </summary>
        internal static string e316 {
            get {
                // Like e314 and e315, e316 has no preview here, so the result depends wholly on
                // the stored entry.
                return ResourceManager.GetString("e316", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stream day ASAIN2 loss.
        ///Ursache: STREAM_DATE_TIME in DB gefunden wird und Status_ID ist bei 1 oder 6. 
        ///Wenn gar nichts gefunden ist, "ungefundene" anzeigen. .
        /// </summary>
        internal static string e3160 {
            get {
                // The status values named in the cause line are text only; no database lookup
                // takes place.
                return ResourceManager.GetString("e3160", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Streamdata no update.
        ///Cause: runningflag(class: ViewModelGenetator) ist "YES".
        ///Wenn es keine Aktualisierung von ASAIN25_SQL_TIME gibt, checkSQLTime ist "STOP TEST".
        ///Wenn es nicht die Aktualisierung von Datei wtmpolo.ini aus ".NET Interaktiv" gibt, Smart_RCA machte keine Operation..
        /// </summary>
        internal static string e3161 {
            get {
                // This cause text names classes, settings and files. All of them are part of the
                // message, and the getter reads none of them.
                return ResourceManager.GetString("e3161", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source_ID type 81/84 not found.
        ///Ursache: SQL-Abfrage nach Zieldatei und SourceID in der Tabelle: SOURCE_REQUEST wird umgesetzt.
        ///
        ///Wenn gar nichts gefunden ist, "ungefundene" anzeigen.
        ///Nach Antwort (Daten von SAINT-A) bestätigt werden. .
        /// </summary>
        internal static string e3162 {
            get {
                // Blank lines inside the cause text are kept, so display code should expect them.
                return ResourceManager.GetString("e3162", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Car ID nicht zugewiesen.
        ///Ursache: Route not in the database | Car ID Zero Problem | OID not reserved for ID.
        ///Crawler hat den Auftrag, die Qualität der Bauteile in die RA-Erfassung von Site/Labbetrieb zu finden.
        ///
        ///Wenn das Programm nicht run und Aktion ist FalseProben nehmen kann: Programm stop wenn es ist run..
        /// </summary>
        internal static string e3163 {
            get {
                // The cause line lists three reasons separated by vertical bars. They form one
                // string, and the getter does not split them.
                return ResourceManager.GetString("e3163", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EOM-Prüfung nicht bestanden.
        ///Cause: ERRORCODE -127:: ueberpd.
        /// </summary>
        internal static string e3164 {
            get {
                // The negative error code in the cause line is literal text, not a value derived
                // here.
                return ResourceManager.GetString("e3164", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Post Diameter. – Prüfsumme nicht passend.
        ///Cause: ERRORCODE -127:: ueberpd.
        /// </summary>
        internal static string e3165 {
            get {
                // e3164 and e3165 have the same cause line; only their message lines and keys
                // differ.
                return ResourceManager.GetString("e3165", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch No. 2 – delta off.
        ///Cause: .
        /// </summary>
        internal static string e3166 {
            get {
                // The switch number is part of the fixed text, not a parameter.
                return ResourceManager.GetString("e3166", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch No. 3 – delta off.
        ///Cause: .
        /// </summary>
        internal static string e3167 {
            get {
                // This entry matches e3166 except for the switch number. Each switch has its own
                // key rather than sharing one formatted message.
                return ResourceManager.GetString("e3167", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML-Parsingfehler: Ixtera Nummer ist "0".
        ///Ursache: XmlTagsCme nicht mehr als "0" in der Datein und nicht eindeutig.
        ///APP-Seite: Ixtera-Nummer ist "0". Scan-, Verarbeitung, nicht nur die Charge. .
        /// </summary>
        internal static string e3174 {
            get {
                // The quoted 0 in the message is literal; no number is read from any XML file.
                return ResourceManager.GetString("e3174", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quelle-Recipe files müssen die selber Source-ID (Nummer 21) und Source-Typ (Nummer 81 oder 82) haben.
        ///Ursache: CreateWithSourceID, MasterRuleID = 7 ist nur auf einer Quelle.
        ///Wenn es für Typ 81 ist, versucht das Programm das Source-Type 81 mit SystemPLC.CreateRecipeType.DS VON ZU BEARBEITEN.
        ///
        ///Ziel: Der Quelle hat dieselbe "Source-ID" und "NIO CODE" und "Source-Typ-81". Wenn gar nichts gefunden ist, ignoriert es. .
        /// </summary>
        internal static string e3175 {
            get {
                // The numbers in parentheses are part of the text; the getter checks no recipe.
                return ResourceManager.GetString("e3175", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei-Verlust nach der Erstellung von Ziel-Recipe-Files.
        ///Ursache: Das Programm sucht die Datei, FSO.FileExists von Source-Rack. Nicht existieren, es ist Fehler.
        ///Wenn existiert die Datei, aber kann nicht lesen, auch Fehler..
        /// </summary>
        internal static string e3176 {
            get {
                // The cause text describes a file-exists check, which this getter does not make.
                return ResourceManager.GetString("e3176", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source-Diäter - T-Eingang.
        ///Ursache: .
        /// </summary>
        internal static string e318 {
            get {
                // "e318" follows "e3176" because its fourth character "8" is greater than "7".
                return ResourceManager.GetString("e318", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Teleblock operative Überwachungsdienste. – Ausfall.
        ///Cause: Systemabfrage = "5".
        ///POLL-SAP ist besonders und einzigartig mit anderem System.
        ///DDSConstants.Systems = über 3 & werden nicht verwendet.
        ///
        ///
        ///Wenn nirgendwo anders benutzt und nur SampleID hat "System=5" ist Telegramm holen.
        ///Status im DB-Telegrammnummer ist ungleich 8 und wissen, dass das Dienstsystem aus dem letzten Telegramm kommt.
        ///(Prozedur WriteSTREAMrec). für Options in StreamState sind caseWriteStreamtele, caseReadStreamtele, caseReadStreamer, caseReadToster,caseReadTogerr, whereSysStreamtele, whereSysStreamer, whereSysStreamtoster und whereSysStreamtogerr..
        /// </summary>
        internal static string e3185 {
            get {
                // This is the longest value shown. Its many lines, blank ones included, come back
                // as one string that display code may need to wrap or shorten.
                return ResourceManager.GetString("e3185", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rahmen Abstand Leser.
        ///Cause: .
        /// </summary>
        internal static string e319 {
            get {
                // This short message with an English cause label is returned as stored.
                return ResourceManager.GetString("e319", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dateneingang fehlgeschlagen.
        ///Cause: .
        /// </summary>
        internal static string e32 {
            get {
                // "e32" follows "e319" because its third character "2" is greater than "1".
                return ResourceManager.GetString("e32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto-Clear Barcodeleser fehlgeschlagen.
        ///Ursache: .
        /// </summary>
        internal static string e320 {
            get {
                // No barcode reader is contacted.
                return ResourceManager.GetString("e320", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weckanruf via Process-Filter wird durch Traceprozess ignoriert.
        ///Ursache: .
        /// </summary>
        internal static string e3204 {
            get {
                // The process filter described in the text is not consulted; only the text is
                // returned.
                return ResourceManager.GetString("e3204", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Transaktions-ID.
        ///Ursache: .
        /// </summary>
        internal static string e321 {
            get {
                // The invalid transaction ID is not part of the message.
                return ResourceManager.GetString("e321", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transport Request failed.
        ///Cause: Continue rack data processing (not fatal, but major).
        ///TransportRequest.RequestToPiassTransCompleteRequest
        /// </summary>
        internal static string e3213 {
            get {
                // The cause text calls the condition not fatal and names a method. The getter
                // attaches no severity and calls no method.
                return ResourceManager.GetString("e3213", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data processing failed.
        ///Cause: .
        /// </summary>
        internal static string e3214 {
            get {
                // This generic processing-failure message is fetched like every other key, with no
                // link to the processing it reports.
                return ResourceManager.GetString("e3214", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Additional tube retrieval failed.
        ///Cause: Not fatal, might be a bug in the application, but that doesn't affect the data processing..
        /// </summary>
        internal static string e3215 {
            get {
                // The cause wording says the failure is not fatal. Callers decide how to handle
                // it, since this property returns text only.
                return ResourceManager.GetString("e3215", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Handshake fehlgeschlagen.
        ///Cause: peer to peer only.
        /// </summary>
        internal static string e3217 {
            get {
                // This entry's key is last in ordinal order. A new key that sorts after "e3217"
                // would go below this property to keep that order.
                return ResourceManager.GetString("e3217", resourceCulture);
            }
        }
    }
}
