/*
 * Holds the same lookup strings that the BrushResourceKey enum carries in its Description
 * attributes, as compile-time string constants under the same member names. Reading an enum
 * member's Description needs reflection at run time, while these constants can go where C# demands
 * a constant, such as attribute arguments, switch case labels or default parameter values. The two
 * lists stay in step only by hand, so any key added, removed or renamed in one must be changed in
 * the other with the identical string.
 */
namespace Ixtera.GARVEREN.Controls.Resources
{
    /// <summary>
    /// Because these are const fields, each value is copied into the assemblies that use it when
    /// they compile, so changing a string here reaches those assemblies only after they are
    /// rebuilt.
    /// </summary>
    public static class BrushResourceKeyConsts
    {
        #region Foreground
        /// <summary>
        /// The number in a member name and the number in its string match through Foreground16, so
        /// Foreground05 gives "GARVEREN_FG_S05".
        /// </summary>
        public const string Foreground01 = "GARVEREN_FG_S01";
        public const string Foreground02 = "GARVEREN_FG_S02";
        public const string Foreground03 = "GARVEREN_FG_S03";
        public const string Foreground04 = "GARVEREN_FG_S04";
        public const string Foreground05 = "GARVEREN_FG_S05";
        public const string Foreground06 = "GARVEREN_FG_S06";
        public const string Foreground07 = "GARVEREN_FG_S07";
        public const string Foreground08 = "GARVEREN_FG_S08";
        public const string Foreground09 = "GARVEREN_FG_S09";
        public const string Foreground10 = "GARVEREN_FG_S10";
        public const string Foreground11 = "GARVEREN_FG_S11";
        public const string Foreground12 = "GARVEREN_FG_S12";
        public const string Foreground13 = "GARVEREN_FG_S13";
        public const string Foreground14 = "GARVEREN_FG_S14";
        public const string Foreground15 = "GARVEREN_FG_S15";
        public const string Foreground16 = "GARVEREN_FG_S16";
        /// <summary>
        /// No Foreground17 exists here or in the enum, so the numbering jumps from 16 to 18 in both
        /// lists.
        /// </summary>
        public const string Foreground18 = "GARVEREN_FG_S18";
        public const string Foreground19 = "GARVEREN_FG_S19";
        public const string Foreground20 = "GARVEREN_FG_S20";
        public const string Foreground21 = "GARVEREN_FG_S21";
        public const string Foreground22 = "GARVEREN_FG_S22";
        public const string Foreground23 = "GARVEREN_FG_S23";
        /// <summary>
        /// From Foreground24 onward the string is the member name itself with no GARVEREN_ prefix,
        /// matching the Description on the enum members of the same names.
        /// </summary>
        public const string Foreground24 = "Foreground24";
        public const string Foreground25 = "Foreground25";
        public const string Foreground26 = "Foreground26";
        public const string Foreground27 = "Foreground27";
        public const string Foreground28 = "Foreground28";
        public const string Foreground29 = "Foreground29";
        #endregion

        #region Background
        /// <summary>
        /// For the S-series backgrounds the member number equals the string's suffix, as in
        /// Background07 giving "GARVEREN_BG_S07".
        /// </summary>
        public const string Background01 = "GARVEREN_BG_S01";
        public const string Background02 = "GARVEREN_BG_S02";
        public const string Background03 = "GARVEREN_BG_S03";
        public const string Background04 = "GARVEREN_BG_S04";
        public const string Background05 = "GARVEREN_BG_S05";
        public const string Background06 = "GARVEREN_BG_S06";
        public const string Background07 = "GARVEREN_BG_S07";
        public const string Background08 = "GARVEREN_BG_S08";
        public const string Background09 = "GARVEREN_BG_S09";
        /// <summary>
        /// Here the number in the member name and the number in the string part ways: Background10
        /// gives a G-series string ending in 01, not S10, so look keys up by their value rather
        /// than by working them out from the name.
        /// </summary>
        public const string Background10 = "GARVEREN_BG_G01";
        public const string Background11 = "GARVEREN_BG_S11";
        public const string Background12 = "GARVEREN_BG_S12";
        public const string Background13 = "GARVEREN_BG_S13";
        public const string Background14 = "GARVEREN_BG_S14";
        public const string Background15 = "GARVEREN_BG_S15";
        public const string Background16 = "GARVEREN_BG_S16";
        public const string Background17 = "GARVEREN_BG_S17";
        public const string Background18 = "GARVEREN_BG_S18";
        public const string Background19 = "GARVEREN_BG_S19";
        public const string Background20 = "GARVEREN_BG_S20";
        public const string Background21 = "GARVEREN_BG_S21";
        public const string Background22 = "GARVEREN_BG_S22";
        public const string Background23 = "GARVEREN_BG_S23";
        public const string Background24 = "GARVEREN_BG_S24";
        public const string Background25 = "GARVEREN_BG_S25";
        public const string Background26 = "GARVEREN_BG_S26";
        public const string Background27 = "GARVEREN_BG_S27";
        /// <summary>
        /// Background28 also carries a G-series string, and no members numbered 29 or 30 follow, in
        /// this class or in the enum.
        /// </summary>
        public const string Background28 = "GARVEREN_BG_G02";

        /// <summary>
        /// Background32 and Background38 to Background40 carry G-series strings, while their
        /// neighbours keep the S-series pattern.
        /// </summary>
        public const string Background31 = "GARVEREN_BG_S31";
        public const string Background32 = "GARVEREN_BG_G03";
        public const string Background33 = "GARVEREN_BG_S33";
        public const string Background34 = "GARVEREN_BG_S34";
        public const string Background35 = "GARVEREN_BG_S35";
        public const string Background36 = "GARVEREN_BG_S36";
        public const string Background37 = "GARVEREN_BG_S37";
        public const string Background38 = "GARVEREN_BG_G04";
        public const string Background39 = "GARVEREN_BG_G05";
        public const string Background40 = "GARVEREN_BG_G06";
        public const string Background41 = "GARVEREN_BG_S41";
        public const string Background42 = "GARVEREN_BG_S42";

        /// <summary>
        /// Background43, Background45 and Background48 are absent both here and in the enum, so the
        /// members on either side of each gap keep their own numbers.
        /// </summary>
        public const string Background44 = "GARVEREN_BG_S44";

        public const string Background46 = "GARVEREN_BG_S46";
        public const string Background47 = "GARVEREN_BG_S47";

        /// <summary>
        /// From Background49 to Background54 the G suffix runs 08 to 13, always 41 below the member
        /// number.
        /// </summary>
        public const string Background49 = "GARVEREN_BG_G08";
        public const string Background50 = "GARVEREN_BG_G09";
        public const string Background51 = "GARVEREN_BG_G10";
        public const string Background52 = "GARVEREN_BG_G11";
        public const string Background53 = "GARVEREN_BG_G12";
        public const string Background54 = "GARVEREN_BG_G13";
        /// <summary>
        /// Background55 to Background69 use their member name as the string, with no GARVEREN_
        /// prefix.
        /// </summary>
        public const string Background55 = "Background55";
        public const string Background56 = "Background56";
        public const string Background57 = "Background57";
        public const string Background58 = "Background58";
        public const string Background59 = "Background59";
        public const string Background60 = "Background60";
        public const string Background61 = "Background61";
        public const string Background62 = "Background62";
        public const string Background63 = "Background63";
        public const string Background64 = "Background64";
        public const string Background65 = "Background65";
        public const string Background66 = "Background66";
        public const string Background67 = "Background67";
        public const string Background68 = "Background68";
        public const string Background69 = "Background69";
        /// <summary>
        /// These four strings spell out a control and a state in full rather than following the
        /// numbered series, and they equal the Description values on the enum members Background70
        /// to Background73.
        /// </summary>
        public const string Background70 = "GARVEREN_Button_Primary_BG_Pressed";
        public const string Background71 = "GARVEREN_Frame_Button_Window_ShutDown_BG_MouseOver";
        public const string Background72 = "GARVEREN_Frame_Button_Window_ShutDown_BG_Pressed";
        public const string Background73 = "GARVEREN_Sample_DataGrid_Button_AddSample_BG_MouseOver";
        /// <summary>
        /// The run returns to using the member name as the string for Background74 to Background78.
        /// </summary>
        public const string Background74 = "Background74";
        public const string Background75 = "Background75";
        public const string Background76 = "Background76";
        public const string Background77 = "Background77";
        public const string Background78 = "Background78";

        #endregion

        #region Border
        /// <summary>
        /// Border01 to Border07 give the OL series with a matching suffix, for example Border03
        /// giving "GARVEREN_BD_OL03".
        /// </summary>
        public const string Border01 = "GARVEREN_BD_OL01";
        public const string Border02 = "GARVEREN_BD_OL02";
        public const string Border03 = "GARVEREN_BD_OL03";
        public const string Border04 = "GARVEREN_BD_OL04";
        public const string Border05 = "GARVEREN_BD_OL05";
        public const string Border06 = "GARVEREN_BD_OL06";
        public const string Border07 = "GARVEREN_BD_OL07";
        /// <summary>
        /// From Border08 the SDW suffix lags the member number by 7, so Border15 gives
        /// "GARVEREN_BD_SDW08" and Border22 gives "GARVEREN_BD_SDW15".
        /// </summary>
        public const string Border08 = "GARVEREN_BD_SDW01";
        public const string Border09 = "GARVEREN_BD_SDW02";
        public const string Border10 = "GARVEREN_BD_SDW03";
        public const string Border11 = "GARVEREN_BD_SDW04";
        public const string Border12 = "GARVEREN_BD_SDW05";
        public const string Border13 = "GARVEREN_BD_SDW06";
        public const string Border14 = "GARVEREN_BD_SDW07";
        public const string Border15 = "GARVEREN_BD_SDW08";
        public const string Border16 = "GARVEREN_BD_SDW09";
        public const string Border17 = "GARVEREN_BD_SDW10";
        public const string Border18 = "GARVEREN_BD_SDW11";
        public const string Border19 = "GARVEREN_BD_SDW12";
        public const string Border20 = "GARVEREN_BD_SDW13";
        public const string Border21 = "GARVEREN_BD_SDW14";
        public const string Border22 = "GARVEREN_BD_SDW15";
        /// <summary>
        /// Border23 to Border26 give the LGT series with the suffix 22 below the member number, so
        /// Border26 gives "GARVEREN_BD_LGT04".
        /// </summary>
        public const string Border23 = "GARVEREN_BD_LGT01";
        public const string Border24 = "GARVEREN_BD_LGT02";
        public const string Border25 = "GARVEREN_BD_LGT03";
        public const string Border26 = "GARVEREN_BD_LGT04";
        #endregion
    }
}
