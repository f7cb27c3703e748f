using System;
using System.Text;
using System.Security.Cryptography;
using System.Linq;

namespace Ixtera.GARVEREN.Uuid.v5
{
    /// <summary>
    /// http://www.ietf.org/rfc/rfc4122.txt
    /// see paragraph 4.3Namespace Fully-Qualified Domain Name.
    /// </summary>
    public static class UuidGenerator
    {
        public static readonly Guid NamespaceOid = new Guid("6ba7b812-9dad-11d1-80b4-00c04fd430c8");
        public static readonly Guid NamespaceDns = new Guid("6ba7b810-9dad-11d1-80b4-00c04fd430c8");
        public static readonly Guid NamespaceUrl = new Guid("6ba7b811-9dad-11d1-80b4-00c04fd430c8");
        public static readonly Guid NamespaceX500 = new Guid("6ba7b814-9dad-11d1-80b4-00c04fd430c8");

        public static Guid CreateUuid(params string[] namePath)
        {
            var uuid = Guid.Empty;
            foreach (var name in namePath)
            {
                uuid = CreateUuid(uuid, name);
            }
            return uuid;
        }

        public static Guid CreateUuid(KnownNamespaceId namespaceId, string name)
        {
            Guid guidNamespace;

            switch (namespaceId)
            {
                case KnownNamespaceId.Dns:
                    guidNamespace = NamespaceDns;
                    break;
                case KnownNamespaceId.Url:
                    guidNamespace = NamespaceUrl;
                    break;
                case KnownNamespaceId.IsoOid:
                    guidNamespace = NamespaceOid;
                    break;
                case KnownNamespaceId.X500:
                    guidNamespace = NamespaceX500;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("namespaceId", namespaceId, null);
            }

            return CreateUuid(guidNamespace, name);
        }
        public static Guid CreateUuid(Guid namespaceUuid, string name)
        {
            if (namespaceUuid == Guid.Empty)
            {
                namespaceUuid = NamespaceOid;
            }

            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            // convert the name to a sequence of octets (as defined
            // by the standard or conventions of its namespace) (7.3)
            // ASSUME: UTF-8 encoding is always appropriate
            byte[] nameBytes = Encoding.UTF8.GetBytes(name);

            // convert the namespaceUuid to network order (step 3)
            byte[] namespaceBytes = ToNetworkOrder(namespaceUuid);

            byte[] hash;
            // compute the hash of the name space ID concatenated with the name (step 4)
            using (var algorithm = SHA1.Create())
            {
                algorithm.TransformBlock(namespaceBytes, 0, namespaceBytes.Length, null, 0);
                algorithm.TransformFinalBlock(nameBytes, 0, nameBytes.Length);
                hash = algorithm.Hash;
            }

            // most bytes from the hash are copied straight to the bytes of
            // the new UUID (step 5)
            var newUuid = new byte[16];
            Array.Copy(hash, 0, newUuid, 0, 16);

            // set the four most significant bits (bits 12 through 15) of the
            // time_hi_and_version field to the appropriate 4-bit version number
            // from Section 4.1.3 (step 6)
            newUuid[6] = (byte)((newUuid[6] & 0x0F) | 0x50);

            // set the two most significant bits (bits 6 and 7) of the clock_seq_hi_and_reserved to zero
            // and one, respectively (step 8)
            newUuid[8] = (byte)((newUuid[8] & 0x3F) | 0x80);

            // convert the resulting UUID to local byte order (step 9)
            SwitchNetworkOrder(newUuid);

            return new Guid(newUuid);
        }

        private static void SwitchNetworkOrder(byte[] bytes)
        {
            Swap(bytes, 1, 2);
            Swap(bytes, 0, 3);
            Swap(bytes, 4, 5);
            Swap(bytes, 6, 7);
        }

        private static void Swap(byte[] bytes, int a, int b)
        {
            byte temp = bytes[a];
            bytes[a] = bytes[b];
            bytes[b] = temp;
        }

        private static byte[] ToNetworkOrder(Guid guid)
        {
            var bytes = guid.ToByteArray();
            SwitchNetworkOrder(bytes);
            return bytes;
        }
    }
}
