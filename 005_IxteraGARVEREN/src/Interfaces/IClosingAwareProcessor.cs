namespace Ixtera.GARVEREN.Interfaces {
    using System.Collections.Generic;
    using Ixtera.GARVEREN.Infrastructure;

    /// <summary>
    /// You can use this interface to react on calls from the clsoing aware objects
    /// Create a class which implements this interface and assign it to the ClosingAwareProcessor property of the ShutdownController
    /// </summary>
    public  interface IClosingAwareProcessor
    {
        /// <summary>
        /// Lists all singleton objects which have something to do when the ShutdownController allows a shutdown
        /// </summary>
        List<IClosingAware> ClosingAwares { get; }
        
        /// <summary>
        /// Called from the ShutdownController when a new shutdown is called
        /// </summary>
        void Process();
    }


}
