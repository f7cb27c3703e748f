using System;

namespace Ixtera.GARVEREN.Converter
{
	/// <summary>
	/// represents operations for multiple boolean values
	/// </summary>
	public enum BoolOperation
	{
		And = 0,
		Or = 1
	}
}
