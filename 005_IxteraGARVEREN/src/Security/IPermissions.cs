/*
 * Finds permission definitions under a path and writes a collection of them to a data store,
 * reporting the outcome as a DataResponse.
 */
using System.Collections.Generic;
using Ixtera.GARVEREN.DAL;
using Ixtera.GARVEREN.Interfaces;

namespace Ixtera.GARVEREN.Security
{
    /// <summary>
    /// Interface for exporting <see cref="PermissionDefinition"/> that are defined in a dll as <see cref="PermissionAttribute"/>
    /// </summary>
    public interface IPermissions
    {
	    /// <summary>
	    /// Its result has the same element type that Create accepts, so it can be passed straight
	    /// on.
	    /// </summary>
	    IEnumerable<PermissionDefinition> Scan(string path);
	    
		/// <summary>
        /// Exports a list of <see cref="PermissionDefinition"/> to a datastore
        /// </summary>
        /// <param name="permissionsDef">List of <see cref="PermissionDefinition"/> that should be exported</param>
        /// <returns></returns>
        DataResponse<object> Create(IEnumerable<PermissionDefinition> permissionsDef);
    }
}
