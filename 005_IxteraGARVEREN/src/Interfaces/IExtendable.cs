/*
 * Exposes a string-keyed property bag through a getter only, so callers change the dictionary
 * itself.
 */
namespace Ixtera.GARVEREN.Interfaces {
    using System.Collections.Generic;

    public interface IExtendable {

        Dictionary<string, object> Properties { get; } 

    }
}
