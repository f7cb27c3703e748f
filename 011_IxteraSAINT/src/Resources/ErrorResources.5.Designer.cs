namespace Ixtera.SAINT.Resources {
    internal partial class ErrorResources {
        
        internal static string e0x80090321 {
            get {
                return ResourceManager.GetString("e0x80090321", resourceCulture);
            }
        }
        
        internal static string e0x80090322 {
            get {
                return ResourceManager.GetString("e0x80090322", resourceCulture);
            }
        }
        
        internal static string e0x80090324 {
            get {
                return ResourceManager.GetString("e0x80090324", resourceCulture);
            }
        }
        
        internal static string e0x80090325 {
            get {
                return ResourceManager.GetString("e0x80090325", resourceCulture);
            }
        }
        
        internal static string e0x80090326 {
            get {
                return ResourceManager.GetString("e0x80090326", resourceCulture);
            }
        }
        
        internal static string e0x80090327 {
            get {
                return ResourceManager.GetString("e0x80090327", resourceCulture);
            }
        }
        
        internal static string e0x80090328 {
            get {
                return ResourceManager.GetString("e0x80090328", resourceCulture);
            }
        }
        
        internal static string e0x80090329 {
            get {
                return ResourceManager.GetString("e0x80090329", resourceCulture);
            }
        }
        
        internal static string e0x80090330 {
            get {
                return ResourceManager.GetString("e0x80090330", resourceCulture);
            }
        }
        
        internal static string e0x80090331 {
            get {
                return ResourceManager.GetString("e0x80090331", resourceCulture);
            }
        }
        
        internal static string e0x80090332 {
            get {
                return ResourceManager.GetString("e0x80090332", resourceCulture);
            }
        }
        
        internal static string e0x80090333 {
            get {
                return ResourceManager.GetString("e0x80090333", resourceCulture);
            }
        }
        
        internal static string e0x80090334 {
            get {
                return ResourceManager.GetString("e0x80090334", resourceCulture);
            }
        }
        
        internal static string e0x80090335 {
            get {
                return ResourceManager.GetString("e0x80090335", resourceCulture);
            }
        }
        
        internal static string e0x80090336 {
            get {
                return ResourceManager.GetString("e0x80090336", resourceCulture);
            }
        }
        
        internal static string e0x80090337 {
            get {
                return ResourceManager.GetString("e0x80090337", resourceCulture);
            }
        }
        
        internal static string e0x80090338 {
            get {
                return ResourceManager.GetString("e0x80090338", resourceCulture);
            }
        }
        
        internal static string e0x80090339 {
            get {
                return ResourceManager.GetString("e0x80090339", resourceCulture);
            }
        }
        
        internal static string e0x8009033a {
            get {
                return ResourceManager.GetString("e0x8009033a", resourceCulture);
            }
        }
        
        internal static string e0x8009033b {
            get {
                return ResourceManager.GetString("e0x8009033b", resourceCulture);
            }
        }
        
        internal static string e0x8009033c {
            get {
                return ResourceManager.GetString("e0x8009033c", resourceCulture);
            }
        }
        
        internal static string e0x8009033d {
            get {
                return ResourceManager.GetString("e0x8009033d", resourceCulture);
            }
        }
        
        internal static string e0x8009033e {
            get {
                return ResourceManager.GetString("e0x8009033e", resourceCulture);
            }
        }
        
        internal static string e0x8009033f {
            get {
                return ResourceManager.GetString("e0x8009033f", resourceCulture);
            }
        }
        
        internal static string e0x80090340 {
            get {
                return ResourceManager.GetString("e0x80090340", resourceCulture);
            }
        }
        
        internal static string e0x80090341 {
            get {
                return ResourceManager.GetString("e0x80090341", resourceCulture);
            }
        }
        
        internal static string e0x80090342 {
            get {
                return ResourceManager.GetString("e0x80090342", resourceCulture);
            }
        }
        
        internal static string e0x80090343 {
            get {
                return ResourceManager.GetString("e0x80090343", resourceCulture);
            }
        }
        
        internal static string e0x80090345 {
            get {
                return ResourceManager.GetString("e0x80090345", resourceCulture);
            }
        }
        
        internal static string e0x80090346 {
            get {
                return ResourceManager.GetString("e0x80090346", resourceCulture);
            }
        }
        
        internal static string e0x80090347 {
            get {
                return ResourceManager.GetString("e0x80090347", resourceCulture);
            }
        }
        
        internal static string e0x80090348 {
            get {
                return ResourceManager.GetString("e0x80090348", resourceCulture);
            }
        }
        
        internal static string e0x80090349 {
            get {
                return ResourceManager.GetString("e0x80090349", resourceCulture);
            }
        }
        
        internal static string e0x80090350 {
            get {
                return ResourceManager.GetString("e0x80090350", resourceCulture);
            }
        }
        
        internal static string e0x80090351 {
            get {
                return ResourceManager.GetString("e0x80090351", resourceCulture);
            }
        }
        
        internal static string e0x80090352 {
            get {
                return ResourceManager.GetString("e0x80090352", resourceCulture);
            }
        }
        
        internal static string e0x80090353 {
            get {
                return ResourceManager.GetString("e0x80090353", resourceCulture);
            }
        }
        
        internal static string e0x80090354 {
            get {
                return ResourceManager.GetString("e0x80090354", resourceCulture);
            }
        }
        
        internal static string e0x80090355 {
            get {
                return ResourceManager.GetString("e0x80090355", resourceCulture);
            }
        }
        
        internal static string e0x80090356 {
            get {
                return ResourceManager.GetString("e0x80090356", resourceCulture);
            }
        }
        
        internal static string e0x80090357 {
            get {
                return ResourceManager.GetString("e0x80090357", resourceCulture);
            }
        }
        
        internal static string e0x80090358 {
            get {
                return ResourceManager.GetString("e0x80090358", resourceCulture);
            }
        }
        
        internal static string e0x80090359 {
            get {
                return ResourceManager.GetString("e0x80090359", resourceCulture);
            }
        }
        
        internal static string e0x8009035a {
            get {
                return ResourceManager.GetString("e0x8009035a", resourceCulture);
            }
        }
        
        internal static string e0x8009035b {
            get {
                return ResourceManager.GetString("e0x8009035b", resourceCulture);
            }
        }
        
        internal static string e0x8009035d {
            get {
                return ResourceManager.GetString("e0x8009035d", resourceCulture);
            }
        }
        
        internal static string e0x8009035e {
            get {
                return ResourceManager.GetString("e0x8009035e", resourceCulture);
            }
        }
        
        internal static string e0x8009035f {
            get {
                return ResourceManager.GetString("e0x8009035f", resourceCulture);
            }
        }
        
        internal static string e0x80090361 {
            get {
                return ResourceManager.GetString("e0x80090361", resourceCulture);
            }
        }
        
        internal static string e0x80090362 {
            get {
                return ResourceManager.GetString("e0x80090362", resourceCulture);
            }
        }
        
        internal static string e0x80090363 {
            get {
                return ResourceManager.GetString("e0x80090363", resourceCulture);
            }
        }
        
        internal static string e0x80090365 {
            get {
                return ResourceManager.GetString("e0x80090365", resourceCulture);
            }
        }
        
        internal static string e0x80090367 {
            get {
                return ResourceManager.GetString("e0x80090367", resourceCulture);
            }
        }
        
        internal static string e0x80090369 {
            get {
                return ResourceManager.GetString("e0x80090369", resourceCulture);
            }
        }
        
        internal static string e0x80091001 {
            get {
                return ResourceManager.GetString("e0x80091001", resourceCulture);
            }
        }
        
        internal static string e0x80091002 {
            get {
                return ResourceManager.GetString("e0x80091002", resourceCulture);
            }
        }
        
        internal static string e0x80091003 {
            get {
                return ResourceManager.GetString("e0x80091003", resourceCulture);
            }
        }
        
        internal static string e0x80091004 {
            get {
                return ResourceManager.GetString("e0x80091004", resourceCulture);
            }
        }
        
        internal static string e0x80091005 {
            get {
                return ResourceManager.GetString("e0x80091005", resourceCulture);
            }
        }
        
        internal static string e0x80091006 {
            get {
                return ResourceManager.GetString("e0x80091006", resourceCulture);
            }
        }
        
        internal static string e0x80091007 {
            get {
                return ResourceManager.GetString("e0x80091007", resourceCulture);
            }
        }
        
        internal static string e0x80091008 {
            get {
                return ResourceManager.GetString("e0x80091008", resourceCulture);
            }
        }
        
        internal static string e0x80091009 {
            get {
                return ResourceManager.GetString("e0x80091009", resourceCulture);
            }
        }
        
        internal static string e0x8009100a {
            get {
                return ResourceManager.GetString("e0x8009100a", resourceCulture);
            }
        }
        
        internal static string e0x8009100b {
            get {
                return ResourceManager.GetString("e0x8009100b", resourceCulture);
            }
        }
        
        internal static string e0x8009100c {
            get {
                return ResourceManager.GetString("e0x8009100c", resourceCulture);
            }
        }
        
        internal static string e0x8009100d {
            get {
                return ResourceManager.GetString("e0x8009100d", resourceCulture);
            }
        }
        
        internal static string e0x8009100e {
            get {
                return ResourceManager.GetString("e0x8009100e", resourceCulture);
            }
        }
        
        internal static string e0x8009100f {
            get {
                return ResourceManager.GetString("e0x8009100f", resourceCulture);
            }
        }
        
        internal static string e0x80091010 {
            get {
                return ResourceManager.GetString("e0x80091010", resourceCulture);
            }
        }
        
        internal static string e0x80091011 {
            get {
                return ResourceManager.GetString("e0x80091011", resourceCulture);
            }
        }
        
        internal static string e0x80092001 {
            get {
                return ResourceManager.GetString("e0x80092001", resourceCulture);
            }
        }
        
        internal static string e0x80092002 {
            get {
                return ResourceManager.GetString("e0x80092002", resourceCulture);
            }
        }
        
        internal static string e0x80092003 {
            get {
                return ResourceManager.GetString("e0x80092003", resourceCulture);
            }
        }
        
        internal static string e0x80092004 {
            get {
                return ResourceManager.GetString("e0x80092004", resourceCulture);
            }
        }
        
        internal static string e0x80092005 {
            get {
                return ResourceManager.GetString("e0x80092005", resourceCulture);
            }
        }
        
        internal static string e0x80092006 {
            get {
                return ResourceManager.GetString("e0x80092006", resourceCulture);
            }
        }
        
        internal static string e0x80092007 {
            get {
                return ResourceManager.GetString("e0x80092007", resourceCulture);
            }
        }
        
        internal static string e0x80092008 {
            get {
                return ResourceManager.GetString("e0x80092008", resourceCulture);
            }
        }
        
        internal static string e0x80092009 {
            get {
                return ResourceManager.GetString("e0x80092009", resourceCulture);
            }
        }
        
        internal static string e0x8009200a {
            get {
                return ResourceManager.GetString("e0x8009200a", resourceCulture);
            }
        }
        
        internal static string e0x8009200b {
            get {
                return ResourceManager.GetString("e0x8009200b", resourceCulture);
            }
        }
        
        internal static string e0x8009200c {
            get {
                return ResourceManager.GetString("e0x8009200c", resourceCulture);
            }
        }
        
        internal static string e0x8009200d {
            get {
                return ResourceManager.GetString("e0x8009200d", resourceCulture);
            }
        }
        
        internal static string e0x8009200e {
            get {
                return ResourceManager.GetString("e0x8009200e", resourceCulture);
            }
        }
        
        internal static string e0x8009200f {
            get {
                return ResourceManager.GetString("e0x8009200f", resourceCulture);
            }
        }
        
        internal static string e0x80092010 {
            get {
                return ResourceManager.GetString("e0x80092010", resourceCulture);
            }
        }
        
        internal static string e0x80092011 {
            get {
                return ResourceManager.GetString("e0x80092011", resourceCulture);
            }
        }
        
        internal static string e0x80092012 {
            get {
                return ResourceManager.GetString("e0x80092012", resourceCulture);
            }
        }
        
        internal static string e0x80092013 {
            get {
                return ResourceManager.GetString("e0x80092013", resourceCulture);
            }
        }
        
        internal static string e0x80092014 {
            get {
                return ResourceManager.GetString("e0x80092014", resourceCulture);
            }
        }
        
        internal static string e0x80092020 {
            get {
                return ResourceManager.GetString("e0x80092020", resourceCulture);
            }
        }
        
        internal static string e0x80092021 {
            get {
                return ResourceManager.GetString("e0x80092021", resourceCulture);
            }
        }
        
        internal static string e0x80092022 {
            get {
                return ResourceManager.GetString("e0x80092022", resourceCulture);
            }
        }
        
        internal static string e0x80092023 {
            get {
                return ResourceManager.GetString("e0x80092023", resourceCulture);
            }
        }
        
        internal static string e0x80092024 {
            get {
                return ResourceManager.GetString("e0x80092024", resourceCulture);
            }
        }
        
        internal static string e0x80092025 {
            get {
                return ResourceManager.GetString("e0x80092025", resourceCulture);
            }
        }
        
        internal static string e0x80092026 {
            get {
                return ResourceManager.GetString("e0x80092026", resourceCulture);
            }
        }
        
        internal static string e0x80092027 {
            get {
                return ResourceManager.GetString("e0x80092027", resourceCulture);
            }
        }
        
        internal static string e0x80092028 {
            get {
                return ResourceManager.GetString("e0x80092028", resourceCulture);
            }
        }
        
        internal static string e0x80092029 {
            get {
                return ResourceManager.GetString("e0x80092029", resourceCulture);
            }
        }
        
        internal static string e0x8009202a {
            get {
                return ResourceManager.GetString("e0x8009202a", resourceCulture);
            }
        }
        
        internal static string e0x8009202b {
            get {
                return ResourceManager.GetString("e0x8009202b", resourceCulture);
            }
        }
        
        internal static string e0x8009202c {
            get {
                return ResourceManager.GetString("e0x8009202c", resourceCulture);
            }
        }
        
        internal static string e0x8009202d {
            get {
                return ResourceManager.GetString("e0x8009202d", resourceCulture);
            }
        }
        
        internal static string e0x80093000 {
            get {
                return ResourceManager.GetString("e0x80093000", resourceCulture);
            }
        }
        
        internal static string e0x80093001 {
            get {
                return ResourceManager.GetString("e0x80093001", resourceCulture);
            }
        }
        
        internal static string e0x80093002 {
            get {
                return ResourceManager.GetString("e0x80093002", resourceCulture);
            }
        }
        
        internal static string e0x80093003 {
            get {
                return ResourceManager.GetString("e0x80093003", resourceCulture);
            }
        }
        
        internal static string e0x80093004 {
            get {
                return ResourceManager.GetString("e0x80093004", resourceCulture);
            }
        }
        
        internal static string e0x80093005 {
            get {
                return ResourceManager.GetString("e0x80093005", resourceCulture);
            }
        }
        
        internal static string e0x80093006 {
            get {
                return ResourceManager.GetString("e0x80093006", resourceCulture);
            }
        }
        
        internal static string e0x80093007 {
            get {
                return ResourceManager.GetString("e0x80093007", resourceCulture);
            }
        }
        
        internal static string e0x80093008 {
            get {
                return ResourceManager.GetString("e0x80093008", resourceCulture);
            }
        }
        
        internal static string e0x80093009 {
            get {
                return ResourceManager.GetString("e0x80093009", resourceCulture);
            }
        }
        
        internal static string e0x8009300a {
            get {
                return ResourceManager.GetString("e0x8009300a", resourceCulture);
            }
        }
        
        internal static string e0x8009300b {
            get {
                return ResourceManager.GetString("e0x8009300b", resourceCulture);
            }
        }
        
        internal static string e0x8009300c {
            get {
                return ResourceManager.GetString("e0x8009300c", resourceCulture);
            }
        }
        
        internal static string e0x8009300d {
            get {
                return ResourceManager.GetString("e0x8009300d", resourceCulture);
            }
        }
        
        internal static string e0x8009300e {
            get {
                return ResourceManager.GetString("e0x8009300e", resourceCulture);
            }
        }
        
        internal static string e0x8009300f {
            get {
                return ResourceManager.GetString("e0x8009300f", resourceCulture);
            }
        }
        
        internal static string e0x80093010 {
            get {
                return ResourceManager.GetString("e0x80093010", resourceCulture);
            }
        }
        
        internal static string e0x80093011 {
            get {
                return ResourceManager.GetString("e0x80093011", resourceCulture);
            }
        }
        
        internal static string e0x80093012 {
            get {
                return ResourceManager.GetString("e0x80093012", resourceCulture);
            }
        }
        
        internal static string e0x80093013 {
            get {
                return ResourceManager.GetString("e0x80093013", resourceCulture);
            }
        }
        
        internal static string e0x80093014 {
            get {
                return ResourceManager.GetString("e0x80093014", resourceCulture);
            }
        }
        
        internal static string e0x80093015 {
            get {
                return ResourceManager.GetString("e0x80093015", resourceCulture);
            }
        }
        
        internal static string e0x80093016 {
            get {
                return ResourceManager.GetString("e0x80093016", resourceCulture);
            }
        }
        
        internal static string e0x80093017 {
            get {
                return ResourceManager.GetString("e0x80093017", resourceCulture);
            }
        }
        
        internal static string e0x80093018 {
            get {
                return ResourceManager.GetString("e0x80093018", resourceCulture);
            }
        }
        
        internal static string e0x80093019 {
            get {
                return ResourceManager.GetString("e0x80093019", resourceCulture);
            }
        }
        
        internal static string e0x8009301a {
            get {
                return ResourceManager.GetString("e0x8009301a", resourceCulture);
            }
        }
        
        internal static string e0x8009301b {
            get {
                return ResourceManager.GetString("e0x8009301b", resourceCulture);
            }
        }
        
        internal static string e0x8009301c {
            get {
                return ResourceManager.GetString("e0x8009301c", resourceCulture);
            }
        }
        
        internal static string e0x8009301d {
            get {
                return ResourceManager.GetString("e0x8009301d", resourceCulture);
            }
        }
        
        internal static string e0x8009301e {
            get {
                return ResourceManager.GetString("e0x8009301e", resourceCulture);
            }
        }
        
        internal static string e0x8009301f {
            get {
                return ResourceManager.GetString("e0x8009301f", resourceCulture);
            }
        }
        
        internal static string e0x80093020 {
            get {
                return ResourceManager.GetString("e0x80093020", resourceCulture);
            }
        }
        
        internal static string e0x80093021 {
            get {
                return ResourceManager.GetString("e0x80093021", resourceCulture);
            }
        }
        
        internal static string e0x80093022 {
            get {
                return ResourceManager.GetString("e0x80093022", resourceCulture);
            }
        }
        
        internal static string e0x80093023 {
            get {
                return ResourceManager.GetString("e0x80093023", resourceCulture);
            }
        }
        
        internal static string e0x80093024 {
            get {
                return ResourceManager.GetString("e0x80093024", resourceCulture);
            }
        }
        
        internal static string e0x80093025 {
            get {
                return ResourceManager.GetString("e0x80093025", resourceCulture);
            }
        }
        
        internal static string e0x80093026 {
            get {
                return ResourceManager.GetString("e0x80093026", resourceCulture);
            }
        }
        
        internal static string e0x80093027 {
            get {
                return ResourceManager.GetString("e0x80093027", resourceCulture);
            }
        }
        
        internal static string e0x80093028 {
            get {
                return ResourceManager.GetString("e0x80093028", resourceCulture);
            }
        }
        
        internal static string e0x80093029 {
            get {
                return ResourceManager.GetString("e0x80093029", resourceCulture);
            }
        }
        
        internal static string e0x8009302a {
            get {
                return ResourceManager.GetString("e0x8009302a", resourceCulture);
            }
        }
        
        internal static string e0x8009302b {
            get {
                return ResourceManager.GetString("e0x8009302b", resourceCulture);
            }
        }
        
        internal static string e0x8009302c {
            get {
                return ResourceManager.GetString("e0x8009302c", resourceCulture);
            }
        }
        
        internal static string e0x8009302d {
            get {
                return ResourceManager.GetString("e0x8009302d", resourceCulture);
            }
        }
        
        internal static string e0x8009302e {
            get {
                return ResourceManager.GetString("e0x8009302e", resourceCulture);
            }
        }
        
        internal static string e0x80093100 {
            get {
                return ResourceManager.GetString("e0x80093100", resourceCulture);
            }
        }
        
        internal static string e0x80093101 {
            get {
                return ResourceManager.GetString("e0x80093101", resourceCulture);
            }
        }
        
        internal static string e0x80093102 {
            get {
                return ResourceManager.GetString("e0x80093102", resourceCulture);
            }
        }
        
        internal static string e0x80093103 {
            get {
                return ResourceManager.GetString("e0x80093103", resourceCulture);
            }
        }
        
        internal static string e0x80093104 {
            get {
                return ResourceManager.GetString("e0x80093104", resourceCulture);
            }
        }
        
        internal static string e0x80093105 {
            get {
                return ResourceManager.GetString("e0x80093105", resourceCulture);
            }
        }
        
        internal static string e0x80093106 {
            get {
                return ResourceManager.GetString("e0x80093106", resourceCulture);
            }
        }
        
        internal static string e0x80093107 {
            get {
                return ResourceManager.GetString("e0x80093107", resourceCulture);
            }
        }
        
        internal static string e0x80093108 {
            get {
                return ResourceManager.GetString("e0x80093108", resourceCulture);
            }
        }
        
        internal static string e0x80093109 {
            get {
                return ResourceManager.GetString("e0x80093109", resourceCulture);
            }
        }
        
        internal static string e0x8009310a {
            get {
                return ResourceManager.GetString("e0x8009310a", resourceCulture);
            }
        }
        
        internal static string e0x8009310b {
            get {
                return ResourceManager.GetString("e0x8009310b", resourceCulture);
            }
        }
        
        internal static string e0x8009310c {
            get {
                return ResourceManager.GetString("e0x8009310c", resourceCulture);
            }
        }
        
        internal static string e0x8009310d {
            get {
                return ResourceManager.GetString("e0x8009310d", resourceCulture);
            }
        }
        
        internal static string e0x8009310e {
            get {
                return ResourceManager.GetString("e0x8009310e", resourceCulture);
            }
        }
        
        internal static string e0x80093133 {
            get {
                return ResourceManager.GetString("e0x80093133", resourceCulture);
            }
        }
        
        internal static string e0x80093134 {
            get {
                return ResourceManager.GetString("e0x80093134", resourceCulture);
            }
        }
        
        internal static string e0x80093201 {
            get {
                return ResourceManager.GetString("e0x80093201", resourceCulture);
            }
        }
        
        internal static string e0x80093202 {
            get {
                return ResourceManager.GetString("e0x80093202", resourceCulture);
            }
        }
        
        internal static string e0x80094001 {
            get {
                return ResourceManager.GetString("e0x80094001", resourceCulture);
            }
        }
        
        internal static string e0x80094002 {
            get {
                return ResourceManager.GetString("e0x80094002", resourceCulture);
            }
        }
        
        internal static string e0x80094003 {
            get {
                return ResourceManager.GetString("e0x80094003", resourceCulture);
            }
        }
        
        internal static string e0x80094004 {
            get {
                return ResourceManager.GetString("e0x80094004", resourceCulture);
            }
        }
        
        internal static string e0x80094005 {
            get {
                return ResourceManager.GetString("e0x80094005", resourceCulture);
            }
        }
        
        internal static string e0x80094006 {
            get {
                return ResourceManager.GetString("e0x80094006", resourceCulture);
            }
        }
        
        internal static string e0x80094007 {
            get {
                return ResourceManager.GetString("e0x80094007", resourceCulture);
            }
        }
        
        internal static string e0x80094008 {
            get {
                return ResourceManager.GetString("e0x80094008", resourceCulture);
            }
        }
        
        internal static string e0x80094009 {
            get {
                return ResourceManager.GetString("e0x80094009", resourceCulture);
            }
        }
        
        internal static string e0x8009400a {
            get {
                return ResourceManager.GetString("e0x8009400a", resourceCulture);
            }
        }
        
        internal static string e0x8009400b {
            get {
                return ResourceManager.GetString("e0x8009400b", resourceCulture);
            }
        }
        
        internal static string e0x8009400c {
            get {
                return ResourceManager.GetString("e0x8009400c", resourceCulture);
            }
        }
        
        internal static string e0x8009400d {
            get {
                return ResourceManager.GetString("e0x8009400d", resourceCulture);
            }
        }
        
        internal static string e0x8009400e {
            get {
                return ResourceManager.GetString("e0x8009400e", resourceCulture);
            }
        }
        
        internal static string e0x8009400f {
            get {
                return ResourceManager.GetString("e0x8009400f", resourceCulture);
            }
        }
        
        internal static string e0x80094010 {
            get {
                return ResourceManager.GetString("e0x80094010", resourceCulture);
            }
        }
        
        internal static string e0x80094011 {
            get {
                return ResourceManager.GetString("e0x80094011", resourceCulture);
            }
        }
        
        internal static string e0x80094012 {
            get {
                return ResourceManager.GetString("e0x80094012", resourceCulture);
            }
        }
        
        internal static string e0x80094013 {
            get {
                return ResourceManager.GetString("e0x80094013", resourceCulture);
            }
        }
        
        internal static string e0x80094014 {
            get {
                return ResourceManager.GetString("e0x80094014", resourceCulture);
            }
        }
        
        internal static string e0x80094015 {
            get {
                return ResourceManager.GetString("e0x80094015", resourceCulture);
            }
        }
        
        internal static string e0x80094016 {
            get {
                return ResourceManager.GetString("e0x80094016", resourceCulture);
            }
        }
        
        internal static string e0x80094017 {
            get {
                return ResourceManager.GetString("e0x80094017", resourceCulture);
            }
        }
        
        internal static string e0x80094018 {
            get {
                return ResourceManager.GetString("e0x80094018", resourceCulture);
            }
        }
        
        internal static string e0x80094800 {
            get {
                return ResourceManager.GetString("e0x80094800", resourceCulture);
            }
        }
        
        internal static string e0x80094801 {
            get {
                return ResourceManager.GetString("e0x80094801", resourceCulture);
            }
        }
        
        internal static string e0x80094802 {
            get {
                return ResourceManager.GetString("e0x80094802", resourceCulture);
            }
        }
        
        internal static string e0x80094803 {
            get {
                return ResourceManager.GetString("e0x80094803", resourceCulture);
            }
        }
        
        internal static string e0x80094804 {
            get {
                return ResourceManager.GetString("e0x80094804", resourceCulture);
            }
        }
        
        internal static string e0x80094805 {
            get {
                return ResourceManager.GetString("e0x80094805", resourceCulture);
            }
        }
        
        internal static string e0x80094806 {
            get {
                return ResourceManager.GetString("e0x80094806", resourceCulture);
            }
        }
        
        internal static string e0x80094807 {
            get {
                return ResourceManager.GetString("e0x80094807", resourceCulture);
            }
        }
        
        internal static string e0x80094808 {
            get {
                return ResourceManager.GetString("e0x80094808", resourceCulture);
            }
        }
        
        internal static string e0x80094809 {
            get {
                return ResourceManager.GetString("e0x80094809", resourceCulture);
            }
        }
        
        internal static string e0x8009480a {
            get {
                return ResourceManager.GetString("e0x8009480a", resourceCulture);
            }
        }
        
        internal static string e0x8009480b {
            get {
                return ResourceManager.GetString("e0x8009480b", resourceCulture);
            }
        }
        
        internal static string e0x8009480c {
            get {
                return ResourceManager.GetString("e0x8009480c", resourceCulture);
            }
        }
        
        internal static string e0x8009480d {
            get {
                return ResourceManager.GetString("e0x8009480d", resourceCulture);
            }
        }
        
        internal static string e0x8009480e {
            get {
                return ResourceManager.GetString("e0x8009480e", resourceCulture);
            }
        }
        
        internal static string e0x8009480f {
            get {
                return ResourceManager.GetString("e0x8009480f", resourceCulture);
            }
        }
        
        internal static string e0x80094810 {
            get {
                return ResourceManager.GetString("e0x80094810", resourceCulture);
            }
        }
        
        internal static string e0x80094811 {
            get {
                return ResourceManager.GetString("e0x80094811", resourceCulture);
            }
        }
        
        internal static string e0x80094812 {
            get {
                return ResourceManager.GetString("e0x80094812", resourceCulture);
            }
        }
        
        internal static string e0x80094813 {
            get {
                return ResourceManager.GetString("e0x80094813", resourceCulture);
            }
        }
        
        internal static string e0x80094814 {
            get {
                return ResourceManager.GetString("e0x80094814", resourceCulture);
            }
        }
        
        internal static string e0x80094815 {
            get {
                return ResourceManager.GetString("e0x80094815", resourceCulture);
            }
        }
        
        internal static string e0x80094816 {
            get {
                return ResourceManager.GetString("e0x80094816", resourceCulture);
            }
        }
        
        internal static string e0x80094817 {
            get {
                return ResourceManager.GetString("e0x80094817", resourceCulture);
            }
        }
        
        internal static string e0x80094818 {
            get {
                return ResourceManager.GetString("e0x80094818", resourceCulture);
            }
        }
        
        internal static string e0x80094819 {
            get {
                return ResourceManager.GetString("e0x80094819", resourceCulture);
            }
        }
        
        internal static string e0x8009481a {
            get {
                return ResourceManager.GetString("e0x8009481a", resourceCulture);
            }
        }
        
        internal static string e0x8009481b {
            get {
                return ResourceManager.GetString("e0x8009481b", resourceCulture);
            }
        }
        
        internal static string e0x8009481c {
            get {
                return ResourceManager.GetString("e0x8009481c", resourceCulture);
            }
        }
        
        internal static string e0x8009481d {
            get {
                return ResourceManager.GetString("e0x8009481d", resourceCulture);
            }
        }
        
        internal static string e0x8009481e {
            get {
                return ResourceManager.GetString("e0x8009481e", resourceCulture);
            }
        }
        
        internal static string e0x8009481f {
            get {
                return ResourceManager.GetString("e0x8009481f", resourceCulture);
            }
        }
        
        internal static string e0x80094820 {
            get {
                return ResourceManager.GetString("e0x80094820", resourceCulture);
            }
        }
        
        internal static string e0x80095000 {
            get {
                return ResourceManager.GetString("e0x80095000", resourceCulture);
            }
        }
        
        internal static string e0x80095001 {
            get {
                return ResourceManager.GetString("e0x80095001", resourceCulture);
            }
        }
        
        internal static string e0x80095002 {
            get {
                return ResourceManager.GetString("e0x80095002", resourceCulture);
            }
        }
        
        internal static string e0x80095003 {
            get {
                return ResourceManager.GetString("e0x80095003", resourceCulture);
            }
        }
        
        internal static string e0x80095004 {
            get {
                return ResourceManager.GetString("e0x80095004", resourceCulture);
            }
        }
        
        internal static string e0x80095005 {
            get {
                return ResourceManager.GetString("e0x80095005", resourceCulture);
            }
        }
        
        internal static string e0x80096001 {
            get {
                return ResourceManager.GetString("e0x80096001", resourceCulture);
            }
        }
        
        internal static string e0x80096002 {
            get {
                return ResourceManager.GetString("e0x80096002", resourceCulture);
            }
        }
        
        internal static string e0x80096003 {
            get {
                return ResourceManager.GetString("e0x80096003", resourceCulture);
            }
        }
        
        internal static string e0x80096004 {
            get {
                return ResourceManager.GetString("e0x80096004", resourceCulture);
            }
        }
        
        internal static string e0x80096005 {
            get {
                return ResourceManager.GetString("e0x80096005", resourceCulture);
            }
        }
        
        internal static string e0x80096010 {
            get {
                return ResourceManager.GetString("e0x80096010", resourceCulture);
            }
        }
        
        internal static string e0x80096011 {
            get {
                return ResourceManager.GetString("e0x80096011", resourceCulture);
            }
        }
        
        internal static string e0x80096019 {
            get {
                return ResourceManager.GetString("e0x80096019", resourceCulture);
            }
        }
        
        internal static string e0x8009601e {
            get {
                return ResourceManager.GetString("e0x8009601e", resourceCulture);
            }
        }
        
        internal static string e0x80097001 {
            get {
                return ResourceManager.GetString("e0x80097001", resourceCulture);
            }
        }
        
        internal static string e0x80097002 {
            get {
                return ResourceManager.GetString("e0x80097002", resourceCulture);
            }
        }
        
        internal static string e0x80097003 {
            get {
                return ResourceManager.GetString("e0x80097003", resourceCulture);
            }
        }
        
        internal static string e0x80097004 {
            get {
                return ResourceManager.GetString("e0x80097004", resourceCulture);
            }
        }
        
        internal static string e0x80097005 {
            get {
                return ResourceManager.GetString("e0x80097005", resourceCulture);
            }
        }
        
        internal static string e0x80097006 {
            get {
                return ResourceManager.GetString("e0x80097006", resourceCulture);
            }
        }
        
        internal static string e0x80097007 {
            get {
                return ResourceManager.GetString("e0x80097007", resourceCulture);
            }
        }
        
        internal static string e0x80097008 {
            get {
                return ResourceManager.GetString("e0x80097008", resourceCulture);
            }
        }
    }
}
