/*
 * Exposes read-only display metadata for a hosted application: three text values plus small and
 * large image URIs.
 */
using System;
using System.ComponentModel.Composition;

namespace Ixtera.GARVEREN.Interfaces
{
	/// <summary>
	/// This interface captures information, that is available by a <see cref="ExportApplicationAttribute"/>
	/// </summary>
	public interface ISAFApplication
	{
		/// <summary>
		/// The name of the application
		/// </summary>
		string Name
		{
			// Every member declares only a getter, so callers cannot change this metadata through
			// the interface.
			get;
		}

		/// <summary>
		/// The captions of the application
		/// </summary>
		string Caption
		{
			get;
		}

		/// <summary>
		/// The description of the application
		/// </summary>
		string Description
		{
			get;
		}

		/// <summary>
		/// The small image (16x16) of the application
		/// </summary>
		Uri ImageSmall
		{
			get;
		}

		/// <summary>
		/// The large image (32x32) of the application
		/// </summary>
		Uri ImageLarge
		{
			get;
		}
	}
}
