namespace Ixtera.GARVEREN.Controls.Resources
{
    using System.ComponentModel;

    /// <summary>
    /// Represents Brush Resource Key.
    /// </summary>
    public enum BrushResourceKey
    {
        #region Foreground

        /// <summary>
        /// GARVEREN_FG_S01
        /// </summary>
        [Description("GARVEREN_FG_S01")]
        Foreground01,

        /// <summary>
        /// GARVEREN_FG_S02
        /// </summary>
        [Description("GARVEREN_FG_S02")]
        Foreground02,

        /// <summary>
        /// GARVEREN_FG_S03
        /// </summary>
        [Description("GARVEREN_FG_S03")]
        Foreground03,

        /// <summary>
        /// GARVEREN_FG_S04
        /// </summary>
        [Description("GARVEREN_FG_S04")]
        Foreground04,

        /// <summary>
        /// GARVEREN_FG_S05
        /// </summary>
        [Description("GARVEREN_FG_S05")]
        Foreground05,

        /// <summary>
        /// GARVEREN_FG_S06
        /// </summary>
        [Description("GARVEREN_FG_S06")]
        Foreground06,

        /// <summary>
        /// GARVEREN_FG_S07
        /// </summary>
        [Description("GARVEREN_FG_S07")]
        Foreground07,

        /// <summary>
        /// GARVEREN_FG_S08
        /// </summary>
        [Description("GARVEREN_FG_S08")]
        Foreground08,

        /// <summary>
        /// GARVEREN_FG_S09
        /// </summary>
        [Description("GARVEREN_FG_S09")]
        Foreground09,

        /// <summary>
        /// GARVEREN_FG_S10
        /// </summary>
        [Description("GARVEREN_FG_S10")]
        Foreground10,

        /// <summary>
        /// GARVEREN_FG_S11
        /// </summary>
        [Description("GARVEREN_FG_S11")]
        Foreground11,

        /// <summary>
        /// GARVEREN_FG_S12
        /// </summary>
        [Description("GARVEREN_FG_S12")]
        Foreground12,

        /// <summary>
        /// GARVEREN_FG_S13
        /// </summary>
        [Description("GARVEREN_FG_S13")]
        Foreground13,

        /// <summary>
        /// GARVEREN_FG_S14
        /// </summary>
        [Description("GARVEREN_FG_S14")]
        Foreground14,

        /// <summary>
        /// GARVEREN_FG_S15
        /// </summary>
        [Description("GARVEREN_FG_S15")]
        Foreground15,

        /// <summary>
        /// GARVEREN_FG_S16
        /// </summary>
        [Description("GARVEREN_FG_S16")]
        Foreground16,

        /// <summary>
        /// GARVEREN_FG_S18
        /// </summary>
        [Description("GARVEREN_FG_S18")]
        Foreground18,

        /// <summary>
        /// GARVEREN_FG_S19
        /// </summary>
        [Description("GARVEREN_FG_S19")]
        Foreground19,

        /// <summary>
        /// GARVEREN_FG_S20
        /// </summary>
        [Description("GARVEREN_FG_S20")]
        Foreground20,

        /// <summary>
        /// GARVEREN_FG_S21
        /// </summary>
        [Description("GARVEREN_FG_S21")]
        Foreground21,

        /// <summary>
        /// GARVEREN_FG_S22
        /// </summary>
        [Description("GARVEREN_FG_S22")]
        Foreground22,

        /// <summary>
        /// GARVEREN_FG_S23
        /// </summary>
        [Description("GARVEREN_FG_S23")]
        Foreground23,

        /// <summary>
        /// Foreground24
        /// </summary>
        [Description("Foreground24")]
        Foreground24,

        /// <summary>
        /// Foreground25
        /// </summary>
        [Description("Foreground25")]
        Foreground25,

        /// <summary>
        /// Foreground26
        /// </summary>
        [Description("Foreground26")]
        Foreground26,

        /// <summary>
        /// Foreground27
        /// </summary>
        [Description("Foreground27")]
        Foreground27,

        /// <summary>
        /// Foreground28
        /// </summary>
        [Description("Foreground28")]
        Foreground28,

        /// <summary>
        /// Foreground29
        /// </summary>
        [Description("Foreground29")]
        Foreground29,
        #endregion

        #region Background

        /// <summary>
        /// GARVEREN_BG_S01
        /// </summary>
        [Description("GARVEREN_BG_S01")]
        Background01,

        /// <summary>
        /// GARVEREN_BG_S02
        /// </summary>
        [Description("GARVEREN_BG_S02")]
        Background02,

        /// <summary>
        /// GARVEREN_BG_S03
        /// </summary>
        [Description("GARVEREN_BG_S03")]
        Background03,

        /// <summary>
        /// GARVEREN_BG_S04
        /// </summary>
        [Description("GARVEREN_BG_S04")]
        Background04,

        /// <summary>
        /// GARVEREN_BG_S05
        /// </summary>
        [Description("GARVEREN_BG_S05")]
        Background05,

        /// <summary>
        /// GARVEREN_BG_S06
        /// </summary>
        [Description("GARVEREN_BG_S06")]
        Background06,

        /// <summary>
        /// GARVEREN_BG_S07
        /// </summary>
        [Description("GARVEREN_BG_S07")]
        Background07,

        /// <summary>
        /// GARVEREN_BG_S08
        /// </summary>
        [Description("GARVEREN_BG_S08")]
        Background08,

        /// <summary>
        /// GARVEREN_BG_S09
        /// </summary>
        [Description("GARVEREN_BG_S09")]
        Background09,

        /// <summary>
        /// GARVEREN_BG_G01
        /// </summary>
        [Description("GARVEREN_BG_G01")]
        Background10,

        /// <summary>
        /// GARVEREN_BG_S11
        /// </summary>
        [Description("GARVEREN_BG_S11")]
        Background11,

        /// <summary>
        /// GARVEREN_BG_S12
        /// </summary>
        [Description("GARVEREN_BG_S12")]
        Background12,

        /// <summary>
        /// GARVEREN_BG_S13
        /// </summary>
        [Description("GARVEREN_BG_S13")]
        Background13,

        /// <summary>
        /// GARVEREN_BG_S14
        /// </summary>
        [Description("GARVEREN_BG_S14")]
        Background14,

        /// <summary>
        /// GARVEREN_BG_S15
        /// </summary>
        [Description("GARVEREN_BG_S15")]
        Background15,

        /// <summary>
        /// GARVEREN_BG_S16
        /// </summary>
        [Description("GARVEREN_BG_S16")]
        Background16,

        /// <summary>
        /// GARVEREN_BG_S17
        /// </summary>
        [Description("GARVEREN_BG_S17")]
        Background17,

        /// <summary>
        /// GARVEREN_BG_S18
        /// </summary>
        [Description("GARVEREN_BG_S18")]
        Background18,

        /// <summary>
        /// GARVEREN_BG_S19
        /// </summary>
        [Description("GARVEREN_BG_S19")]
        Background19,

        /// <summary>
        /// GARVEREN_BG_S20
        /// </summary>
        [Description("GARVEREN_BG_S20")]
        Background20,

        /// <summary>
        /// GARVEREN_BG_S21
        /// </summary>
        [Description("GARVEREN_BG_S21")]
        Background21,

        /// <summary>
        /// GARVEREN_BG_S22
        /// </summary>
        [Description("GARVEREN_BG_S22")]
        Background22,

        /// <summary>
        /// GARVEREN_BG_S23
        /// </summary>
        [Description("GARVEREN_BG_S23")]
        Background23,

        /// <summary>
        /// GARVEREN_BG_S24
        /// </summary>
        [Description("GARVEREN_BG_S24")]
        Background24,

        /// <summary>
        /// GARVEREN_BG_S25
        /// </summary>
        [Description("GARVEREN_BG_S25")]
        Background25,

        /// <summary>
        /// GARVEREN_BG_S26
        /// </summary>
        [Description("GARVEREN_BG_S26")]
        Background26,

        /// <summary>
        /// GARVEREN_BG_S27
        /// </summary>
        [Description("GARVEREN_BG_S27")]
        Background27,

        /// <summary>
        /// GARVEREN_BG_G02
        /// </summary>
        [Description("GARVEREN_BG_G02")]
        Background28,

        /// <summary>
        /// GARVEREN_BG_S31
        /// </summary>
        [Description("GARVEREN_BG_S31")]
        Background31,

        /// <summary>
        /// GARVEREN_BG_G03
        /// </summary>
        [Description("GARVEREN_BG_G03")]
        Background32,

        /// <summary>
        /// GARVEREN_BG_S33
        /// </summary>
        [Description("GARVEREN_BG_S33")]
        Background33,

        /// <summary>
        /// GARVEREN_BG_S34
        /// </summary>
        [Description("GARVEREN_BG_S34")]
        Background34,

        /// <summary>
        /// GARVEREN_BG_S35
        /// </summary>
        [Description("GARVEREN_BG_S35")]
        Background35,

        /// <summary>
        /// GARVEREN_BG_S36
        /// </summary>
        [Description("GARVEREN_BG_S36")]
        Background36,

        /// <summary>
        /// GARVEREN_BG_S37
        /// </summary>
        [Description("GARVEREN_BG_S37")]
        Background37,

        /// <summary>
        /// GARVEREN_BG_G04
        /// </summary>
        [Description("GARVEREN_BG_G04")]
        Background38,

        /// <summary>
        /// GARVEREN_BG_G05
        /// </summary>
        [Description("GARVEREN_BG_G05")]
        Background39,

        /// <summary>
        /// GARVEREN_BG_G06
        /// </summary>
        [Description("GARVEREN_BG_G06")]
        Background40,

        /// <summary>
        /// GARVEREN_BG_S41
        /// </summary>
        [Description("GARVEREN_BG_S41")]
        Background41,

        /// <summary>
        /// GARVEREN_BG_S42
        /// </summary>
        [Description("GARVEREN_BG_S42")]
        Background42,

        /// <summary>
        /// GARVEREN_BG_S44
        /// </summary>
        [Description("GARVEREN_BG_S44")]
        Background44,

        /// <summary>
        /// GARVEREN_BG_S46
        /// </summary>
        [Description("GARVEREN_BG_S46")]
        Background46,

        /// <summary>
        /// GARVEREN_BG_S47
        /// </summary>
        [Description("GARVEREN_BG_S47")]
        Background47,

        /// <summary>
        /// GARVEREN_BG_G08
        /// </summary>
        [Description("GARVEREN_BG_G08")]
        Background49,

        /// <summary>
        /// GARVEREN_BG_G09
        /// </summary>
        [Description("GARVEREN_BG_G09")]
        Background50,

        /// <summary>
        /// GARVEREN_BG_G10
        /// </summary>
        [Description("GARVEREN_BG_G10")]
        Background51,

        /// <summary>
        /// GARVEREN_BG_G11
        /// </summary>
        [Description("GARVEREN_BG_G11")]
        Background52,

        /// <summary>
        /// GARVEREN_BG_G12
        /// </summary>
        [Description("GARVEREN_BG_G12")]
        Background53,

        /// <summary>
        /// GARVEREN_BG_G13
        /// </summary>
        [Description("GARVEREN_BG_G13")]
        Background54,

        /// <summary>
        /// Background55
        /// </summary>
        [Description("Background55")]
        Background55,

        /// <summary>
        /// Background56
        /// </summary>
        [Description("Background56")]
        Background56,

        /// <summary>
        /// Background57
        /// </summary>
        [Description("Background57")]
        Background57,

        /// <summary>
        /// Background58
        /// </summary>
        [Description("Background58")]
        Background58,

        /// <summary>
        /// Background59
        /// </summary>
        [Description("Background59")]
        Background59,

        /// <summary>
        /// Background60
        /// </summary>
        [Description("Background60")]
        Background60,

        /// <summary>
        /// Background61
        /// </summary>
        [Description("Background61")]
        Background61,

        /// <summary>
        /// Background62
        /// </summary>
        [Description("Background62")]
        Background62,

        /// <summary>
        /// Background63
        /// </summary>
        [Description("Background63")]
        Background63,

        /// <summary>
        /// Background64
        /// </summary>
        [Description("Background64")]
        Background64,

        /// <summary>
        /// Background65
        /// </summary>
        [Description("Background65")]
        Background65,

        /// <summary>
        /// Background66
        /// </summary>
        [Description("Background66")]
        Background66,

        /// <summary>
        /// Background67
        /// </summary>
        [Description("Background67")]
        Background67,

        /// <summary>
        /// Background68
        /// </summary>
        [Description("Background68")]
        Background68,

        /// <summary>
        /// Background69
        /// </summary>
        [Description("Background69")]
        Background69,

        [Description("GARVEREN_Button_Primary_BG_Pressed")]
        Background70,
        [Description("GARVEREN_Frame_Button_Window_ShutDown_BG_MouseOver")]
        Background71,
        [Description("GARVEREN_Frame_Button_Window_ShutDown_BG_Pressed")]
        Background72,
        [Description("GARVEREN_Sample_DataGrid_Button_AddSample_BG_MouseOver")]
        Background73,
        /// <summary>
        /// Background74
        /// </summary>
        [Description("Background74")]
        Background74,

        /// <summary>
        /// Background75
        /// </summary>
        [Description("Background75")]
        Background75,

        /// <summary>
        /// Background76
        /// </summary>
        [Description("Background76")]
        Background76,

        /// <summary>
        /// Background77
        /// </summary>
        [Description("Background77")]
        Background77,

        /// <summary>
        /// Background78
        /// </summary>
        [Description("Background78")]
        Background78,

        #endregion

        #region Border

        /// <summary>
        /// GARVEREN_BD_OL01
        /// </summary>
        [Description("GARVEREN_BD_OL01")]
        Border01,

        /// <summary>
        /// GARVEREN_BD_OL02
        /// </summary>
        [Description("GARVEREN_BD_OL02")]
        Border02,

        /// <summary>
        /// GARVEREN_BD_OL03
        /// </summary>
        [Description("GARVEREN_BD_OL03")]
        Border03,

        /// <summary>
        /// GARVEREN_BD_OL04
        /// </summary>
        [Description("GARVEREN_BD_OL04")]
        Border04,

        /// <summary>
        /// GARVEREN_BD_OL05
        /// </summary>
        [Description("GARVEREN_BD_OL05")]
        Border05,

        /// <summary>
        /// GARVEREN_BD_OL06
        /// </summary>
        [Description("GARVEREN_BD_OL06")]
        Border06,

        /// <summary>
        /// GARVEREN_BD_OL07
        /// </summary>
        [Description("GARVEREN_BD_OL07")]
        Border07,

        /// <summary>
        /// GARVEREN_BD_SDW01
        /// </summary>
        [Description("GARVEREN_BD_SDW01")]
        Border08,

        /// <summary>
        /// GARVEREN_BD_SDW02
        /// </summary>
        [Description("GARVEREN_BD_SDW02")]
        Border09,

        /// <summary>
        /// GARVEREN_BD_SDW03
        /// </summary>
        [Description("GARVEREN_BD_SDW03")]
        Border10,

        /// <summary>
        /// GARVEREN_BD_SDW04
        /// </summary>
        [Description("GARVEREN_BD_SDW04")]
        Border11,

        /// <summary>
        /// GARVEREN_BD_SDW05
        /// </summary>
        [Description("GARVEREN_BD_SDW05")]
        Border12,

        /// <summary>
        /// GARVEREN_BD_SDW06
        /// </summary>
        [Description("GARVEREN_BD_SDW06")]
        Border13,

        /// <summary>
        /// GARVEREN_BD_SDW07
        /// </summary>
        [Description("GARVEREN_BD_SDW07")]
        Border14,

        /// <summary>
        /// GARVEREN_BD_SDW08
        /// </summary>
        [Description("GARVEREN_BD_SDW08")]
        Border15,

        /// <summary>
        /// GARVEREN_BD_SDW09
        /// </summary>
        [Description("GARVEREN_BD_SDW09")]
        Border16,

        /// <summary>
        /// GARVEREN_BD_SDW10
        /// </summary>
        [Description("GARVEREN_BD_SDW10")]
        Border17,

        /// <summary>
        /// GARVEREN_BD_SDW11
        /// </summary>
        [Description("GARVEREN_BD_SDW11")]
        Border18,

        /// <summary>
        /// GARVEREN_BD_SDW12
        /// </summary>
        [Description("GARVEREN_BD_SDW12")]
        Border19,

        /// <summary>
        /// GARVEREN_BD_SDW13
        /// </summary>
        [Description("GARVEREN_BD_SDW13")]
        Border20,

        /// <summary>
        /// GARVEREN_BD_SDW14
        /// </summary>
        [Description("GARVEREN_BD_SDW14")]
        Border21,

        /// <summary>
        /// GARVEREN_BD_SDW15
        /// </summary>
        [Description("GARVEREN_BD_SDW15")]
        Border22,

        /// <summary>
        /// GARVEREN_BD_LGT01
        /// </summary>
        [Description("GARVEREN_BD_LGT01")]
        Border23,

        /// <summary>
        /// GARVEREN_BD_LGT02
        /// </summary>
        [Description("GARVEREN_BD_LGT02")]
        Border24,

        /// <summary>
        /// GARVEREN_BD_LGT03
        /// </summary>
        [Description("GARVEREN_BD_LGT03")]
        Border25,

        /// <summary>
        /// GARVEREN_BD_LGT04
        /// </summary>
        [Description("GARVEREN_BD_LGT04")]
        Border26
        #endregion
    }
}
