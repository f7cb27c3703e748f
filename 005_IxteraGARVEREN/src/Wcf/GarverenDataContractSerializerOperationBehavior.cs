/*
 * An operation behavior whose serializers accept object graphs of any size up to int.MaxValue
 * items. Both constructors raise MaxItemsInObjectGraph, and both CreateSerializer overrides then
 * build a DataContractSerializer from this value and the behavior's other settings.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Runtime.Serialization;

namespace Ixtera.GARVEREN.Wcf
{
    public class GarverenDataContractSerializerOperationBehavior : System.ServiceModel.Description.DataContractSerializerOperationBehavior
    {
        public GarverenDataContractSerializerOperationBehavior(OperationDescription operation)
            : base(operation)
        {
            // Raising this in the constructor means every serializer the overrides create later
            // will use the raised limit.
            MaxItemsInObjectGraph = int.MaxValue;
        }

        public GarverenDataContractSerializerOperationBehavior(OperationDescription operation, DataContractFormatAttribute dataContractFormatAttribute)
            : base(operation, dataContractFormatAttribute)
        {
            MaxItemsInObjectGraph = int.MaxValue;
        }

        public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            // The false argument turns off object reference preservation. Shared objects are
            // therefore written as separate copies, and circular references cannot be serialized.
            // The surrogate and resolver come from the behavior's settings.
            return new DataContractSerializer(
                type,
                name,
                ns,
                knownTypes,
                MaxItemsInObjectGraph,
                IgnoreExtensionDataObject,
                false,
                DataContractSurrogate,
                DataContractResolver);
        }
        
        public override XmlObjectSerializer CreateSerializer(Type type, System.Xml.XmlDictionaryString name, System.Xml.XmlDictionaryString ns, IList<Type> knownTypes)
        {
            // This overload takes dictionary strings and applies the same settings as the one
            // above, so both paths produce serializers that behave the same.
            return new DataContractSerializer(
                type,
                name,
                ns,
                knownTypes,
                MaxItemsInObjectGraph,
                IgnoreExtensionDataObject,
                false,
                DataContractSurrogate,
                DataContractResolver);
        }
  }
}
