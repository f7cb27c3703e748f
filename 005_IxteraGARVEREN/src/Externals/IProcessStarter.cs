namespace Ixtera.GARVEREN.Externals
{
    /// <summary>
    /// represents a typed callback object to call local processes
    /// </summary>
    public interface IProcessStarter
    {
        /// <summary>
        /// starts a local process
        /// </summary>
        /// <param name="progName">The name of the process to start.</param>
        void StartProcess(string progName);

		/// <summary>
		/// starts a local process
		/// </summary>
		/// <param name="progName">The name of the process to start.</param>
		/// <param name="param">The parameters that are passed to the process.</param>
		void StartProcess(string progName, string param);	
	}
}
