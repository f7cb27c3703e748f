namespace Ixtera.SAINT.Resources {
    internal partial class ErrorResources {
        
        internal static string e0x80072020 {
            get {
                return ResourceManager.GetString("e0x80072020", resourceCulture);
            }
        }
        
        internal static string e0x80072021 {
            get {
                return ResourceManager.GetString("e0x80072021", resourceCulture);
            }
        }
        
        internal static string e0x80072022 {
            get {
                return ResourceManager.GetString("e0x80072022", resourceCulture);
            }
        }
        
        internal static string e0x80072023 {
            get {
                return ResourceManager.GetString("e0x80072023", resourceCulture);
            }
        }
        
        internal static string e0x80072024 {
            get {
                return ResourceManager.GetString("e0x80072024", resourceCulture);
            }
        }
        
        internal static string e0x80072025 {
            get {
                return ResourceManager.GetString("e0x80072025", resourceCulture);
            }
        }
        
        internal static string e0x80072026 {
            get {
                return ResourceManager.GetString("e0x80072026", resourceCulture);
            }
        }
        
        internal static string e0x80072027 {
            get {
                return ResourceManager.GetString("e0x80072027", resourceCulture);
            }
        }
        
        internal static string e0x80072028 {
            get {
                return ResourceManager.GetString("e0x80072028", resourceCulture);
            }
        }
        
        internal static string e0x80072029 {
            get {
                return ResourceManager.GetString("e0x80072029", resourceCulture);
            }
        }
        
        internal static string e0x8007202a {
            get {
                return ResourceManager.GetString("e0x8007202a", resourceCulture);
            }
        }
        
        internal static string e0x8007202b {
            get {
                return ResourceManager.GetString("e0x8007202b", resourceCulture);
            }
        }
        
        internal static string e0x8007202c {
            get {
                return ResourceManager.GetString("e0x8007202c", resourceCulture);
            }
        }
        
        internal static string e0x8007202d {
            get {
                return ResourceManager.GetString("e0x8007202d", resourceCulture);
            }
        }
        
        internal static string e0x8007202e {
            get {
                return ResourceManager.GetString("e0x8007202e", resourceCulture);
            }
        }
        
        internal static string e0x8007202f {
            get {
                return ResourceManager.GetString("e0x8007202f", resourceCulture);
            }
        }
        
        internal static string e0x80072030 {
            get {
                return ResourceManager.GetString("e0x80072030", resourceCulture);
            }
        }
        
        internal static string e0x80072031 {
            get {
                return ResourceManager.GetString("e0x80072031", resourceCulture);
            }
        }
        
        internal static string e0x80072032 {
            get {
                return ResourceManager.GetString("e0x80072032", resourceCulture);
            }
        }
        
        internal static string e0x80072033 {
            get {
                return ResourceManager.GetString("e0x80072033", resourceCulture);
            }
        }
        
        internal static string e0x80072034 {
            get {
                return ResourceManager.GetString("e0x80072034", resourceCulture);
            }
        }
        
        internal static string e0x80072035 {
            get {
                return ResourceManager.GetString("e0x80072035", resourceCulture);
            }
        }
        
        internal static string e0x80072036 {
            get {
                return ResourceManager.GetString("e0x80072036", resourceCulture);
            }
        }
        
        internal static string e0x80072037 {
            get {
                return ResourceManager.GetString("e0x80072037", resourceCulture);
            }
        }
        
        internal static string e0x80072038 {
            get {
                return ResourceManager.GetString("e0x80072038", resourceCulture);
            }
        }
        
        internal static string e0x80072039 {
            get {
                return ResourceManager.GetString("e0x80072039", resourceCulture);
            }
        }
        
        internal static string e0x8007203a {
            get {
                return ResourceManager.GetString("e0x8007203a", resourceCulture);
            }
        }
        
        internal static string e0x8007203b {
            get {
                return ResourceManager.GetString("e0x8007203b", resourceCulture);
            }
        }
        
        internal static string e0x8007203c {
            get {
                return ResourceManager.GetString("e0x8007203c", resourceCulture);
            }
        }
        
        internal static string e0x8007203d {
            get {
                return ResourceManager.GetString("e0x8007203d", resourceCulture);
            }
        }
        
        internal static string e0x8007203e {
            get {
                return ResourceManager.GetString("e0x8007203e", resourceCulture);
            }
        }
        
        internal static string e0x8007203f {
            get {
                return ResourceManager.GetString("e0x8007203f", resourceCulture);
            }
        }
        
        internal static string e0x80072040 {
            get {
                return ResourceManager.GetString("e0x80072040", resourceCulture);
            }
        }
        
        internal static string e0x80072041 {
            get {
                return ResourceManager.GetString("e0x80072041", resourceCulture);
            }
        }
        
        internal static string e0x80072042 {
            get {
                return ResourceManager.GetString("e0x80072042", resourceCulture);
            }
        }
        
        internal static string e0x80072043 {
            get {
                return ResourceManager.GetString("e0x80072043", resourceCulture);
            }
        }
        
        internal static string e0x80072044 {
            get {
                return ResourceManager.GetString("e0x80072044", resourceCulture);
            }
        }
        
        internal static string e0x80072045 {
            get {
                return ResourceManager.GetString("e0x80072045", resourceCulture);
            }
        }
        
        internal static string e0x80072046 {
            get {
                return ResourceManager.GetString("e0x80072046", resourceCulture);
            }
        }
        
        internal static string e0x80072047 {
            get {
                return ResourceManager.GetString("e0x80072047", resourceCulture);
            }
        }
        
        internal static string e0x8007206d {
            get {
                return ResourceManager.GetString("e0x8007206d", resourceCulture);
            }
        }
        
        internal static string e0x8007206e {
            get {
                return ResourceManager.GetString("e0x8007206e", resourceCulture);
            }
        }
        
        internal static string e0x8007206f {
            get {
                return ResourceManager.GetString("e0x8007206f", resourceCulture);
            }
        }
        
        internal static string e0x80072070 {
            get {
                return ResourceManager.GetString("e0x80072070", resourceCulture);
            }
        }
        
        internal static string e0x80072071 {
            get {
                return ResourceManager.GetString("e0x80072071", resourceCulture);
            }
        }
        
        internal static string e0x80072072 {
            get {
                return ResourceManager.GetString("e0x80072072", resourceCulture);
            }
        }
        
        internal static string e0x80072073 {
            get {
                return ResourceManager.GetString("e0x80072073", resourceCulture);
            }
        }
        
        internal static string e0x80072074 {
            get {
                return ResourceManager.GetString("e0x80072074", resourceCulture);
            }
        }
        
        internal static string e0x80072075 {
            get {
                return ResourceManager.GetString("e0x80072075", resourceCulture);
            }
        }
        
        internal static string e0x80072076 {
            get {
                return ResourceManager.GetString("e0x80072076", resourceCulture);
            }
        }
        
        internal static string e0x80072077 {
            get {
                return ResourceManager.GetString("e0x80072077", resourceCulture);
            }
        }
        
        internal static string e0x80072078 {
            get {
                return ResourceManager.GetString("e0x80072078", resourceCulture);
            }
        }
        
        internal static string e0x80072079 {
            get {
                return ResourceManager.GetString("e0x80072079", resourceCulture);
            }
        }
        
        internal static string e0x8007207a {
            get {
                return ResourceManager.GetString("e0x8007207a", resourceCulture);
            }
        }
        
        internal static string e0x8007207b {
            get {
                return ResourceManager.GetString("e0x8007207b", resourceCulture);
            }
        }
        
        internal static string e0x8007207c {
            get {
                return ResourceManager.GetString("e0x8007207c", resourceCulture);
            }
        }
        
        internal static string e0x8007207d {
            get {
                return ResourceManager.GetString("e0x8007207d", resourceCulture);
            }
        }
        
        internal static string e0x8007207e {
            get {
                return ResourceManager.GetString("e0x8007207e", resourceCulture);
            }
        }
        
        internal static string e0x80072080 {
            get {
                return ResourceManager.GetString("e0x80072080", resourceCulture);
            }
        }
        
        internal static string e0x80072081 {
            get {
                return ResourceManager.GetString("e0x80072081", resourceCulture);
            }
        }
        
        internal static string e0x80072082 {
            get {
                return ResourceManager.GetString("e0x80072082", resourceCulture);
            }
        }
        
        internal static string e0x80072083 {
            get {
                return ResourceManager.GetString("e0x80072083", resourceCulture);
            }
        }
        
        internal static string e0x80072084 {
            get {
                return ResourceManager.GetString("e0x80072084", resourceCulture);
            }
        }
        
        internal static string e0x80072085 {
            get {
                return ResourceManager.GetString("e0x80072085", resourceCulture);
            }
        }
        
        internal static string e0x80072086 {
            get {
                return ResourceManager.GetString("e0x80072086", resourceCulture);
            }
        }
        
        internal static string e0x80072087 {
            get {
                return ResourceManager.GetString("e0x80072087", resourceCulture);
            }
        }
        
        internal static string e0x80072088 {
            get {
                return ResourceManager.GetString("e0x80072088", resourceCulture);
            }
        }
        
        internal static string e0x80072089 {
            get {
                return ResourceManager.GetString("e0x80072089", resourceCulture);
            }
        }
        
        internal static string e0x8007208a {
            get {
                return ResourceManager.GetString("e0x8007208a", resourceCulture);
            }
        }
        
        internal static string e0x8007208b {
            get {
                return ResourceManager.GetString("e0x8007208b", resourceCulture);
            }
        }
        
        internal static string e0x8007208c {
            get {
                return ResourceManager.GetString("e0x8007208c", resourceCulture);
            }
        }
        
        internal static string e0x8007208d {
            get {
                return ResourceManager.GetString("e0x8007208d", resourceCulture);
            }
        }
        
        internal static string e0x8007208e {
            get {
                return ResourceManager.GetString("e0x8007208e", resourceCulture);
            }
        }
        
        internal static string e0x8007208f {
            get {
                return ResourceManager.GetString("e0x8007208f", resourceCulture);
            }
        }
        
        internal static string e0x80072090 {
            get {
                return ResourceManager.GetString("e0x80072090", resourceCulture);
            }
        }
        
        internal static string e0x80072091 {
            get {
                return ResourceManager.GetString("e0x80072091", resourceCulture);
            }
        }
        
        internal static string e0x80072092 {
            get {
                return ResourceManager.GetString("e0x80072092", resourceCulture);
            }
        }
        
        internal static string e0x80072093 {
            get {
                return ResourceManager.GetString("e0x80072093", resourceCulture);
            }
        }
        
        internal static string e0x80072094 {
            get {
                return ResourceManager.GetString("e0x80072094", resourceCulture);
            }
        }
        
        internal static string e0x80072095 {
            get {
                return ResourceManager.GetString("e0x80072095", resourceCulture);
            }
        }
        
        internal static string e0x80072096 {
            get {
                return ResourceManager.GetString("e0x80072096", resourceCulture);
            }
        }
        
        internal static string e0x80072097 {
            get {
                return ResourceManager.GetString("e0x80072097", resourceCulture);
            }
        }
        
        internal static string e0x80072098 {
            get {
                return ResourceManager.GetString("e0x80072098", resourceCulture);
            }
        }
        
        internal static string e0x80072099 {
            get {
                return ResourceManager.GetString("e0x80072099", resourceCulture);
            }
        }
        
        internal static string e0x8007209a {
            get {
                return ResourceManager.GetString("e0x8007209a", resourceCulture);
            }
        }
        
        internal static string e0x8007209b {
            get {
                return ResourceManager.GetString("e0x8007209b", resourceCulture);
            }
        }
        
        internal static string e0x8007209c {
            get {
                return ResourceManager.GetString("e0x8007209c", resourceCulture);
            }
        }
        
        internal static string e0x8007209d {
            get {
                return ResourceManager.GetString("e0x8007209d", resourceCulture);
            }
        }
        
        internal static string e0x8007209e {
            get {
                return ResourceManager.GetString("e0x8007209e", resourceCulture);
            }
        }
        
        internal static string e0x8007209f {
            get {
                return ResourceManager.GetString("e0x8007209f", resourceCulture);
            }
        }
        
        internal static string e0x800720a0 {
            get {
                return ResourceManager.GetString("e0x800720a0", resourceCulture);
            }
        }
        
        internal static string e0x800720a1 {
            get {
                return ResourceManager.GetString("e0x800720a1", resourceCulture);
            }
        }
        
        internal static string e0x800720a2 {
            get {
                return ResourceManager.GetString("e0x800720a2", resourceCulture);
            }
        }
        
        internal static string e0x800720a3 {
            get {
                return ResourceManager.GetString("e0x800720a3", resourceCulture);
            }
        }
        
        internal static string e0x800720a4 {
            get {
                return ResourceManager.GetString("e0x800720a4", resourceCulture);
            }
        }
        
        internal static string e0x800720a5 {
            get {
                return ResourceManager.GetString("e0x800720a5", resourceCulture);
            }
        }
        
        internal static string e0x800720a6 {
            get {
                return ResourceManager.GetString("e0x800720a6", resourceCulture);
            }
        }
        
        internal static string e0x800720a7 {
            get {
                return ResourceManager.GetString("e0x800720a7", resourceCulture);
            }
        }
        
        internal static string e0x800720a8 {
            get {
                return ResourceManager.GetString("e0x800720a8", resourceCulture);
            }
        }
        
        internal static string e0x800720a9 {
            get {
                return ResourceManager.GetString("e0x800720a9", resourceCulture);
            }
        }
        
        internal static string e0x800720aa {
            get {
                return ResourceManager.GetString("e0x800720aa", resourceCulture);
            }
        }
        
        internal static string e0x800720ab {
            get {
                return ResourceManager.GetString("e0x800720ab", resourceCulture);
            }
        }
        
        internal static string e0x800720ac {
            get {
                return ResourceManager.GetString("e0x800720ac", resourceCulture);
            }
        }
        
        internal static string e0x800720ad {
            get {
                return ResourceManager.GetString("e0x800720ad", resourceCulture);
            }
        }
        
        internal static string e0x800720ae {
            get {
                return ResourceManager.GetString("e0x800720ae", resourceCulture);
            }
        }
        
        internal static string e0x800720af {
            get {
                return ResourceManager.GetString("e0x800720af", resourceCulture);
            }
        }
        
        internal static string e0x800720b0 {
            get {
                return ResourceManager.GetString("e0x800720b0", resourceCulture);
            }
        }
        
        internal static string e0x800720b1 {
            get {
                return ResourceManager.GetString("e0x800720b1", resourceCulture);
            }
        }
        
        internal static string e0x800720b2 {
            get {
                return ResourceManager.GetString("e0x800720b2", resourceCulture);
            }
        }
        
        internal static string e0x800720b3 {
            get {
                return ResourceManager.GetString("e0x800720b3", resourceCulture);
            }
        }
        
        internal static string e0x800720b4 {
            get {
                return ResourceManager.GetString("e0x800720b4", resourceCulture);
            }
        }
        
        internal static string e0x800720b5 {
            get {
                return ResourceManager.GetString("e0x800720b5", resourceCulture);
            }
        }
        
        internal static string e0x800720b6 {
            get {
                return ResourceManager.GetString("e0x800720b6", resourceCulture);
            }
        }
        
        internal static string e0x800720b7 {
            get {
                return ResourceManager.GetString("e0x800720b7", resourceCulture);
            }
        }
        
        internal static string e0x800720b8 {
            get {
                return ResourceManager.GetString("e0x800720b8", resourceCulture);
            }
        }
        
        internal static string e0x800720b9 {
            get {
                return ResourceManager.GetString("e0x800720b9", resourceCulture);
            }
        }
        
        internal static string e0x800720ba {
            get {
                return ResourceManager.GetString("e0x800720ba", resourceCulture);
            }
        }
        
        internal static string e0x800720bb {
            get {
                return ResourceManager.GetString("e0x800720bb", resourceCulture);
            }
        }
        
        internal static string e0x800720bc {
            get {
                return ResourceManager.GetString("e0x800720bc", resourceCulture);
            }
        }
        
        internal static string e0x800720bd {
            get {
                return ResourceManager.GetString("e0x800720bd", resourceCulture);
            }
        }
        
        internal static string e0x800720be {
            get {
                return ResourceManager.GetString("e0x800720be", resourceCulture);
            }
        }
        
        internal static string e0x800720bf {
            get {
                return ResourceManager.GetString("e0x800720bf", resourceCulture);
            }
        }
        
        internal static string e0x800720c0 {
            get {
                return ResourceManager.GetString("e0x800720c0", resourceCulture);
            }
        }
        
        internal static string e0x800720c1 {
            get {
                return ResourceManager.GetString("e0x800720c1", resourceCulture);
            }
        }
        
        internal static string e0x800720c2 {
            get {
                return ResourceManager.GetString("e0x800720c2", resourceCulture);
            }
        }
        
        internal static string e0x800720c3 {
            get {
                return ResourceManager.GetString("e0x800720c3", resourceCulture);
            }
        }
        
        internal static string e0x800720c4 {
            get {
                return ResourceManager.GetString("e0x800720c4", resourceCulture);
            }
        }
        
        internal static string e0x800720c5 {
            get {
                return ResourceManager.GetString("e0x800720c5", resourceCulture);
            }
        }
        
        internal static string e0x800720c6 {
            get {
                return ResourceManager.GetString("e0x800720c6", resourceCulture);
            }
        }
        
        internal static string e0x800720c7 {
            get {
                return ResourceManager.GetString("e0x800720c7", resourceCulture);
            }
        }
        
        internal static string e0x800720c8 {
            get {
                return ResourceManager.GetString("e0x800720c8", resourceCulture);
            }
        }
        
        internal static string e0x800720c9 {
            get {
                return ResourceManager.GetString("e0x800720c9", resourceCulture);
            }
        }
        
        internal static string e0x800720ca {
            get {
                return ResourceManager.GetString("e0x800720ca", resourceCulture);
            }
        }
        
        internal static string e0x800720cb {
            get {
                return ResourceManager.GetString("e0x800720cb", resourceCulture);
            }
        }
        
        internal static string e0x800720cc {
            get {
                return ResourceManager.GetString("e0x800720cc", resourceCulture);
            }
        }
        
        internal static string e0x800720cd {
            get {
                return ResourceManager.GetString("e0x800720cd", resourceCulture);
            }
        }
        
        internal static string e0x800720ce {
            get {
                return ResourceManager.GetString("e0x800720ce", resourceCulture);
            }
        }
        
        internal static string e0x800720cf {
            get {
                return ResourceManager.GetString("e0x800720cf", resourceCulture);
            }
        }
        
        internal static string e0x800720d0 {
            get {
                return ResourceManager.GetString("e0x800720d0", resourceCulture);
            }
        }
        
        internal static string e0x800720d1 {
            get {
                return ResourceManager.GetString("e0x800720d1", resourceCulture);
            }
        }
        
        internal static string e0x800720d2 {
            get {
                return ResourceManager.GetString("e0x800720d2", resourceCulture);
            }
        }
        
        internal static string e0x800720d3 {
            get {
                return ResourceManager.GetString("e0x800720d3", resourceCulture);
            }
        }
        
        internal static string e0x800720d4 {
            get {
                return ResourceManager.GetString("e0x800720d4", resourceCulture);
            }
        }
        
        internal static string e0x800720d5 {
            get {
                return ResourceManager.GetString("e0x800720d5", resourceCulture);
            }
        }
        
        internal static string e0x800720d6 {
            get {
                return ResourceManager.GetString("e0x800720d6", resourceCulture);
            }
        }
        
        internal static string e0x800720d7 {
            get {
                return ResourceManager.GetString("e0x800720d7", resourceCulture);
            }
        }
        
        internal static string e0x800720d8 {
            get {
                return ResourceManager.GetString("e0x800720d8", resourceCulture);
            }
        }
        
        internal static string e0x800720d9 {
            get {
                return ResourceManager.GetString("e0x800720d9", resourceCulture);
            }
        }
        
        internal static string e0x800720da {
            get {
                return ResourceManager.GetString("e0x800720da", resourceCulture);
            }
        }
        
        internal static string e0x800720db {
            get {
                return ResourceManager.GetString("e0x800720db", resourceCulture);
            }
        }
        
        internal static string e0x800720dc {
            get {
                return ResourceManager.GetString("e0x800720dc", resourceCulture);
            }
        }
        
        internal static string e0x800720dd {
            get {
                return ResourceManager.GetString("e0x800720dd", resourceCulture);
            }
        }
        
        internal static string e0x800720de {
            get {
                return ResourceManager.GetString("e0x800720de", resourceCulture);
            }
        }
        
        internal static string e0x800720df {
            get {
                return ResourceManager.GetString("e0x800720df", resourceCulture);
            }
        }
        
        internal static string e0x800720e0 {
            get {
                return ResourceManager.GetString("e0x800720e0", resourceCulture);
            }
        }
        
        internal static string e0x800720e1 {
            get {
                return ResourceManager.GetString("e0x800720e1", resourceCulture);
            }
        }
        
        internal static string e0x800720e2 {
            get {
                return ResourceManager.GetString("e0x800720e2", resourceCulture);
            }
        }
        
        internal static string e0x800720e3 {
            get {
                return ResourceManager.GetString("e0x800720e3", resourceCulture);
            }
        }
        
        internal static string e0x800720e4 {
            get {
                return ResourceManager.GetString("e0x800720e4", resourceCulture);
            }
        }
        
        internal static string e0x800720e5 {
            get {
                return ResourceManager.GetString("e0x800720e5", resourceCulture);
            }
        }
        
        internal static string e0x800720e6 {
            get {
                return ResourceManager.GetString("e0x800720e6", resourceCulture);
            }
        }
        
        internal static string e0x800720e7 {
            get {
                return ResourceManager.GetString("e0x800720e7", resourceCulture);
            }
        }
        
        internal static string e0x800720e8 {
            get {
                return ResourceManager.GetString("e0x800720e8", resourceCulture);
            }
        }
        
        internal static string e0x800720e9 {
            get {
                return ResourceManager.GetString("e0x800720e9", resourceCulture);
            }
        }
        
        internal static string e0x800720ea {
            get {
                return ResourceManager.GetString("e0x800720ea", resourceCulture);
            }
        }
        
        internal static string e0x800720eb {
            get {
                return ResourceManager.GetString("e0x800720eb", resourceCulture);
            }
        }
        
        internal static string e0x800720ec {
            get {
                return ResourceManager.GetString("e0x800720ec", resourceCulture);
            }
        }
        
        internal static string e0x800720ed {
            get {
                return ResourceManager.GetString("e0x800720ed", resourceCulture);
            }
        }
        
        internal static string e0x800720ee {
            get {
                return ResourceManager.GetString("e0x800720ee", resourceCulture);
            }
        }
        
        internal static string e0x800720ef {
            get {
                return ResourceManager.GetString("e0x800720ef", resourceCulture);
            }
        }
        
        internal static string e0x800720f0 {
            get {
                return ResourceManager.GetString("e0x800720f0", resourceCulture);
            }
        }
        
        internal static string e0x800720f1 {
            get {
                return ResourceManager.GetString("e0x800720f1", resourceCulture);
            }
        }
        
        internal static string e0x800720f2 {
            get {
                return ResourceManager.GetString("e0x800720f2", resourceCulture);
            }
        }
        
        internal static string e0x800720f3 {
            get {
                return ResourceManager.GetString("e0x800720f3", resourceCulture);
            }
        }
        
        internal static string e0x800720f4 {
            get {
                return ResourceManager.GetString("e0x800720f4", resourceCulture);
            }
        }
        
        internal static string e0x800720f5 {
            get {
                return ResourceManager.GetString("e0x800720f5", resourceCulture);
            }
        }
        
        internal static string e0x800720f6 {
            get {
                return ResourceManager.GetString("e0x800720f6", resourceCulture);
            }
        }
        
        internal static string e0x800720f7 {
            get {
                return ResourceManager.GetString("e0x800720f7", resourceCulture);
            }
        }
        
        internal static string e0x800720f8 {
            get {
                return ResourceManager.GetString("e0x800720f8", resourceCulture);
            }
        }
        
        internal static string e0x800720f9 {
            get {
                return ResourceManager.GetString("e0x800720f9", resourceCulture);
            }
        }
        
        internal static string e0x800720fa {
            get {
                return ResourceManager.GetString("e0x800720fa", resourceCulture);
            }
        }
        
        internal static string e0x800720fb {
            get {
                return ResourceManager.GetString("e0x800720fb", resourceCulture);
            }
        }
        
        internal static string e0x800720fc {
            get {
                return ResourceManager.GetString("e0x800720fc", resourceCulture);
            }
        }
        
        internal static string e0x800720fd {
            get {
                return ResourceManager.GetString("e0x800720fd", resourceCulture);
            }
        }
        
        internal static string e0x800720fe {
            get {
                return ResourceManager.GetString("e0x800720fe", resourceCulture);
            }
        }
        
        internal static string e0x800720ff {
            get {
                return ResourceManager.GetString("e0x800720ff", resourceCulture);
            }
        }
        
        internal static string e0x80072100 {
            get {
                return ResourceManager.GetString("e0x80072100", resourceCulture);
            }
        }
        
        internal static string e0x80072101 {
            get {
                return ResourceManager.GetString("e0x80072101", resourceCulture);
            }
        }
        
        internal static string e0x80072102 {
            get {
                return ResourceManager.GetString("e0x80072102", resourceCulture);
            }
        }
        
        internal static string e0x80072103 {
            get {
                return ResourceManager.GetString("e0x80072103", resourceCulture);
            }
        }
        
        internal static string e0x80072104 {
            get {
                return ResourceManager.GetString("e0x80072104", resourceCulture);
            }
        }
        
        internal static string e0x80072105 {
            get {
                return ResourceManager.GetString("e0x80072105", resourceCulture);
            }
        }
        
        internal static string e0x80072106 {
            get {
                return ResourceManager.GetString("e0x80072106", resourceCulture);
            }
        }
        
        internal static string e0x80072107 {
            get {
                return ResourceManager.GetString("e0x80072107", resourceCulture);
            }
        }
        
        internal static string e0x80072108 {
            get {
                return ResourceManager.GetString("e0x80072108", resourceCulture);
            }
        }
        
        internal static string e0x80072109 {
            get {
                return ResourceManager.GetString("e0x80072109", resourceCulture);
            }
        }
        
        internal static string e0x8007210a {
            get {
                return ResourceManager.GetString("e0x8007210a", resourceCulture);
            }
        }
        
        internal static string e0x8007210b {
            get {
                return ResourceManager.GetString("e0x8007210b", resourceCulture);
            }
        }
        
        internal static string e0x8007210c {
            get {
                return ResourceManager.GetString("e0x8007210c", resourceCulture);
            }
        }
        
        internal static string e0x8007210d {
            get {
                return ResourceManager.GetString("e0x8007210d", resourceCulture);
            }
        }
        
        internal static string e0x8007210e {
            get {
                return ResourceManager.GetString("e0x8007210e", resourceCulture);
            }
        }
        
        internal static string e0x8007210f {
            get {
                return ResourceManager.GetString("e0x8007210f", resourceCulture);
            }
        }
        
        internal static string e0x80072110 {
            get {
                return ResourceManager.GetString("e0x80072110", resourceCulture);
            }
        }
        
        internal static string e0x80072111 {
            get {
                return ResourceManager.GetString("e0x80072111", resourceCulture);
            }
        }
        
        internal static string e0x80072112 {
            get {
                return ResourceManager.GetString("e0x80072112", resourceCulture);
            }
        }
        
        internal static string e0x80072113 {
            get {
                return ResourceManager.GetString("e0x80072113", resourceCulture);
            }
        }
        
        internal static string e0x80072114 {
            get {
                return ResourceManager.GetString("e0x80072114", resourceCulture);
            }
        }
        
        internal static string e0x80072115 {
            get {
                return ResourceManager.GetString("e0x80072115", resourceCulture);
            }
        }
        
        internal static string e0x80072116 {
            get {
                return ResourceManager.GetString("e0x80072116", resourceCulture);
            }
        }
        
        internal static string e0x80072117 {
            get {
                return ResourceManager.GetString("e0x80072117", resourceCulture);
            }
        }
        
        internal static string e0x80072118 {
            get {
                return ResourceManager.GetString("e0x80072118", resourceCulture);
            }
        }
        
        internal static string e0x80072119 {
            get {
                return ResourceManager.GetString("e0x80072119", resourceCulture);
            }
        }
        
        internal static string e0x8007211a {
            get {
                return ResourceManager.GetString("e0x8007211a", resourceCulture);
            }
        }
        
        internal static string e0x8007211b {
            get {
                return ResourceManager.GetString("e0x8007211b", resourceCulture);
            }
        }
        
        internal static string e0x8007211c {
            get {
                return ResourceManager.GetString("e0x8007211c", resourceCulture);
            }
        }
        
        internal static string e0x8007211d {
            get {
                return ResourceManager.GetString("e0x8007211d", resourceCulture);
            }
        }
        
        internal static string e0x8007211e {
            get {
                return ResourceManager.GetString("e0x8007211e", resourceCulture);
            }
        }
        
        internal static string e0x8007211f {
            get {
                return ResourceManager.GetString("e0x8007211f", resourceCulture);
            }
        }
        
        internal static string e0x80072120 {
            get {
                return ResourceManager.GetString("e0x80072120", resourceCulture);
            }
        }
        
        internal static string e0x80072121 {
            get {
                return ResourceManager.GetString("e0x80072121", resourceCulture);
            }
        }
        
        internal static string e0x80072122 {
            get {
                return ResourceManager.GetString("e0x80072122", resourceCulture);
            }
        }
        
        internal static string e0x80072123 {
            get {
                return ResourceManager.GetString("e0x80072123", resourceCulture);
            }
        }
        
        internal static string e0x80072124 {
            get {
                return ResourceManager.GetString("e0x80072124", resourceCulture);
            }
        }
        
        internal static string e0x80072125 {
            get {
                return ResourceManager.GetString("e0x80072125", resourceCulture);
            }
        }
        
        internal static string e0x80072126 {
            get {
                return ResourceManager.GetString("e0x80072126", resourceCulture);
            }
        }
        
        internal static string e0x80072127 {
            get {
                return ResourceManager.GetString("e0x80072127", resourceCulture);
            }
        }
        
        internal static string e0x80072128 {
            get {
                return ResourceManager.GetString("e0x80072128", resourceCulture);
            }
        }
        
        internal static string e0x80072129 {
            get {
                return ResourceManager.GetString("e0x80072129", resourceCulture);
            }
        }
        
        internal static string e0x8007212a {
            get {
                return ResourceManager.GetString("e0x8007212a", resourceCulture);
            }
        }
        
        internal static string e0x8007212b {
            get {
                return ResourceManager.GetString("e0x8007212b", resourceCulture);
            }
        }
        
        internal static string e0x8007212c {
            get {
                return ResourceManager.GetString("e0x8007212c", resourceCulture);
            }
        }
        
        internal static string e0x8007212d {
            get {
                return ResourceManager.GetString("e0x8007212d", resourceCulture);
            }
        }
        
        internal static string e0x8007212e {
            get {
                return ResourceManager.GetString("e0x8007212e", resourceCulture);
            }
        }
        
        internal static string e0x8007212f {
            get {
                return ResourceManager.GetString("e0x8007212f", resourceCulture);
            }
        }
        
        internal static string e0x80072130 {
            get {
                return ResourceManager.GetString("e0x80072130", resourceCulture);
            }
        }
        
        internal static string e0x80072131 {
            get {
                return ResourceManager.GetString("e0x80072131", resourceCulture);
            }
        }
        
        internal static string e0x80072132 {
            get {
                return ResourceManager.GetString("e0x80072132", resourceCulture);
            }
        }
        
        internal static string e0x80072133 {
            get {
                return ResourceManager.GetString("e0x80072133", resourceCulture);
            }
        }
        
        internal static string e0x80072134 {
            get {
                return ResourceManager.GetString("e0x80072134", resourceCulture);
            }
        }
        
        internal static string e0x80072135 {
            get {
                return ResourceManager.GetString("e0x80072135", resourceCulture);
            }
        }
        
        internal static string e0x80072136 {
            get {
                return ResourceManager.GetString("e0x80072136", resourceCulture);
            }
        }
        
        internal static string e0x80072137 {
            get {
                return ResourceManager.GetString("e0x80072137", resourceCulture);
            }
        }
        
        internal static string e0x80072138 {
            get {
                return ResourceManager.GetString("e0x80072138", resourceCulture);
            }
        }
        
        internal static string e0x80072139 {
            get {
                return ResourceManager.GetString("e0x80072139", resourceCulture);
            }
        }
        
        internal static string e0x8007213a {
            get {
                return ResourceManager.GetString("e0x8007213a", resourceCulture);
            }
        }
        
        internal static string e0x8007213b {
            get {
                return ResourceManager.GetString("e0x8007213b", resourceCulture);
            }
        }
        
        internal static string e0x8007213c {
            get {
                return ResourceManager.GetString("e0x8007213c", resourceCulture);
            }
        }
        
        internal static string e0x8007213d {
            get {
                return ResourceManager.GetString("e0x8007213d", resourceCulture);
            }
        }
        
        internal static string e0x8007213e {
            get {
                return ResourceManager.GetString("e0x8007213e", resourceCulture);
            }
        }
    }
}
