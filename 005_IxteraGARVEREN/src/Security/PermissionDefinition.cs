/*
 * A permission a component defines, named by its path (see PermissionConsts).
 */
using System.Runtime.Serialization;

namespace Ixtera.GARVEREN.Security
{
    [DataContract(Namespace = "Ixtera.GARVEREN.Security")]
    public class PermissionDefinition
    {
        [DataMember]
        public string Name { get; set; }
    }
}
