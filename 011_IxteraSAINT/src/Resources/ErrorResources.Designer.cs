namespace Ixtera.SAINT.Resources {
    internal partial class ErrorResources {
        
        internal static string e0x8007059b {
            get {
                return ResourceManager.GetString("e0x8007059b", resourceCulture);
            }
        }
        
        internal static string e0x8007059c {
            get {
                return ResourceManager.GetString("e0x8007059c", resourceCulture);
            }
        }
        
        internal static string e0x8007059d {
            get {
                return ResourceManager.GetString("e0x8007059d", resourceCulture);
            }
        }
        
        internal static string e0x8007059e {
            get {
                return ResourceManager.GetString("e0x8007059e", resourceCulture);
            }
        }
        
        internal static string e0x8007059f {
            get {
                return ResourceManager.GetString("e0x8007059f", resourceCulture);
            }
        }
        
        internal static string e0x800705a0 {
            get {
                return ResourceManager.GetString("e0x800705a0", resourceCulture);
            }
        }
        
        internal static string e0x800705a1 {
            get {
                return ResourceManager.GetString("e0x800705a1", resourceCulture);
            }
        }
        
        internal static string e0x800705a2 {
            get {
                return ResourceManager.GetString("e0x800705a2", resourceCulture);
            }
        }
        
        internal static string e0x800705a3 {
            get {
                return ResourceManager.GetString("e0x800705a3", resourceCulture);
            }
        }
        
        internal static string e0x800705a4 {
            get {
                return ResourceManager.GetString("e0x800705a4", resourceCulture);
            }
        }
        
        internal static string e0x800705a5 {
            get {
                return ResourceManager.GetString("e0x800705a5", resourceCulture);
            }
        }
        
        internal static string e0x800705a6 {
            get {
                return ResourceManager.GetString("e0x800705a6", resourceCulture);
            }
        }
        
        internal static string e0x800705a7 {
            get {
                return ResourceManager.GetString("e0x800705a7", resourceCulture);
            }
        }
        
        internal static string e0x800705a8 {
            get {
                return ResourceManager.GetString("e0x800705a8", resourceCulture);
            }
        }
        
        internal static string e0x800705a9 {
            get {
                return ResourceManager.GetString("e0x800705a9", resourceCulture);
            }
        }
        
        internal static string e0x800705aa {
            get {
                return ResourceManager.GetString("e0x800705aa", resourceCulture);
            }
        }
        
        internal static string e0x800705ab {
            get {
                return ResourceManager.GetString("e0x800705ab", resourceCulture);
            }
        }
        
        internal static string e0x800705ac {
            get {
                return ResourceManager.GetString("e0x800705ac", resourceCulture);
            }
        }
        
        internal static string e0x800705ad {
            get {
                return ResourceManager.GetString("e0x800705ad", resourceCulture);
            }
        }
        
        internal static string e0x800705ae {
            get {
                return ResourceManager.GetString("e0x800705ae", resourceCulture);
            }
        }
        
        internal static string e0x800705af {
            get {
                return ResourceManager.GetString("e0x800705af", resourceCulture);
            }
        }
        
        internal static string e0x800705b0 {
            get {
                return ResourceManager.GetString("e0x800705b0", resourceCulture);
            }
        }
        
        internal static string e0x800705b1 {
            get {
                return ResourceManager.GetString("e0x800705b1", resourceCulture);
            }
        }
        
        internal static string e0x800705b2 {
            get {
                return ResourceManager.GetString("e0x800705b2", resourceCulture);
            }
        }
        
        internal static string e0x800705b3 {
            get {
                return ResourceManager.GetString("e0x800705b3", resourceCulture);
            }
        }
        
        internal static string e0x800705b4 {
            get {
                return ResourceManager.GetString("e0x800705b4", resourceCulture);
            }
        }
        
        internal static string e0x800705b5 {
            get {
                return ResourceManager.GetString("e0x800705b5", resourceCulture);
            }
        }
        
        internal static string e0x800705b6 {
            get {
                return ResourceManager.GetString("e0x800705b6", resourceCulture);
            }
        }
        
        internal static string e0x800705b7 {
            get {
                return ResourceManager.GetString("e0x800705b7", resourceCulture);
            }
        }
        
        internal static string e0x800705b8 {
            get {
                return ResourceManager.GetString("e0x800705b8", resourceCulture);
            }
        }
        
        internal static string e0x800705b9 {
            get {
                return ResourceManager.GetString("e0x800705b9", resourceCulture);
            }
        }
        
        internal static string e0x800705ba {
            get {
                return ResourceManager.GetString("e0x800705ba", resourceCulture);
            }
        }
        
        internal static string e0x800705bb {
            get {
                return ResourceManager.GetString("e0x800705bb", resourceCulture);
            }
        }
        
        internal static string e0x800705bc {
            get {
                return ResourceManager.GetString("e0x800705bc", resourceCulture);
            }
        }
        
        internal static string e0x800705bd {
            get {
                return ResourceManager.GetString("e0x800705bd", resourceCulture);
            }
        }
        
        internal static string e0x800705be {
            get {
                return ResourceManager.GetString("e0x800705be", resourceCulture);
            }
        }
        
        internal static string e0x800705bf {
            get {
                return ResourceManager.GetString("e0x800705bf", resourceCulture);
            }
        }
        
        internal static string e0x800705dc {
            get {
                return ResourceManager.GetString("e0x800705dc", resourceCulture);
            }
        }
        
        internal static string e0x800705dd {
            get {
                return ResourceManager.GetString("e0x800705dd", resourceCulture);
            }
        }
        
        internal static string e0x800705de {
            get {
                return ResourceManager.GetString("e0x800705de", resourceCulture);
            }
        }
        
        internal static string e0x800705df {
            get {
                return ResourceManager.GetString("e0x800705df", resourceCulture);
            }
        }
        
        internal static string e0x800705e0 {
            get {
                return ResourceManager.GetString("e0x800705e0", resourceCulture);
            }
        }
        
        internal static string e0x800705e1 {
            get {
                return ResourceManager.GetString("e0x800705e1", resourceCulture);
            }
        }
        
        internal static string e0x8007060e {
            get {
                return ResourceManager.GetString("e0x8007060e", resourceCulture);
            }
        }
        
        internal static string e0x8007060f {
            get {
                return ResourceManager.GetString("e0x8007060f", resourceCulture);
            }
        }
        
        internal static string e0x80070610 {
            get {
                return ResourceManager.GetString("e0x80070610", resourceCulture);
            }
        }
        
        internal static string e0x80070641 {
            get {
                return ResourceManager.GetString("e0x80070641", resourceCulture);
            }
        }
        
        internal static string e0x80070642 {
            get {
                return ResourceManager.GetString("e0x80070642", resourceCulture);
            }
        }
        
        internal static string e0x80070643 {
            get {
                return ResourceManager.GetString("e0x80070643", resourceCulture);
            }
        }
        
        internal static string e0x80070644 {
            get {
                return ResourceManager.GetString("e0x80070644", resourceCulture);
            }
        }
        
        internal static string e0x80070645 {
            get {
                return ResourceManager.GetString("e0x80070645", resourceCulture);
            }
        }
        
        internal static string e0x80070646 {
            get {
                return ResourceManager.GetString("e0x80070646", resourceCulture);
            }
        }
        
        internal static string e0x80070647 {
            get {
                return ResourceManager.GetString("e0x80070647", resourceCulture);
            }
        }
        
        internal static string e0x80070648 {
            get {
                return ResourceManager.GetString("e0x80070648", resourceCulture);
            }
        }
        
        internal static string e0x80070649 {
            get {
                return ResourceManager.GetString("e0x80070649", resourceCulture);
            }
        }
        
        internal static string e0x8007064a {
            get {
                return ResourceManager.GetString("e0x8007064a", resourceCulture);
            }
        }
        
        internal static string e0x8007064b {
            get {
                return ResourceManager.GetString("e0x8007064b", resourceCulture);
            }
        }
        
        internal static string e0x8007064c {
            get {
                return ResourceManager.GetString("e0x8007064c", resourceCulture);
            }
        }
        
        internal static string e0x8007064d {
            get {
                return ResourceManager.GetString("e0x8007064d", resourceCulture);
            }
        }
        
        internal static string e0x8007064e {
            get {
                return ResourceManager.GetString("e0x8007064e", resourceCulture);
            }
        }
        
        internal static string e0x8007064f {
            get {
                return ResourceManager.GetString("e0x8007064f", resourceCulture);
            }
        }
        
        internal static string e0x80070650 {
            get {
                return ResourceManager.GetString("e0x80070650", resourceCulture);
            }
        }
        
        internal static string e0x80070651 {
            get {
                return ResourceManager.GetString("e0x80070651", resourceCulture);
            }
        }
        
        internal static string e0x80070652 {
            get {
                return ResourceManager.GetString("e0x80070652", resourceCulture);
            }
        }
        
        internal static string e0x80070653 {
            get {
                return ResourceManager.GetString("e0x80070653", resourceCulture);
            }
        }
        
        internal static string e0x80070654 {
            get {
                return ResourceManager.GetString("e0x80070654", resourceCulture);
            }
        }
        
        internal static string e0x80070655 {
            get {
                return ResourceManager.GetString("e0x80070655", resourceCulture);
            }
        }
        
        internal static string e0x80070656 {
            get {
                return ResourceManager.GetString("e0x80070656", resourceCulture);
            }
        }
        
        internal static string e0x80070657 {
            get {
                return ResourceManager.GetString("e0x80070657", resourceCulture);
            }
        }
        
        internal static string e0x80070658 {
            get {
                return ResourceManager.GetString("e0x80070658", resourceCulture);
            }
        }
        
        internal static string e0x80070659 {
            get {
                return ResourceManager.GetString("e0x80070659", resourceCulture);
            }
        }
        
        internal static string e0x8007065a {
            get {
                return ResourceManager.GetString("e0x8007065a", resourceCulture);
            }
        }
        
        internal static string e0x8007065b {
            get {
                return ResourceManager.GetString("e0x8007065b", resourceCulture);
            }
        }
        
        internal static string e0x8007065c {
            get {
                return ResourceManager.GetString("e0x8007065c", resourceCulture);
            }
        }
        
        internal static string e0x8007065d {
            get {
                return ResourceManager.GetString("e0x8007065d", resourceCulture);
            }
        }
        
        internal static string e0x8007065e {
            get {
                return ResourceManager.GetString("e0x8007065e", resourceCulture);
            }
        }
        
        internal static string e0x8007065f {
            get {
                return ResourceManager.GetString("e0x8007065f", resourceCulture);
            }
        }
        
        internal static string e0x80070660 {
            get {
                return ResourceManager.GetString("e0x80070660", resourceCulture);
            }
        }
        
        internal static string e0x80070661 {
            get {
                return ResourceManager.GetString("e0x80070661", resourceCulture);
            }
        }
        
        internal static string e0x80070662 {
            get {
                return ResourceManager.GetString("e0x80070662", resourceCulture);
            }
        }
        
        internal static string e0x80070663 {
            get {
                return ResourceManager.GetString("e0x80070663", resourceCulture);
            }
        }
        
        internal static string e0x80070664 {
            get {
                return ResourceManager.GetString("e0x80070664", resourceCulture);
            }
        }
        
        internal static string e0x80070665 {
            get {
                return ResourceManager.GetString("e0x80070665", resourceCulture);
            }
        }
        
        internal static string e0x80070666 {
            get {
                return ResourceManager.GetString("e0x80070666", resourceCulture);
            }
        }
        
        internal static string e0x80070667 {
            get {
                return ResourceManager.GetString("e0x80070667", resourceCulture);
            }
        }
        
        internal static string e0x80070668 {
            get {
                return ResourceManager.GetString("e0x80070668", resourceCulture);
            }
        }
        
        internal static string e0x80070669 {
            get {
                return ResourceManager.GetString("e0x80070669", resourceCulture);
            }
        }
        
        internal static string e0x8007066a {
            get {
                return ResourceManager.GetString("e0x8007066a", resourceCulture);
            }
        }
        
        internal static string e0x8007066b {
            get {
                return ResourceManager.GetString("e0x8007066b", resourceCulture);
            }
        }
        
        internal static string e0x8007066c {
            get {
                return ResourceManager.GetString("e0x8007066c", resourceCulture);
            }
        }
        
        internal static string e0x8007066d {
            get {
                return ResourceManager.GetString("e0x8007066d", resourceCulture);
            }
        }
        
        internal static string e0x8007066e {
            get {
                return ResourceManager.GetString("e0x8007066e", resourceCulture);
            }
        }
        
        internal static string e0x8007066f {
            get {
                return ResourceManager.GetString("e0x8007066f", resourceCulture);
            }
        }
        
        internal static string e0x80070670 {
            get {
                return ResourceManager.GetString("e0x80070670", resourceCulture);
            }
        }
        
        internal static string e0x80070671 {
            get {
                return ResourceManager.GetString("e0x80070671", resourceCulture);
            }
        }
        
        internal static string e0x80070672 {
            get {
                return ResourceManager.GetString("e0x80070672", resourceCulture);
            }
        }
        
        internal static string e0x80070673 {
            get {
                return ResourceManager.GetString("e0x80070673", resourceCulture);
            }
        }
        
        internal static string e0x80070674 {
            get {
                return ResourceManager.GetString("e0x80070674", resourceCulture);
            }
        }
        
        internal static string e0x80070675 {
            get {
                return ResourceManager.GetString("e0x80070675", resourceCulture);
            }
        }
        
        internal static string e0x80070676 {
            get {
                return ResourceManager.GetString("e0x80070676", resourceCulture);
            }
        }
        
        internal static string e0x80070677 {
            get {
                return ResourceManager.GetString("e0x80070677", resourceCulture);
            }
        }
        
        internal static string e0x80070678 {
            get {
                return ResourceManager.GetString("e0x80070678", resourceCulture);
            }
        }
        
        internal static string e0x80070679 {
            get {
                return ResourceManager.GetString("e0x80070679", resourceCulture);
            }
        }
        
        internal static string e0x8007067c {
            get {
                return ResourceManager.GetString("e0x8007067c", resourceCulture);
            }
        }
        
        internal static string e0x8007067d {
            get {
                return ResourceManager.GetString("e0x8007067d", resourceCulture);
            }
        }
        
        internal static string e0x800706a4 {
            get {
                return ResourceManager.GetString("e0x800706a4", resourceCulture);
            }
        }
        
        internal static string e0x800706a5 {
            get {
                return ResourceManager.GetString("e0x800706a5", resourceCulture);
            }
        }
        
        internal static string e0x800706a6 {
            get {
                return ResourceManager.GetString("e0x800706a6", resourceCulture);
            }
        }
        
        internal static string e0x800706a7 {
            get {
                return ResourceManager.GetString("e0x800706a7", resourceCulture);
            }
        }
        
        internal static string e0x800706a8 {
            get {
                return ResourceManager.GetString("e0x800706a8", resourceCulture);
            }
        }
        
        internal static string e0x800706a9 {
            get {
                return ResourceManager.GetString("e0x800706a9", resourceCulture);
            }
        }
        
        internal static string e0x800706aa {
            get {
                return ResourceManager.GetString("e0x800706aa", resourceCulture);
            }
        }
        
        internal static string e0x800706ab {
            get {
                return ResourceManager.GetString("e0x800706ab", resourceCulture);
            }
        }
        
        internal static string e0x800706ac {
            get {
                return ResourceManager.GetString("e0x800706ac", resourceCulture);
            }
        }
        
        internal static string e0x800706ad {
            get {
                return ResourceManager.GetString("e0x800706ad", resourceCulture);
            }
        }
        
        internal static string e0x800706ae {
            get {
                return ResourceManager.GetString("e0x800706ae", resourceCulture);
            }
        }
        
        internal static string e0x800706af {
            get {
                return ResourceManager.GetString("e0x800706af", resourceCulture);
            }
        }
        
        internal static string e0x800706b0 {
            get {
                return ResourceManager.GetString("e0x800706b0", resourceCulture);
            }
        }
        
        internal static string e0x800706b1 {
            get {
                return ResourceManager.GetString("e0x800706b1", resourceCulture);
            }
        }
        
        internal static string e0x800706b2 {
            get {
                return ResourceManager.GetString("e0x800706b2", resourceCulture);
            }
        }
        
        internal static string e0x800706b3 {
            get {
                return ResourceManager.GetString("e0x800706b3", resourceCulture);
            }
        }
        
        internal static string e0x800706b4 {
            get {
                return ResourceManager.GetString("e0x800706b4", resourceCulture);
            }
        }
        
        internal static string e0x800706b5 {
            get {
                return ResourceManager.GetString("e0x800706b5", resourceCulture);
            }
        }
        
        internal static string e0x800706b6 {
            get {
                return ResourceManager.GetString("e0x800706b6", resourceCulture);
            }
        }
        
        internal static string e0x800706b7 {
            get {
                return ResourceManager.GetString("e0x800706b7", resourceCulture);
            }
        }
        
        internal static string e0x800706b8 {
            get {
                return ResourceManager.GetString("e0x800706b8", resourceCulture);
            }
        }
        
        internal static string e0x800706b9 {
            get {
                return ResourceManager.GetString("e0x800706b9", resourceCulture);
            }
        }
        
        internal static string e0x800706ba {
            get {
                return ResourceManager.GetString("e0x800706ba", resourceCulture);
            }
        }
        
        internal static string e0x800706bb {
            get {
                return ResourceManager.GetString("e0x800706bb", resourceCulture);
            }
        }
        
        internal static string e0x800706bc {
            get {
                return ResourceManager.GetString("e0x800706bc", resourceCulture);
            }
        }
        
        internal static string e0x800706bd {
            get {
                return ResourceManager.GetString("e0x800706bd", resourceCulture);
            }
        }
        
        internal static string e0x800706be {
            get {
                return ResourceManager.GetString("e0x800706be", resourceCulture);
            }
        }
        
        internal static string e0x800706bf {
            get {
                return ResourceManager.GetString("e0x800706bf", resourceCulture);
            }
        }
        
        internal static string e0x800706c0 {
            get {
                return ResourceManager.GetString("e0x800706c0", resourceCulture);
            }
        }
        
        internal static string e0x800706c1 {
            get {
                return ResourceManager.GetString("e0x800706c1", resourceCulture);
            }
        }
        
        internal static string e0x800706c2 {
            get {
                return ResourceManager.GetString("e0x800706c2", resourceCulture);
            }
        }
        
        internal static string e0x800706c4 {
            get {
                return ResourceManager.GetString("e0x800706c4", resourceCulture);
            }
        }
        
        internal static string e0x800706c5 {
            get {
                return ResourceManager.GetString("e0x800706c5", resourceCulture);
            }
        }
        
        internal static string e0x800706c6 {
            get {
                return ResourceManager.GetString("e0x800706c6", resourceCulture);
            }
        }
        
        internal static string e0x800706c7 {
            get {
                return ResourceManager.GetString("e0x800706c7", resourceCulture);
            }
        }
        
        internal static string e0x800706c8 {
            get {
                return ResourceManager.GetString("e0x800706c8", resourceCulture);
            }
        }
        
        internal static string e0x800706c9 {
            get {
                return ResourceManager.GetString("e0x800706c9", resourceCulture);
            }
        }
        
        internal static string e0x800706cb {
            get {
                return ResourceManager.GetString("e0x800706cb", resourceCulture);
            }
        }
        
        internal static string e0x800706cc {
            get {
                return ResourceManager.GetString("e0x800706cc", resourceCulture);
            }
        }
        
        internal static string e0x800706cd {
            get {
                return ResourceManager.GetString("e0x800706cd", resourceCulture);
            }
        }
        
        internal static string e0x800706ce {
            get {
                return ResourceManager.GetString("e0x800706ce", resourceCulture);
            }
        }
        
        internal static string e0x800706cf {
            get {
                return ResourceManager.GetString("e0x800706cf", resourceCulture);
            }
        }
        
        internal static string e0x800706d0 {
            get {
                return ResourceManager.GetString("e0x800706d0", resourceCulture);
            }
        }
        
        internal static string e0x800706d1 {
            get {
                return ResourceManager.GetString("e0x800706d1", resourceCulture);
            }
        }
        
        internal static string e0x800706d2 {
            get {
                return ResourceManager.GetString("e0x800706d2", resourceCulture);
            }
        }
        
        internal static string e0x800706d3 {
            get {
                return ResourceManager.GetString("e0x800706d3", resourceCulture);
            }
        }
        
        internal static string e0x800706d4 {
            get {
                return ResourceManager.GetString("e0x800706d4", resourceCulture);
            }
        }
        
        internal static string e0x800706d5 {
            get {
                return ResourceManager.GetString("e0x800706d5", resourceCulture);
            }
        }
        
        internal static string e0x800706d6 {
            get {
                return ResourceManager.GetString("e0x800706d6", resourceCulture);
            }
        }
        
        internal static string e0x800706d7 {
            get {
                return ResourceManager.GetString("e0x800706d7", resourceCulture);
            }
        }
        
        internal static string e0x800706d8 {
            get {
                return ResourceManager.GetString("e0x800706d8", resourceCulture);
            }
        }
        
        internal static string e0x800706d9 {
            get {
                return ResourceManager.GetString("e0x800706d9", resourceCulture);
            }
        }
        
        internal static string e0x800706da {
            get {
                return ResourceManager.GetString("e0x800706da", resourceCulture);
            }
        }
        
        internal static string e0x800706db {
            get {
                return ResourceManager.GetString("e0x800706db", resourceCulture);
            }
        }
        
        internal static string e0x800706dc {
            get {
                return ResourceManager.GetString("e0x800706dc", resourceCulture);
            }
        }
        
        internal static string e0x800706dd {
            get {
                return ResourceManager.GetString("e0x800706dd", resourceCulture);
            }
        }
        
        internal static string e0x800706de {
            get {
                return ResourceManager.GetString("e0x800706de", resourceCulture);
            }
        }
        
        internal static string e0x800706df {
            get {
                return ResourceManager.GetString("e0x800706df", resourceCulture);
            }
        }
        
        internal static string e0x800706e0 {
            get {
                return ResourceManager.GetString("e0x800706e0", resourceCulture);
            }
        }
        
        internal static string e0x800706e1 {
            get {
                return ResourceManager.GetString("e0x800706e1", resourceCulture);
            }
        }
        
        internal static string e0x800706e2 {
            get {
                return ResourceManager.GetString("e0x800706e2", resourceCulture);
            }
        }
        
        internal static string e0x800706e3 {
            get {
                return ResourceManager.GetString("e0x800706e3", resourceCulture);
            }
        }
        
        internal static string e0x800706e4 {
            get {
                return ResourceManager.GetString("e0x800706e4", resourceCulture);
            }
        }
        
        internal static string e0x800706e5 {
            get {
                return ResourceManager.GetString("e0x800706e5", resourceCulture);
            }
        }
        
        internal static string e0x800706e6 {
            get {
                return ResourceManager.GetString("e0x800706e6", resourceCulture);
            }
        }
        
        internal static string e0x800706e7 {
            get {
                return ResourceManager.GetString("e0x800706e7", resourceCulture);
            }
        }
        
        internal static string e0x800706e8 {
            get {
                return ResourceManager.GetString("e0x800706e8", resourceCulture);
            }
        }
        
        internal static string e0x800706e9 {
            get {
                return ResourceManager.GetString("e0x800706e9", resourceCulture);
            }
        }
        
        internal static string e0x800706ea {
            get {
                return ResourceManager.GetString("e0x800706ea", resourceCulture);
            }
        }
        
        internal static string e0x800706eb {
            get {
                return ResourceManager.GetString("e0x800706eb", resourceCulture);
            }
        }
        
        internal static string e0x800706ec {
            get {
                return ResourceManager.GetString("e0x800706ec", resourceCulture);
            }
        }
        
        internal static string e0x800706ed {
            get {
                return ResourceManager.GetString("e0x800706ed", resourceCulture);
            }
        }
        
        internal static string e0x800706ee {
            get {
                return ResourceManager.GetString("e0x800706ee", resourceCulture);
            }
        }
        
        internal static string e0x800706ef {
            get {
                return ResourceManager.GetString("e0x800706ef", resourceCulture);
            }
        }
        
        internal static string e0x800706f1 {
            get {
                return ResourceManager.GetString("e0x800706f1", resourceCulture);
            }
        }
        
        internal static string e0x800706f2 {
            get {
                return ResourceManager.GetString("e0x800706f2", resourceCulture);
            }
        }
        
        internal static string e0x800706f3 {
            get {
                return ResourceManager.GetString("e0x800706f3", resourceCulture);
            }
        }
        
        internal static string e0x800706f4 {
            get {
                return ResourceManager.GetString("e0x800706f4", resourceCulture);
            }
        }
        
        internal static string e0x800706f5 {
            get {
                return ResourceManager.GetString("e0x800706f5", resourceCulture);
            }
        }
        
        internal static string e0x800706f6 {
            get {
                return ResourceManager.GetString("e0x800706f6", resourceCulture);
            }
        }
        
        internal static string e0x800706f7 {
            get {
                return ResourceManager.GetString("e0x800706f7", resourceCulture);
            }
        }
        
        internal static string e0x800706f8 {
            get {
                return ResourceManager.GetString("e0x800706f8", resourceCulture);
            }
        }
        
        internal static string e0x800706f9 {
            get {
                return ResourceManager.GetString("e0x800706f9", resourceCulture);
            }
        }
        
        internal static string e0x800706fa {
            get {
                return ResourceManager.GetString("e0x800706fa", resourceCulture);
            }
        }
        
        internal static string e0x800706fb {
            get {
                return ResourceManager.GetString("e0x800706fb", resourceCulture);
            }
        }
        
        internal static string e0x800706fc {
            get {
                return ResourceManager.GetString("e0x800706fc", resourceCulture);
            }
        }
        
        internal static string e0x800706fd {
            get {
                return ResourceManager.GetString("e0x800706fd", resourceCulture);
            }
        }
        
        internal static string e0x800706fe {
            get {
                return ResourceManager.GetString("e0x800706fe", resourceCulture);
            }
        }
        
        internal static string e0x800706ff {
            get {
                return ResourceManager.GetString("e0x800706ff", resourceCulture);
            }
        }
        
        internal static string e0x80070700 {
            get {
                return ResourceManager.GetString("e0x80070700", resourceCulture);
            }
        }
        
        internal static string e0x80070701 {
            get {
                return ResourceManager.GetString("e0x80070701", resourceCulture);
            }
        }
        
        internal static string e0x80070702 {
            get {
                return ResourceManager.GetString("e0x80070702", resourceCulture);
            }
        }
        
        internal static string e0x80070703 {
            get {
                return ResourceManager.GetString("e0x80070703", resourceCulture);
            }
        }
        
        internal static string e0x80070704 {
            get {
                return ResourceManager.GetString("e0x80070704", resourceCulture);
            }
        }
        
        internal static string e0x80070705 {
            get {
                return ResourceManager.GetString("e0x80070705", resourceCulture);
            }
        }
        
        internal static string e0x80070706 {
            get {
                return ResourceManager.GetString("e0x80070706", resourceCulture);
            }
        }
        
        internal static string e0x80070707 {
            get {
                return ResourceManager.GetString("e0x80070707", resourceCulture);
            }
        }
        
        internal static string e0x80070708 {
            get {
                return ResourceManager.GetString("e0x80070708", resourceCulture);
            }
        }
        
        internal static string e0x80070709 {
            get {
                return ResourceManager.GetString("e0x80070709", resourceCulture);
            }
        }
        
        internal static string e0x8007070a {
            get {
                return ResourceManager.GetString("e0x8007070a", resourceCulture);
            }
        }
        
        internal static string e0x8007070b {
            get {
                return ResourceManager.GetString("e0x8007070b", resourceCulture);
            }
        }
        
        internal static string e0x8007070c {
            get {
                return ResourceManager.GetString("e0x8007070c", resourceCulture);
            }
        }
        
        internal static string e0x8007070d {
            get {
                return ResourceManager.GetString("e0x8007070d", resourceCulture);
            }
        }
        
        internal static string e0x8007070e {
            get {
                return ResourceManager.GetString("e0x8007070e", resourceCulture);
            }
        }
        
        internal static string e0x8007070f {
            get {
                return ResourceManager.GetString("e0x8007070f", resourceCulture);
            }
        }
        
        internal static string e0x80070710 {
            get {
                return ResourceManager.GetString("e0x80070710", resourceCulture);
            }
        }
        
        internal static string e0x80070711 {
            get {
                return ResourceManager.GetString("e0x80070711", resourceCulture);
            }
        }
        
        internal static string e0x80070712 {
            get {
                return ResourceManager.GetString("e0x80070712", resourceCulture);
            }
        }
        
        internal static string e0x80070713 {
            get {
                return ResourceManager.GetString("e0x80070713", resourceCulture);
            }
        }
        
        internal static string e0x80070714 {
            get {
                return ResourceManager.GetString("e0x80070714", resourceCulture);
            }
        }
        
        internal static string e0x80070715 {
            get {
                return ResourceManager.GetString("e0x80070715", resourceCulture);
            }
        }
        
        internal static string e0x80070716 {
            get {
                return ResourceManager.GetString("e0x80070716", resourceCulture);
            }
        }
        
        internal static string e0x80070717 {
            get {
                return ResourceManager.GetString("e0x80070717", resourceCulture);
            }
        }
        
        internal static string e0x80070718 {
            get {
                return ResourceManager.GetString("e0x80070718", resourceCulture);
            }
        }
        
        internal static string e0x80070719 {
            get {
                return ResourceManager.GetString("e0x80070719", resourceCulture);
            }
        }
        
        internal static string e0x8007071a {
            get {
                return ResourceManager.GetString("e0x8007071a", resourceCulture);
            }
        }
        
        internal static string e0x8007071b {
            get {
                return ResourceManager.GetString("e0x8007071b", resourceCulture);
            }
        }
        
        internal static string e0x8007071c {
            get {
                return ResourceManager.GetString("e0x8007071c", resourceCulture);
            }
        }
        
        internal static string e0x8007071d {
            get {
                return ResourceManager.GetString("e0x8007071d", resourceCulture);
            }
        }
        
        internal static string e0x8007071e {
            get {
                return ResourceManager.GetString("e0x8007071e", resourceCulture);
            }
        }
        
        internal static string e0x8007071f {
            get {
                return ResourceManager.GetString("e0x8007071f", resourceCulture);
            }
        }
        
        internal static string e0x80070720 {
            get {
                return ResourceManager.GetString("e0x80070720", resourceCulture);
            }
        }
        
        internal static string e0x80070721 {
            get {
                return ResourceManager.GetString("e0x80070721", resourceCulture);
            }
        }
        
        internal static string e0x80070722 {
            get {
                return ResourceManager.GetString("e0x80070722", resourceCulture);
            }
        }
        
        internal static string e0x80070723 {
            get {
                return ResourceManager.GetString("e0x80070723", resourceCulture);
            }
        }
        
        internal static string e0x80070724 {
            get {
                return ResourceManager.GetString("e0x80070724", resourceCulture);
            }
        }
        
        internal static string e0x80070725 {
            get {
                return ResourceManager.GetString("e0x80070725", resourceCulture);
            }
        }
        
        internal static string e0x80070726 {
            get {
                return ResourceManager.GetString("e0x80070726", resourceCulture);
            }
        }
        
        internal static string e0x80070727 {
            get {
                return ResourceManager.GetString("e0x80070727", resourceCulture);
            }
        }
        
        internal static string e0x80070728 {
            get {
                return ResourceManager.GetString("e0x80070728", resourceCulture);
            }
        }
        
        internal static string e0x80070729 {
            get {
                return ResourceManager.GetString("e0x80070729", resourceCulture);
            }
        }
        
        internal static string e0x8007072a {
            get {
                return ResourceManager.GetString("e0x8007072a", resourceCulture);
            }
        }
        
        internal static string e0x8007072b {
            get {
                return ResourceManager.GetString("e0x8007072b", resourceCulture);
            }
        }
        
        internal static string e0x8007072c {
            get {
                return ResourceManager.GetString("e0x8007072c", resourceCulture);
            }
        }
        
        internal static string e0x8007076a {
            get {
                return ResourceManager.GetString("e0x8007076a", resourceCulture);
            }
        }
        
        internal static string e0x8007076b {
            get {
                return ResourceManager.GetString("e0x8007076b", resourceCulture);
            }
        }
        
        internal static string e0x8007076c {
            get {
                return ResourceManager.GetString("e0x8007076c", resourceCulture);
            }
        }
        
        internal static string e0x8007076d {
            get {
                return ResourceManager.GetString("e0x8007076d", resourceCulture);
            }
        }
        
        internal static string e0x8007076e {
            get {
                return ResourceManager.GetString("e0x8007076e", resourceCulture);
            }
        }
        
        internal static string e0x8007076f {
            get {
                return ResourceManager.GetString("e0x8007076f", resourceCulture);
            }
        }
        
        internal static string e0x80070770 {
            get {
                return ResourceManager.GetString("e0x80070770", resourceCulture);
            }
        }
        
        internal static string e0x80070771 {
            get {
                return ResourceManager.GetString("e0x80070771", resourceCulture);
            }
        }
        
        internal static string e0x80070772 {
            get {
                return ResourceManager.GetString("e0x80070772", resourceCulture);
            }
        }
    }
}
