using System;

namespace Ixtera.GARVEREN.Converter
{
	/// <summary>
	/// represents operations for calculation converter
	/// </summary>
	public enum CalcOperation
	{
		/// <summary>
		/// Multiplication
		/// </summary>
		Multiplication = 0,

		/// <summary>
		/// Addition
		/// </summary>
		Addition = 1,

		/// <summary>
		/// Subtraction
		/// </summary>
		Subtraction = 2,

		/// <summary>
		/// Division
		/// </summary>
		Division = 3
	}
}
