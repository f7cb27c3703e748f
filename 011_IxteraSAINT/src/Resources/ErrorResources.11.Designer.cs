namespace Ixtera.SAINT.Resources {
    internal partial class ErrorResources {

        internal static string e72 {
            get {
                return ResourceManager.GetString("e72", resourceCulture);
            }
        }
        
        internal static string e720 {
            get {
                return ResourceManager.GetString("e720", resourceCulture);
            }
        }
        
        internal static string e721 {
            get {
                return ResourceManager.GetString("e721", resourceCulture);
            }
        }
        
        internal static string e722 {
            get {
                return ResourceManager.GetString("e722", resourceCulture);
            }
        }
        
        internal static string e723 {
            get {
                return ResourceManager.GetString("e723", resourceCulture);
            }
        }
        
        internal static string e724 {
            get {
                return ResourceManager.GetString("e724", resourceCulture);
            }
        }
        
        internal static string e725 {
            get {
                return ResourceManager.GetString("e725", resourceCulture);
            }
        }
        
        internal static string e726 {
            get {
                return ResourceManager.GetString("e726", resourceCulture);
            }
        }
        
        internal static string e727 {
            get {
                return ResourceManager.GetString("e727", resourceCulture);
            }
        }
        
        internal static string e729 {
            get {
                return ResourceManager.GetString("e729", resourceCulture);
            }
        }
        
        internal static string e730 {
            get {
                return ResourceManager.GetString("e730", resourceCulture);
            }
        }
        
        internal static string e731 {
            get {
                return ResourceManager.GetString("e731", resourceCulture);
            }
        }
        
        internal static string e732 {
            get {
                return ResourceManager.GetString("e732", resourceCulture);
            }
        }
        
        internal static string e733 {
            get {
                return ResourceManager.GetString("e733", resourceCulture);
            }
        }
        
        internal static string e734 {
            get {
                return ResourceManager.GetString("e734", resourceCulture);
            }
        }
        
        internal static string e735 {
            get {
                return ResourceManager.GetString("e735", resourceCulture);
            }
        }
        
        internal static string e736 {
            get {
                return ResourceManager.GetString("e736", resourceCulture);
            }
        }
        
        internal static string e737 {
            get {
                return ResourceManager.GetString("e737", resourceCulture);
            }
        }
        
        internal static string e738 {
            get {
                return ResourceManager.GetString("e738", resourceCulture);
            }
        }
        
        internal static string e739 {
            get {
                return ResourceManager.GetString("e739", resourceCulture);
            }
        }
        
        internal static string e740 {
            get {
                return ResourceManager.GetString("e740", resourceCulture);
            }
        }
        
        internal static string e741 {
            get {
                return ResourceManager.GetString("e741", resourceCulture);
            }
        }
        
        internal static string e742 {
            get {
                return ResourceManager.GetString("e742", resourceCulture);
            }
        }
        
        internal static string e743 {
            get {
                return ResourceManager.GetString("e743", resourceCulture);
            }
        }
        
        internal static string e744 {
            get {
                return ResourceManager.GetString("e744", resourceCulture);
            }
        }
        
        internal static string e745 {
            get {
                return ResourceManager.GetString("e745", resourceCulture);
            }
        }
        
        internal static string e746 {
            get {
                return ResourceManager.GetString("e746", resourceCulture);
            }
        }
        
        internal static string e747 {
            get {
                return ResourceManager.GetString("e747", resourceCulture);
            }
        }
        
        internal static string e748 {
            get {
                return ResourceManager.GetString("e748", resourceCulture);
            }
        }
        
        internal static string e749 {
            get {
                return ResourceManager.GetString("e749", resourceCulture);
            }
        }
        
        internal static string e750 {
            get {
                return ResourceManager.GetString("e750", resourceCulture);
            }
        }
        
        internal static string e751 {
            get {
                return ResourceManager.GetString("e751", resourceCulture);
            }
        }
        
        internal static string e752 {
            get {
                return ResourceManager.GetString("e752", resourceCulture);
            }
        }
        
        internal static string e753 {
            get {
                return ResourceManager.GetString("e753", resourceCulture);
            }
        }
        
        internal static string e754 {
            get {
                return ResourceManager.GetString("e754", resourceCulture);
            }
        }
        
        internal static string e755 {
            get {
                return ResourceManager.GetString("e755", resourceCulture);
            }
        }
        
        internal static string e756 {
            get {
                return ResourceManager.GetString("e756", resourceCulture);
            }
        }
        
        internal static string e757 {
            get {
                return ResourceManager.GetString("e757", resourceCulture);
            }
        }
        
        internal static string e758 {
            get {
                return ResourceManager.GetString("e758", resourceCulture);
            }
        }
        
        internal static string e759 {
            get {
                return ResourceManager.GetString("e759", resourceCulture);
            }
        }
        
        internal static string e760 {
            get {
                return ResourceManager.GetString("e760", resourceCulture);
            }
        }
        
        internal static string e761 {
            get {
                return ResourceManager.GetString("e761", resourceCulture);
            }
        }
        
        internal static string e762 {
            get {
                return ResourceManager.GetString("e762", resourceCulture);
            }
        }
        
        internal static string e763 {
            get {
                return ResourceManager.GetString("e763", resourceCulture);
            }
        }
        
        internal static string e764 {
            get {
                return ResourceManager.GetString("e764", resourceCulture);
            }
        }
        
        internal static string e765 {
            get {
                return ResourceManager.GetString("e765", resourceCulture);
            }
        }
        
        internal static string e766 {
            get {
                return ResourceManager.GetString("e766", resourceCulture);
            }
        }
        
        internal static string e767 {
            get {
                return ResourceManager.GetString("e767", resourceCulture);
            }
        }
        
        internal static string e768 {
            get {
                return ResourceManager.GetString("e768", resourceCulture);
            }
        }
        
        internal static string e769 {
            get {
                return ResourceManager.GetString("e769", resourceCulture);
            }
        }
        
        internal static string e770 {
            get {
                return ResourceManager.GetString("e770", resourceCulture);
            }
        }
        
        internal static string e771 {
            get {
                return ResourceManager.GetString("e771", resourceCulture);
            }
        }
        
        internal static string e772 {
            get {
                return ResourceManager.GetString("e772", resourceCulture);
            }
        }
        
        internal static string e773 {
            get {
                return ResourceManager.GetString("e773", resourceCulture);
            }
        }
        
        internal static string e774 {
            get {
                return ResourceManager.GetString("e774", resourceCulture);
            }
        }
        
        internal static string e775 {
            get {
                return ResourceManager.GetString("e775", resourceCulture);
            }
        }
        
        internal static string e776 {
            get {
                return ResourceManager.GetString("e776", resourceCulture);
            }
        }
        
        internal static string e777 {
            get {
                return ResourceManager.GetString("e777", resourceCulture);
            }
        }
        
        internal static string e778 {
            get {
                return ResourceManager.GetString("e778", resourceCulture);
            }
        }
        
        internal static string e779 {
            get {
                return ResourceManager.GetString("e779", resourceCulture);
            }
        }
        
        internal static string e780 {
            get {
                return ResourceManager.GetString("e780", resourceCulture);
            }
        }
        
        internal static string e781 {
            get {
                return ResourceManager.GetString("e781", resourceCulture);
            }
        }
        
        internal static string e784 {
            get {
                return ResourceManager.GetString("e784", resourceCulture);
            }
        }
        
        internal static string e787 {
            get {
                return ResourceManager.GetString("e787", resourceCulture);
            }
        }
        
        internal static string e788 {
            get {
                return ResourceManager.GetString("e788", resourceCulture);
            }
        }
        
        internal static string e789 {
            get {
                return ResourceManager.GetString("e789", resourceCulture);
            }
        }
        
        internal static string e790 {
            get {
                return ResourceManager.GetString("e790", resourceCulture);
            }
        }
        
        internal static string e791 {
            get {
                return ResourceManager.GetString("e791", resourceCulture);
            }
        }
        
        internal static string e792 {
            get {
                return ResourceManager.GetString("e792", resourceCulture);
            }
        }
        
        internal static string e793 {
            get {
                return ResourceManager.GetString("e793", resourceCulture);
            }
        }
        
        internal static string e794 {
            get {
                return ResourceManager.GetString("e794", resourceCulture);
            }
        }
        
        internal static string e795 {
            get {
                return ResourceManager.GetString("e795", resourceCulture);
            }
        }
        
        internal static string e796 {
            get {
                return ResourceManager.GetString("e796", resourceCulture);
            }
        }
        
        internal static string e797 {
            get {
                return ResourceManager.GetString("e797", resourceCulture);
            }
        }
        
        internal static string e798 {
            get {
                return ResourceManager.GetString("e798", resourceCulture);
            }
        }
        
        internal static string e799 {
            get {
                return ResourceManager.GetString("e799", resourceCulture);
            }
        }
        
        internal static string e8 {
            get {
                return ResourceManager.GetString("e8", resourceCulture);
            }
        }
        
        internal static string e80 {
            get {
                return ResourceManager.GetString("e80", resourceCulture);
            }
        }
        
        internal static string e800 {
            get {
                return ResourceManager.GetString("e800", resourceCulture);
            }
        }
        
        internal static string e801 {
            get {
                return ResourceManager.GetString("e801", resourceCulture);
            }
        }
        
        internal static string e802 {
            get {
                return ResourceManager.GetString("e802", resourceCulture);
            }
        }
        
        internal static string e803 {
            get {
                return ResourceManager.GetString("e803", resourceCulture);
            }
        }
        
        internal static string e804 {
            get {
                return ResourceManager.GetString("e804", resourceCulture);
            }
        }
        
        internal static string e805 {
            get {
                return ResourceManager.GetString("e805", resourceCulture);
            }
        }
        
        internal static string e806 {
            get {
                return ResourceManager.GetString("e806", resourceCulture);
            }
        }
        
        internal static string e807 {
            get {
                return ResourceManager.GetString("e807", resourceCulture);
            }
        }
        
        internal static string e808 {
            get {
                return ResourceManager.GetString("e808", resourceCulture);
            }
        }
        
        internal static string e809 {
            get {
                return ResourceManager.GetString("e809", resourceCulture);
            }
        }
        
        internal static string e810 {
            get {
                return ResourceManager.GetString("e810", resourceCulture);
            }
        }
        
        internal static string e811 {
            get {
                return ResourceManager.GetString("e811", resourceCulture);
            }
        }
        
        internal static string e812 {
            get {
                return ResourceManager.GetString("e812", resourceCulture);
            }
        }
        
        internal static string e813 {
            get {
                return ResourceManager.GetString("e813", resourceCulture);
            }
        }
        
        internal static string e814 {
            get {
                return ResourceManager.GetString("e814", resourceCulture);
            }
        }
        
        internal static string e815 {
            get {
                return ResourceManager.GetString("e815", resourceCulture);
            }
        }
        
        internal static string e82 {
            get {
                return ResourceManager.GetString("e82", resourceCulture);
            }
        }
        
        internal static string e83 {
            get {
                return ResourceManager.GetString("e83", resourceCulture);
            }
        }
        
        internal static string e84 {
            get {
                return ResourceManager.GetString("e84", resourceCulture);
            }
        }
        
        internal static string e85 {
            get {
                return ResourceManager.GetString("e85", resourceCulture);
            }
        }
        
        internal static string e86 {
            get {
                return ResourceManager.GetString("e86", resourceCulture);
            }
        }
        
        internal static string e87 {
            get {
                return ResourceManager.GetString("e87", resourceCulture);
            }
        }
        
        internal static string e88 {
            get {
                return ResourceManager.GetString("e88", resourceCulture);
            }
        }
        
        internal static string e89 {
            get {
                return ResourceManager.GetString("e89", resourceCulture);
            }
        }
        
        internal static string e9 {
            get {
                return ResourceManager.GetString("e9", resourceCulture);
            }
        }
        
        internal static string e994 {
            get {
                return ResourceManager.GetString("e994", resourceCulture);
            }
        }
        
        internal static string e995 {
            get {
                return ResourceManager.GetString("e995", resourceCulture);
            }
        }
        
        internal static string e996 {
            get {
                return ResourceManager.GetString("e996", resourceCulture);
            }
        }
        
        internal static string e997 {
            get {
                return ResourceManager.GetString("e997", resourceCulture);
            }
        }
        
        internal static string e998 {
            get {
                return ResourceManager.GetString("e998", resourceCulture);
            }
        }
        
        internal static string e999 {
            get {
                return ResourceManager.GetString("e999", resourceCulture);
            }
        }
    }
}
