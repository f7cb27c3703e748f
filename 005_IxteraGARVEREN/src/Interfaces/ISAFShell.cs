using System.ComponentModel.Composition;

namespace Ixtera.GARVEREN.Interfaces
{
	/// <summary>
	/// Interface to support the export of an application
	/// </summary>
	public interface ISAFShell
	{
		/// <summary>
		/// A function to start an application from a shell
		/// </summary>
		void Run();

		/// <summary>
		/// Query if an application can be closed
		/// </summary>
		/// <returns>Return true if it is ok to close else false.</returns>
		bool CanClose();
	}
}
