namespace Ixtera.SAINT.Resources {
    internal partial class ErrorResources {
        
        internal static string e0x803100b6 {
            get {
                return ResourceManager.GetString("e0x803100b6", resourceCulture);
            }
        }
        
        internal static string e0x803100b7 {
            get {
                return ResourceManager.GetString("e0x803100b7", resourceCulture);
            }
        }
        
        internal static string e0x803100b8 {
            get {
                return ResourceManager.GetString("e0x803100b8", resourceCulture);
            }
        }
        
        internal static string e0x803100b9 {
            get {
                return ResourceManager.GetString("e0x803100b9", resourceCulture);
            }
        }
        
        internal static string e0x803100ba {
            get {
                return ResourceManager.GetString("e0x803100ba", resourceCulture);
            }
        }
        
        internal static string e0x803100bb {
            get {
                return ResourceManager.GetString("e0x803100bb", resourceCulture);
            }
        }
        
        internal static string e0x803100bc {
            get {
                return ResourceManager.GetString("e0x803100bc", resourceCulture);
            }
        }
        
        internal static string e0x803100bd {
            get {
                return ResourceManager.GetString("e0x803100bd", resourceCulture);
            }
        }
        
        internal static string e0x803100be {
            get {
                return ResourceManager.GetString("e0x803100be", resourceCulture);
            }
        }
        
        internal static string e0x803100bf {
            get {
                return ResourceManager.GetString("e0x803100bf", resourceCulture);
            }
        }
        
        internal static string e0x803100c0 {
            get {
                return ResourceManager.GetString("e0x803100c0", resourceCulture);
            }
        }
        
        internal static string e0x803100c1 {
            get {
                return ResourceManager.GetString("e0x803100c1", resourceCulture);
            }
        }
        
        internal static string e0x803100c2 {
            get {
                return ResourceManager.GetString("e0x803100c2", resourceCulture);
            }
        }
        
        internal static string e0x803100c3 {
            get {
                return ResourceManager.GetString("e0x803100c3", resourceCulture);
            }
        }
        
        internal static string e0x803100c4 {
            get {
                return ResourceManager.GetString("e0x803100c4", resourceCulture);
            }
        }
        
        internal static string e0x803100c5 {
            get {
                return ResourceManager.GetString("e0x803100c5", resourceCulture);
            }
        }
        
        internal static string e0x803100c6 {
            get {
                return ResourceManager.GetString("e0x803100c6", resourceCulture);
            }
        }
        
        internal static string e0x803100c7 {
            get {
                return ResourceManager.GetString("e0x803100c7", resourceCulture);
            }
        }
        
        internal static string e0x803100c8 {
            get {
                return ResourceManager.GetString("e0x803100c8", resourceCulture);
            }
        }
        
        internal static string e0x803100c9 {
            get {
                return ResourceManager.GetString("e0x803100c9", resourceCulture);
            }
        }
        
        internal static string e0x803100ca {
            get {
                return ResourceManager.GetString("e0x803100ca", resourceCulture);
            }
        }
        
        internal static string e0x803100cb {
            get {
                return ResourceManager.GetString("e0x803100cb", resourceCulture);
            }
        }
        
        internal static string e0x803100cc {
            get {
                return ResourceManager.GetString("e0x803100cc", resourceCulture);
            }
        }
        
        internal static string e0x803100cd {
            get {
                return ResourceManager.GetString("e0x803100cd", resourceCulture);
            }
        }
        
        internal static string e0x803100ce {
            get {
                return ResourceManager.GetString("e0x803100ce", resourceCulture);
            }
        }
        
        internal static string e0x803100cf {
            get {
                return ResourceManager.GetString("e0x803100cf", resourceCulture);
            }
        }
        
        internal static string e0x803100d0 {
            get {
                return ResourceManager.GetString("e0x803100d0", resourceCulture);
            }
        }
        
        internal static string e0x803100d1 {
            get {
                return ResourceManager.GetString("e0x803100d1", resourceCulture);
            }
        }
        
        internal static string e0x803100d2 {
            get {
                return ResourceManager.GetString("e0x803100d2", resourceCulture);
            }
        }
        
        internal static string e0x803100d3 {
            get {
                return ResourceManager.GetString("e0x803100d3", resourceCulture);
            }
        }
        
        internal static string e0x803100d4 {
            get {
                return ResourceManager.GetString("e0x803100d4", resourceCulture);
            }
        }
        
        internal static string e0x803100d5 {
            get {
                return ResourceManager.GetString("e0x803100d5", resourceCulture);
            }
        }
        
        internal static string e0x803100d6 {
            get {
                return ResourceManager.GetString("e0x803100d6", resourceCulture);
            }
        }
        
        internal static string e0x803100d7 {
            get {
                return ResourceManager.GetString("e0x803100d7", resourceCulture);
            }
        }
        
        internal static string e0x803100d8 {
            get {
                return ResourceManager.GetString("e0x803100d8", resourceCulture);
            }
        }
        
        internal static string e0x803100d9 {
            get {
                return ResourceManager.GetString("e0x803100d9", resourceCulture);
            }
        }
        
        internal static string e0x80320001 {
            get {
                return ResourceManager.GetString("e0x80320001", resourceCulture);
            }
        }
        
        internal static string e0x80320002 {
            get {
                return ResourceManager.GetString("e0x80320002", resourceCulture);
            }
        }
        
        internal static string e0x80320003 {
            get {
                return ResourceManager.GetString("e0x80320003", resourceCulture);
            }
        }
        
        internal static string e0x80320004 {
            get {
                return ResourceManager.GetString("e0x80320004", resourceCulture);
            }
        }
        
        internal static string e0x80320005 {
            get {
                return ResourceManager.GetString("e0x80320005", resourceCulture);
            }
        }
        
        internal static string e0x80320006 {
            get {
                return ResourceManager.GetString("e0x80320006", resourceCulture);
            }
        }
        
        internal static string e0x80320007 {
            get {
                return ResourceManager.GetString("e0x80320007", resourceCulture);
            }
        }
        
        internal static string e0x80320008 {
            get {
                return ResourceManager.GetString("e0x80320008", resourceCulture);
            }
        }
        
        internal static string e0x80320009 {
            get {
                return ResourceManager.GetString("e0x80320009", resourceCulture);
            }
        }
        
        internal static string e0x8032000a {
            get {
                return ResourceManager.GetString("e0x8032000a", resourceCulture);
            }
        }
        
        internal static string e0x8032000b {
            get {
                return ResourceManager.GetString("e0x8032000b", resourceCulture);
            }
        }
        
        internal static string e0x8032000c {
            get {
                return ResourceManager.GetString("e0x8032000c", resourceCulture);
            }
        }
        
        internal static string e0x8032000d {
            get {
                return ResourceManager.GetString("e0x8032000d", resourceCulture);
            }
        }
        
        internal static string e0x8032000e {
            get {
                return ResourceManager.GetString("e0x8032000e", resourceCulture);
            }
        }
        
        internal static string e0x8032000f {
            get {
                return ResourceManager.GetString("e0x8032000f", resourceCulture);
            }
        }
        
        internal static string e0x80320010 {
            get {
                return ResourceManager.GetString("e0x80320010", resourceCulture);
            }
        }
        
        internal static string e0x80320011 {
            get {
                return ResourceManager.GetString("e0x80320011", resourceCulture);
            }
        }
        
        internal static string e0x80320012 {
            get {
                return ResourceManager.GetString("e0x80320012", resourceCulture);
            }
        }
        
        internal static string e0x80320013 {
            get {
                return ResourceManager.GetString("e0x80320013", resourceCulture);
            }
        }
        
        internal static string e0x80320014 {
            get {
                return ResourceManager.GetString("e0x80320014", resourceCulture);
            }
        }
        
        internal static string e0x80320015 {
            get {
                return ResourceManager.GetString("e0x80320015", resourceCulture);
            }
        }

        internal static string e0x80320016 {
            get {
                return ResourceManager.GetString("e0x80320016", resourceCulture);
            }
        }

        internal static string e0x80320017 {
            get {
                return ResourceManager.GetString("e0x80320017", resourceCulture);
            }
        }

        internal static string e0x80320018 {
            get {
                return ResourceManager.GetString("e0x80320018", resourceCulture);
            }
        }

        internal static string e0x80320019 {
            get {
                return ResourceManager.GetString("e0x80320019", resourceCulture);
            }
        }

        internal static string e0x8032001a {
            get {
                return ResourceManager.GetString("e0x8032001a", resourceCulture);
            }
        }

        internal static string e0x8032001b {
            get {
                return ResourceManager.GetString("e0x8032001b", resourceCulture);
            }
        }

        internal static string e0x8032001c {
            get {
                return ResourceManager.GetString("e0x8032001c", resourceCulture);
            }
        }

        internal static string e0x8032001d {
            get {
                return ResourceManager.GetString("e0x8032001d", resourceCulture);
            }
        }

        internal static string e0x8032001e {
            get {
                return ResourceManager.GetString("e0x8032001e", resourceCulture);
            }
        }

        internal static string e0x8032001f {
            get {
                return ResourceManager.GetString("e0x8032001f", resourceCulture);
            }
        }

        internal static string e0x80320020 {
            get {
                return ResourceManager.GetString("e0x80320020", resourceCulture);
            }
        }

        internal static string e0x80320021 {
            get {
                return ResourceManager.GetString("e0x80320021", resourceCulture);
            }
        }

        internal static string e0x80320022 {
            get {
                return ResourceManager.GetString("e0x80320022", resourceCulture);
            }
        }

        internal static string e0x80320023 {
            get {
                return ResourceManager.GetString("e0x80320023", resourceCulture);
            }
        }

        internal static string e0x80320024 {
            get {
                return ResourceManager.GetString("e0x80320024", resourceCulture);
            }
        }

        internal static string e0x80320025 {
            get {
                return ResourceManager.GetString("e0x80320025", resourceCulture);
            }
        }

        internal static string e0x80320026 {
            get {
                return ResourceManager.GetString("e0x80320026", resourceCulture);
            }
        }

        internal static string e0x80320027 {
            get {
                return ResourceManager.GetString("e0x80320027", resourceCulture);
            }
        }

        internal static string e0x80320028 {
            get {
                return ResourceManager.GetString("e0x80320028", resourceCulture);
            }
        }

        internal static string e0x80320029 {
            get {
                return ResourceManager.GetString("e0x80320029", resourceCulture);
            }
        }

        internal static string e0x80320030 {
            get {
                return ResourceManager.GetString("e0x80320030", resourceCulture);
            }
        }

        internal static string e0x80320031 {
            get {
                return ResourceManager.GetString("e0x80320031", resourceCulture);
            }
        }

        internal static string e0x80320032 {
            get {
                return ResourceManager.GetString("e0x80320032", resourceCulture);
            }
        }

        internal static string e0x80320033 {
            get {
                return ResourceManager.GetString("e0x80320033", resourceCulture);
            }
        }

        internal static string e0x80320034 {
            get {
                return ResourceManager.GetString("e0x80320034", resourceCulture);
            }
        }

        internal static string e0x80320035 {
            get {
                return ResourceManager.GetString("e0x80320035", resourceCulture);
            }
        }

        internal static string e0x80320036 {
            get {
                return ResourceManager.GetString("e0x80320036", resourceCulture);
            }
        }

        internal static string e0x80320037 {
            get {
                return ResourceManager.GetString("e0x80320037", resourceCulture);
            }
        }

        internal static string e0x80320038 {
            get {
                return ResourceManager.GetString("e0x80320038", resourceCulture);
            }
        }

        internal static string e0x80320039 {
            get {
                return ResourceManager.GetString("e0x80320039", resourceCulture);
            }
        }

        internal static string e0x8032003a {
            get {
                return ResourceManager.GetString("e0x8032003a", resourceCulture);
            }
        }

        internal static string e0x8032003b {
            get {
                return ResourceManager.GetString("e0x8032003b", resourceCulture);
            }
        }

        internal static string e0x8032003c {
            get {
                return ResourceManager.GetString("e0x8032003c", resourceCulture);
            }
        }

        internal static string e0x8032003d {
            get {
                return ResourceManager.GetString("e0x8032003d", resourceCulture);
            }
        }

        internal static string e0x8032003e {
            get {
                return ResourceManager.GetString("e0x8032003e", resourceCulture);
            }
        }

        internal static string e0x8032003f {
            get {
                return ResourceManager.GetString("e0x8032003f", resourceCulture);
            }
        }

        internal static string e0x80320040 {
            get {
                return ResourceManager.GetString("e0x80320040", resourceCulture);
            }
        }

        internal static string e0x80320041 {
            get {
                return ResourceManager.GetString("e0x80320041", resourceCulture);
            }
        }

        internal static string e0x80320042 {
            get {
                return ResourceManager.GetString("e0x80320042", resourceCulture);
            }
        }

        internal static string e0x80320043 {
            get {
                return ResourceManager.GetString("e0x80320043", resourceCulture);
            }
        }

        internal static string e0x80320044 {
            get {
                return ResourceManager.GetString("e0x80320044", resourceCulture);
            }
        }

        internal static string e0x80320104 {
            get {
                return ResourceManager.GetString("e0x80320104", resourceCulture);
            }
        }

        internal static string e0x8032002a {
            get {
                return ResourceManager.GetString("e0x8032002a", resourceCulture);
            }
        }

        internal static string e0x8032002b {
            get {
                return ResourceManager.GetString("e0x8032002b", resourceCulture);
            }
        }

        internal static string e0x8032002c {
            get {
                return ResourceManager.GetString("e0x8032002c", resourceCulture);
            }
        }

        internal static string e0x8032002d {
            get {
                return ResourceManager.GetString("e0x8032002d", resourceCulture);
            }
        }

        internal static string e0x8032002e {
            get {
                return ResourceManager.GetString("e0x8032002e", resourceCulture);
            }
        }

        internal static string e0x8032002f {
            get {
                return ResourceManager.GetString("e0x8032002f", resourceCulture);
            }
        }

        internal static string e0x80340002 {
            get {
                return ResourceManager.GetString("e0x80340002", resourceCulture);
            }
        }

        internal static string e0x80340004 {
            get {
                return ResourceManager.GetString("e0x80340004", resourceCulture);
            }
        }

        internal static string e0x80340005 {
            get {
                return ResourceManager.GetString("e0x80340005", resourceCulture);
            }
        }

        internal static string e0x80340006 {
            get {
                return ResourceManager.GetString("e0x80340006", resourceCulture);
            }
        }

        internal static string e0x80340007 {
            get {
                return ResourceManager.GetString("e0x80340007", resourceCulture);
            }
        }

        internal static string e0x80340008 {
            get {
                return ResourceManager.GetString("e0x80340008", resourceCulture);
            }
        }

        internal static string e0x80340009 {
            get {
                return ResourceManager.GetString("e0x80340009", resourceCulture);
            }
        }

        internal static string e0x8034000a {
            get {
                return ResourceManager.GetString("e0x8034000a", resourceCulture);
            }
        }

        internal static string e0x8034000b {
            get {
                return ResourceManager.GetString("e0x8034000b", resourceCulture);
            }
        }

        internal static string e0x8034000c {
            get {
                return ResourceManager.GetString("e0x8034000c", resourceCulture);
            }
        }

        internal static string e0x8034000d {
            get {
                return ResourceManager.GetString("e0x8034000d", resourceCulture);
            }
        }

        internal static string e0x8034000f {
            get {
                return ResourceManager.GetString("e0x8034000f", resourceCulture);
            }
        }

        internal static string e0x80340010 {
            get {
                return ResourceManager.GetString("e0x80340010", resourceCulture);
            }
        }

        internal static string e0x80340011 {
            get {
                return ResourceManager.GetString("e0x80340011", resourceCulture);
            }
        }

        internal static string e0x80340014 {
            get {
                return ResourceManager.GetString("e0x80340014", resourceCulture);
            }
        }

        internal static string e0x80340015 {
            get {
                return ResourceManager.GetString("e0x80340015", resourceCulture);
            }
        }

        internal static string e0x80340016 {
            get {
                return ResourceManager.GetString("e0x80340016", resourceCulture);
            }
        }

        internal static string e0x80340017 {
            get {
                return ResourceManager.GetString("e0x80340017", resourceCulture);
            }
        }

        internal static string e0x80340018 {
            get {
                return ResourceManager.GetString("e0x80340018", resourceCulture);
            }
        }

        internal static string e0x80340019 {
            get {
                return ResourceManager.GetString("e0x80340019", resourceCulture);
            }
        }

        internal static string e0x8034001a {
            get {
                return ResourceManager.GetString("e0x8034001a", resourceCulture);
            }
        }

        internal static string e0x8034001b {
            get {
                return ResourceManager.GetString("e0x8034001b", resourceCulture);
            }
        }

        internal static string e0x8034001c {
            get {
                return ResourceManager.GetString("e0x8034001c", resourceCulture);
            }
        }

        internal static string e0x8034001d {
            get {
                return ResourceManager.GetString("e0x8034001d", resourceCulture);
            }
        }

        internal static string e0x8034001e {
            get {
                return ResourceManager.GetString("e0x8034001e", resourceCulture);
            }
        }

        internal static string e0x8034001f {
            get {
                return ResourceManager.GetString("e0x8034001f", resourceCulture);
            }
        }

        internal static string e0x80340022 {
            get {
                return ResourceManager.GetString("e0x80340022", resourceCulture);
            }
        }

        internal static string e0x8034002a {
            get {
                return ResourceManager.GetString("e0x8034002a", resourceCulture);
            }
        }

        internal static string e0x8034002b {
            get {
                return ResourceManager.GetString("e0x8034002b", resourceCulture);
            }
        }

        internal static string e0x8034002c {
            get {
                return ResourceManager.GetString("e0x8034002c", resourceCulture);
            }
        }

        internal static string e0x8034002d {
            get {
                return ResourceManager.GetString("e0x8034002d", resourceCulture);
            }
        }

        internal static string e0x8034002e {
            get {
                return ResourceManager.GetString("e0x8034002e", resourceCulture);
            }
        }

        internal static string e0x8034002f {
            get {
                return ResourceManager.GetString("e0x8034002f", resourceCulture);
            }
        }

        internal static string e0x80340030 {
            get {
                return ResourceManager.GetString("e0x80340030", resourceCulture);
            }
        }

        internal static string e0x803400bb {
            get {
                return ResourceManager.GetString("e0x803400bb", resourceCulture);
            }
        }

        internal static string e0x80342000 {
            get {
                return ResourceManager.GetString("e0x80342000", resourceCulture);
            }
        }

        internal static string e0x80342001 {
            get {
                return ResourceManager.GetString("e0x80342001", resourceCulture);
            }
        }

        internal static string e0x80342002 {
            get {
                return ResourceManager.GetString("e0x80342002", resourceCulture);
            }
        }

        internal static string e0x80342003 {
            get {
                return ResourceManager.GetString("e0x80342003", resourceCulture);
            }
        }

        internal static string e0x80342004 {
            get {
                return ResourceManager.GetString("e0x80342004", resourceCulture);
            }
        }

        internal static string e0x80342005 {
            get {
                return ResourceManager.GetString("e0x80342005", resourceCulture);
            }
        }

        internal static string e0x80342006 {
            get {
                return ResourceManager.GetString("e0x80342006", resourceCulture);
            }
        }

        internal static string e0x80342007 {
            get {
                return ResourceManager.GetString("e0x80342007", resourceCulture);
            }
        }

        internal static string e0x80342008 {
            get {
                return ResourceManager.GetString("e0x80342008", resourceCulture);
            }
        }

        internal static string e0x80370001 {
            get {
                return ResourceManager.GetString("e0x80370001", resourceCulture);
            }
        }

        internal static string e0x80370300 {
            get {
                return ResourceManager.GetString("e0x80370300", resourceCulture);
            }
        }

        internal static string e0x80370301 {
            get {
                return ResourceManager.GetString("e0x80370301", resourceCulture);
            }
        }

        internal static string e0x80370302 {
            get {
                return ResourceManager.GetString("e0x80370302", resourceCulture);
            }
        }

        internal static string e0x80370303 {
            get {
                return ResourceManager.GetString("e0x80370303", resourceCulture);
            }
        }

        internal static string e0x80370304 {
            get {
                return ResourceManager.GetString("e0x80370304", resourceCulture);
            }
        }

        internal static string e0x80370305 {
            get {
                return ResourceManager.GetString("e0x80370305", resourceCulture);
            }
        }

        internal static string e0x80370306 {
            get {
                return ResourceManager.GetString("e0x80370306", resourceCulture);
            }
        }

        internal static string e0x80370307 {
            get {
                return ResourceManager.GetString("e0x80370307", resourceCulture);
            }
        }

        internal static string e0x80370308 {
            get {
                return ResourceManager.GetString("e0x80370308", resourceCulture);
            }
        }

        internal static string e0x80370309 {
            get {
                return ResourceManager.GetString("e0x80370309", resourceCulture);
            }
        }

        internal static string e0x80380001 {
            get {
                return ResourceManager.GetString("e0x80380001", resourceCulture);
            }
        }

        internal static string e0x80380002 {
            get {
                return ResourceManager.GetString("e0x80380002", resourceCulture);
            }
        }

        internal static string e0x80390001 {
            get {
                return ResourceManager.GetString("e0x80390001", resourceCulture);
            }
        }

        internal static string e0x80390003 {
            get {
                return ResourceManager.GetString("e0x80390003", resourceCulture);
            }
        }

        internal static string e0x803a0001 {
            get {
                return ResourceManager.GetString("e0x803a0001", resourceCulture);
            }
        }

        internal static string e0x803c0100 {
            get {
                return ResourceManager.GetString("e0x803c0100", resourceCulture);
            }
        }

        internal static string e0x803c0101 {
            get {
                return ResourceManager.GetString("e0x803c0101", resourceCulture);
            }
        }

        internal static string e0x803c0102 {
            get {
                return ResourceManager.GetString("e0x803c0102", resourceCulture);
            }
        }

        internal static string e0x803c0103 {
            get {
                return ResourceManager.GetString("e0x803c0103", resourceCulture);
            }
        }

        internal static string e0x803c0104 {
            get {
                return ResourceManager.GetString("e0x803c0104", resourceCulture);
            }
        }

        internal static string e0x803c0106 {
            get {
                return ResourceManager.GetString("e0x803c0106", resourceCulture);
            }
        }

        internal static string e0x803c0107 {
            get {
                return ResourceManager.GetString("e0x803c0107", resourceCulture);
            }
        }

        internal static string e0x803c0108 {
            get {
                return ResourceManager.GetString("e0x803c0108", resourceCulture);
            }
        }

        internal static string e0x803c0109 {
            get {
                return ResourceManager.GetString("e0x803c0109", resourceCulture);
            }
        }

        internal static string e0x803c010a {
            get {
                return ResourceManager.GetString("e0x803c010a", resourceCulture);
            }
        }

        internal static string e0x803c010b {
            get {
                return ResourceManager.GetString("e0x803c010b", resourceCulture);
            }
        }

        internal static string e0x803d0000 {
            get {
                return ResourceManager.GetString("e0x803d0000", resourceCulture);
            }
        }

        internal static string e0x803d0001 {
            get {
                return ResourceManager.GetString("e0x803d0001", resourceCulture);
            }
        }

        internal static string e0x803d0002 {
            get {
                return ResourceManager.GetString("e0x803d0002", resourceCulture);
            }
        }

        internal static string e0x803d0003 {
            get {
                return ResourceManager.GetString("e0x803d0003", resourceCulture);
            }
        }

        internal static string e0x803d0004 {
            get {
                return ResourceManager.GetString("e0x803d0004", resourceCulture);
            }
        }

        internal static string e0x803d0005 {
            get {
                return ResourceManager.GetString("e0x803d0005", resourceCulture);
            }
        }

        internal static string e0x803d0006 {
            get {
                return ResourceManager.GetString("e0x803d0006", resourceCulture);
            }
        }

        internal static string e0x803d0007 {
            get {
                return ResourceManager.GetString("e0x803d0007", resourceCulture);
            }
        }

        internal static string e0x803d0008 {
            get {
                return ResourceManager.GetString("e0x803d0008", resourceCulture);
            }
        }

        internal static string e0x803d0009 {
            get {
                return ResourceManager.GetString("e0x803d0009", resourceCulture);
            }
        }

        internal static string e0x803d000a {
            get {
                return ResourceManager.GetString("e0x803d000a", resourceCulture);
            }
        }

        internal static string e0x803d000b {
            get {
                return ResourceManager.GetString("e0x803d000b", resourceCulture);
            }
        }

        internal static string e0x803d000c {
            get {
                return ResourceManager.GetString("e0x803d000c", resourceCulture);
            }
        }

        internal static string e0x803d000d {
            get {
                return ResourceManager.GetString("e0x803d000d", resourceCulture);
            }
        }

        internal static string e0x803d000e {
            get {
                return ResourceManager.GetString("e0x803d000e", resourceCulture);
            }
        }

        internal static string e0x803d000f {
            get {
                return ResourceManager.GetString("e0x803d000f", resourceCulture);
            }
        }

        internal static string e0x803d0010 {
            get {
                return ResourceManager.GetString("e0x803d0010", resourceCulture);
            }
        }

        internal static string e0x803d0011 {
            get {
                return ResourceManager.GetString("e0x803d0011", resourceCulture);
            }
        }

        internal static string e0x803d0012 {
            get {
                return ResourceManager.GetString("e0x803d0012", resourceCulture);
            }
        }

        internal static string e0x803d0013 {
            get {
                return ResourceManager.GetString("e0x803d0013", resourceCulture);
            }
        }

        internal static string e0x803d0014 {
            get {
                return ResourceManager.GetString("e0x803d0014", resourceCulture);
            }
        }

        internal static string e0x803d0015 {
            get {
                return ResourceManager.GetString("e0x803d0015", resourceCulture);
            }
        }

        internal static string e0x803d0016 {
            get {
                return ResourceManager.GetString("e0x803d0016", resourceCulture);
            }
        }

        internal static string e0x803d0017 {
            get {
                return ResourceManager.GetString("e0x803d0017", resourceCulture);
            }
        }

        internal static string e0x803d0018 {
            get {
                return ResourceManager.GetString("e0x803d0018", resourceCulture);
            }
        }

        internal static string e0x803d0019 {
            get {
                return ResourceManager.GetString("e0x803d0019", resourceCulture);
            }
        }

        internal static string e0x803d001a {
            get {
                return ResourceManager.GetString("e0x803d001a", resourceCulture);
            }
        }

        internal static string e0x803d001b {
            get {
                return ResourceManager.GetString("e0x803d001b", resourceCulture);
            }
        }

        internal static string e0x803d001c {
            get {
                return ResourceManager.GetString("e0x803d001c", resourceCulture);
            }
        }

        internal static string e0x803d001d {
            get {
                return ResourceManager.GetString("e0x803d001d", resourceCulture);
            }
        }

        internal static string e0x803d001e {
            get {
                return ResourceManager.GetString("e0x803d001e", resourceCulture);
            }
        }

        internal static string e0x803d001f {
            get {
                return ResourceManager.GetString("e0x803d001f", resourceCulture);
            }
        }

        internal static string e0x803d0020 {
            get {
                return ResourceManager.GetString("e0x803d0020", resourceCulture);
            }
        }

        internal static string e0x803d0021 {
            get {
                return ResourceManager.GetString("e0x803d0021", resourceCulture);
            }
        }

        internal static string e0x803d0022 {
            get {
                return ResourceManager.GetString("e0x803d0022", resourceCulture);
            }
        }

        internal static string e0x803d0023 {
            get {
                return ResourceManager.GetString("e0x803d0023", resourceCulture);
            }
        }

        internal static string e0x803e0100 {
            get {
                return ResourceManager.GetString("e0x803e0100", resourceCulture);
            }
        }

        internal static string e0x803e0101 {
            get {
                return ResourceManager.GetString("e0x803e0101", resourceCulture);
            }
        }

        internal static string e0x803e0102 {
            get {
                return ResourceManager.GetString("e0x803e0102", resourceCulture);
            }
        }

        internal static string e0x803e0103 {
            get {
                return ResourceManager.GetString("e0x803e0103", resourceCulture);
            }
        }

        internal static string e0x803e0104 {
            get {
                return ResourceManager.GetString("e0x803e0104", resourceCulture);
            }
        }

        internal static string e0x803e0105 {
            get {
                return ResourceManager.GetString("e0x803e0105", resourceCulture);
            }
        }

        internal static string e0x803e0106 {
            get {
                return ResourceManager.GetString("e0x803e0106", resourceCulture);
            }
        }

        internal static string e0x803e0107 {
            get {
                return ResourceManager.GetString("e0x803e0107", resourceCulture);
            }
        }

        internal static string e0x803e0108 {
            get {
                return ResourceManager.GetString("e0x803e0108", resourceCulture);
            }
        }

        internal static string e0x803e0109 {
            get {
                return ResourceManager.GetString("e0x803e0109", resourceCulture);
            }
        }

        internal static string e0x803e0110 {
            get {
                return ResourceManager.GetString("e0x803e0110", resourceCulture);
            }
        }

        internal static string e0x803e0111 {
            get {
                return ResourceManager.GetString("e0x803e0111", resourceCulture);
            }
        }

        internal static string e0x803e0112 {
            get {
                return ResourceManager.GetString("e0x803e0112", resourceCulture);
            }
        }

        internal static string e0x803e0113 {
            get {
                return ResourceManager.GetString("e0x803e0113", resourceCulture);
            }
        }

        internal static string e0x803e0114 {
            get {
                return ResourceManager.GetString("e0x803e0114", resourceCulture);
            }
        }

        internal static string e0x803e0115 {
            get {
                return ResourceManager.GetString("e0x803e0115", resourceCulture);
            }
        }

        internal static string e0x803e0116 {
            get {
                return ResourceManager.GetString("e0x803e0116", resourceCulture);
            }
        }

        internal static string e0x803e0117 {
            get {
                return ResourceManager.GetString("e0x803e0117", resourceCulture);
            }
        }

        internal static string e0x803e0118 {
            get {
                return ResourceManager.GetString("e0x803e0118", resourceCulture);
            }
        }

        internal static string e0x803e0119 {
            get {
                return ResourceManager.GetString("e0x803e0119", resourceCulture);
            }
        }

        internal static string e0x803e011a {
            get {
                return ResourceManager.GetString("e0x803e011a", resourceCulture);
            }
        }

        internal static string e0x803e011b {
            get {
                return ResourceManager.GetString("e0x803e011b", resourceCulture);
            }
        }

        internal static string e0x803e011c {
            get {
                return ResourceManager.GetString("e0x803e011c", resourceCulture);
            }
        }

        internal static string e0x803e0120 {
            get {
                return ResourceManager.GetString("e0x803e0120", resourceCulture);
            }
        }

        internal static string e0x803e012a {
            get {
                return ResourceManager.GetString("e0x803e012a", resourceCulture);
            }
        }

        internal static string e0x803e012b {
            get {
                return ResourceManager.GetString("e0x803e012b", resourceCulture);
            }
        }

        internal static string e0x803e0200 {
            get {
                return ResourceManager.GetString("e0x803e0200", resourceCulture);
            }
        }

        internal static string e0x803e0201 {
            get {
                return ResourceManager.GetString("e0x803e0201", resourceCulture);
            }
        }

        internal static string e0x803e0202 {
            get {
                return ResourceManager.GetString("e0x803e0202", resourceCulture);
            }
        }

        internal static string e0x803e0203 {
            get {
                return ResourceManager.GetString("e0x803e0203", resourceCulture);
            }
        }

        internal static string e0x803e0204 {
            get {
                return ResourceManager.GetString("e0x803e0204", resourceCulture);
            }
        }

        internal static string e0x803e0205 {
            get {
                return ResourceManager.GetString("e0x803e0205", resourceCulture);
            }
        }

        internal static string e0x803e0206 {
            get {
                return ResourceManager.GetString("e0x803e0206", resourceCulture);
            }
        }

        internal static string e0x803e0207 {
            get {
                return ResourceManager.GetString("e0x803e0207", resourceCulture);
            }
        }

        internal static string e0x803e0208 {
            get {
                return ResourceManager.GetString("e0x803e0208", resourceCulture);
            }
        }

        internal static string e0x803e0209 {
            get {
                return ResourceManager.GetString("e0x803e0209", resourceCulture);
            }
        }
    }
}
