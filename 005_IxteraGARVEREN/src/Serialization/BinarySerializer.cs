namespace Ixtera.GARVEREN.Serialization
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.IO.Compression;

	public class BinarySerializer
	{
		public static object DeSerializeObject(ref byte[] bytes)
		{
			object result = null;
			if (bytes != null)
			{
				MemoryStream stream = new MemoryStream(bytes);
				stream.Position = 0;
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				result = binaryFormatter.Deserialize(stream);
				stream.Close();
				stream.Dispose();
			}

			return result;
		}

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
				Assembly assembly = Assembly.Load(fullAssemblyName);
				result = assembly.GetType(typeName);
			}
			catch
			{
				result = null;
			}

			return result ?? typeof(object);
		}
	}
}
