using System;

namespace Ixtera.GARVEREN.Converter
{
	/// <summary>
	/// Comparison types used in the comparison converter
	/// </summary>
	public enum ComparisonType
	{
		GreaterThan = 0,
		SmallerThan = 1,
		GreaterThanOrEqual = 2,
		SmallerThanOrEqual = 3,
		Equal = 4
	}
}
