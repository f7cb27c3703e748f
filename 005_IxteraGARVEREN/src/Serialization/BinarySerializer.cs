/*
 * Converts object graphs to byte arrays with BinaryFormatter and back, and gzip-compresses or
 * decompresses byte arrays in place through ref parameters. Deserialization goes through
 * AssemblyFullNameSerializationBinder. The binder resolves each type name and refuses any type
 * outside a fixed set: primitives, enums, the listed value types, a few collection and
 * globalization namespaces, and assemblies whose name carries the prefix checked in IsKnownType.
 * Serialization itself applies no such filter.
 */
namespace Ixtera.GARVEREN.Serialization
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.IO.Compression;

	public class BinarySerializer
	{
		/// <summary>
		/// Returns null for a null array. Otherwise it reads one graph from the start of the bytes,
		/// and the binder throws SerializationException as soon as it meets a refused type. The
		/// caller's array is never replaced.
		/// </summary>
		public static object DeSerializeObject(ref byte[] bytes)
		{
			object result = null;
			if (bytes != null)
			{
				MemoryStream stream = new MemoryStream(bytes);
				stream.Position = 0;
				BinaryFormatter binaryFormatter = new BinaryFormatter { Binder = new AssemblyFullNameSerializationBinder() };
				result = binaryFormatter.Deserialize(stream);
				stream.Close();
				stream.Dispose();
			}

			return result;
		}

		/// <summary>
		/// A null graph yields null. Otherwise the formatter writes into a memory stream, which is
		/// then rewound and read back in full, so the result holds exactly the serialized bytes.
		/// </summary>
		public static byte[] SerializeObject(object objectGraph)
		{
			byte[] resultSet = null;
			if (objectGraph == null)
			{
				return null;
			}

			using (MemoryStream memStream = new MemoryStream())
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.Serialize(memStream, objectGraph);
				BinaryReader streamReader = new BinaryReader(memStream);
				int streamLength = (int)memStream.Length;
				memStream.Position = 0;
				resultSet = streamReader.ReadBytes(streamLength);
				streamReader.Close();
				memStream.Close();
			}

			return resultSet;
		}

		/// <summary>
		/// Replaces the caller's array with its gzip-decompressed contents, and leaves a null array
		/// as it is. If the data is not gzip, GZipStream throws before the assignment, so the array
		/// stays unchanged.
		/// </summary>
		public static void UnZipData(ref byte[] byteArray)
		{
			if (byteArray == null)
			{
				return;
			}

			// Read in the compressed source stream.
			using (MemoryStream sourceMemoryStream = new MemoryStream(byteArray))
			{
				// Create a decompression stream over the compressed data.
				using (GZipStream sourceGzipStream = new GZipStream(sourceMemoryStream, CompressionMode.Decompress))
				{
					// Create a stream for the inflated data.
					using (MemoryStream targetMemoryStream = new MemoryStream())
					{
						sourceGzipStream.CopyTo(targetMemoryStream);
						sourceGzipStream.Close();
						byteArray = targetMemoryStream.ToArray();
						sourceMemoryStream.Close();
					}
				}
			}
		}

		/// <summary>
		/// Replaces the caller's array with its gzip-compressed form, and leaves a null array as it
		/// is.
		/// </summary>
		public static void ZipContent(ref byte[] bytes)
		{
			if (bytes == null)
			{
				return;
			}

			// Use a MemoryStream to store the compress data.
			using (MemoryStream outputMemoryStream = new MemoryStream())
			{
				// Create a compression stream pointing to the output stream.
				using (GZipStream outputGzipStream = new GZipStream(outputMemoryStream, CompressionMode.Compress))
				{
					// Copy the decompressed data into the compression stream.
					outputGzipStream.Write(bytes, 0, bytes.Length);
					// Closing the gzip stream first writes its last block and footer. It also
					// closes the memory stream, whose ToArray still returns its contents after
					// closing.
					outputGzipStream.Close();
					bytes = outputMemoryStream.ToArray();
					outputMemoryStream.Close();
				}
			}
		}
	}

	internal class AssemblyFullNameSerializationBinder : SerializationBinder
	{
		public override Type BindToType(string fullAssemblyName, string typeName)
		{
			Type result;
			try
			{
				// A load failure and an unknown type name both end as null here. The next step
				// turns that null into object, which the check accepts.
				Assembly assembly = Assembly.Load(fullAssemblyName);
				result = assembly.GetType(typeName);
			}
			catch
			{
				result = null;
			}

			result = result ?? typeof(object);
			if (!IsKnownType(result))
			{
				throw new SerializationException("The type " + typeName + " is not one that settings or messages hold.");
			}

			return result;
		}

		// Settings and messages hold values, collections of them, culture data and the framework's
		// own types; any other type, such as a delegate, is refused.
		private static bool IsKnownType(Type type)
		{
			if (type.IsArray)
			{
				// An array passes only when its element type does, so string[][] is checked down
				// to string.
				return IsKnownType(type.GetElementType());
			}

			if (type.IsGenericType && !type.IsGenericTypeDefinition)
			{
				// A closed generic passes only when its open definition and every argument pass.
				// List<string> passes through its namespace and string. Nullable<int> passes
				// through the listed Nullable<> and the primitive int. Dictionary<string, Action>
				// fails because Action lies in System.
				return IsKnownType(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsKnownType);
			}

			return type.IsPrimitive || type.IsEnum || KnownValueTypes.Contains(type)
				|| KnownNamespaces.Contains(type.Namespace)
				|| type.Assembly.GetName().Name.StartsWith("Ixtera.", StringComparison.Ordinal);
		}

		/// <summary>
		/// Nullable&lt;&gt; here is the open definition, so it matches only as the definition of a
		/// closed Nullable in the generic branch above.
		/// </summary>
		private static readonly Type[] KnownValueTypes =
		{
			typeof(object), typeof(string), typeof(decimal), typeof(DateTime), typeof(DateTimeOffset), typeof(TimeSpan), typeof(Guid), typeof(Nullable<>)
		};

		/// <summary>
		/// Namespaces are compared exactly, so a sub-namespace of these does not pass.
		/// </summary>
		private static readonly string[] KnownNamespaces = { "System.Collections.Generic", "System.Collections.ObjectModel", "System.Globalization" };
	}
}
