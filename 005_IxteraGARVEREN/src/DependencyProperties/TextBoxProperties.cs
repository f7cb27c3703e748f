/*
 * Same bit layout as TextBlockProperties, without the ellipsis and pixel-snap flags; the shared
 * flags have identical values.
 */
using System;

namespace Ixtera.GARVEREN.DependencyProperties
{
	[Flags]
	public enum TextBoxProperties
	{
		None = 0,
		S16 = 0x0000001,
		S17 = 0x0000002,
		S18 = 0x0000004,
		S26 = 0x0000008,
		S30 = 0x0000010,

		Wrap = 0x0000100,
		WrapWithOverlow = 0x0000200,
		Bold = 0x0001000,

		// colors
		GARVEREN_FG_S01 = 0x00010000,
		GARVEREN_FG_S03 = 0x00020000,
		GARVEREN_FG_S04 = 0x00040000,
		GARVEREN_FG_S05 = 0x00080000,
		GARVEREN_FG_S07 = 0x00100000,
		GARVEREN_FG_S08 = 0x00200000
	}
}
