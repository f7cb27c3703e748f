/*
 * Makes a deep copy of an object by serializing it with BinaryFormatter into a memory stream and
 * deserializing it back, so the whole object graph must be serializable.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ixtera.GARVEREN.Extensions
{
	/// <summary>
	/// Extensions for instances of serializable types.
	/// </summary>
	public static class SerializableObjectCloneExtension
	{
		/// <summary>
		/// Clones the current instance and creates a new one.
		/// </summary>
		/// <typeparam name="T">The type of the source. Must be serializable.</typeparam>
		/// <param name="source">The source instance to get cloned.</param>
		/// <returns>The new instance being the clone of <paramref name="source"/>.</returns>
		public static T Clone<T>(this T source)
		{
			// Checks the static type T, not the runtime type, and does so before the null test, so
			// even a null source needs a serializable T. Non-serializable objects deeper in the
			// graph fail only inside Serialize.
			if (!typeof (T).IsSerializable)
			{
				throw new ArgumentException("The type must be serializable.", "source");
			}

			if (ReferenceEquals(source, null))
			{
				return default(T);
			}

			IFormatter formatter = new BinaryFormatter();
			Stream stream = new MemoryStream();
			using (stream)
			{
				formatter.Serialize(stream, source);
				stream.Seek(0, SeekOrigin.Begin);
				return (T) formatter.Deserialize(stream);
			}
		}
	}
}
