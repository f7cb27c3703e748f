/*
 * The CRC-32 of an entity's data: every public readable property not marked [NoCheckSum] (on the
 * class or on an interface it implements), in name order, as "name=value" with invariant formatting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Ixtera.GARVEREN.DAL
{
    public static class CheckSumCreator
    {
        /// <summary>
        /// The lookup table is built once, when the class is first used, and shared by every call.
        /// </summary>
        private static readonly uint[] Table = CreateTable();

        public static int CreateChecksum(object entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            var type = entity.GetType();
            // Only the names of marked interface properties are collected, so a class property of
            // the same name is left out even if it implements a different interface member.
            var excluded = new HashSet<string>(type.GetInterfaces()
                .SelectMany(i => i.GetProperties())
                .Where(p => p.IsDefined(typeof(NoCheckSumAttribute), true))
                .Select(p => p.Name));

            var text = new StringBuilder();
            // Only readable properties without index parameters are taken; ordinal name order
            // keeps the text independent of the order in which reflection lists them.
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .Where(p => !p.IsDefined(typeof(NoCheckSumAttribute), true) && !excluded.Contains(p.Name))
                .OrderBy(p => p.Name, StringComparer.Ordinal))
            {
                // Properties B = 2 and A = "x" give "A=x;B=2;"; a null value gives an empty text,
                // so null and "" yield the same checksum.
                text.Append(property.Name).Append('=')
                    .Append(Convert.ToString(property.GetValue(entity, null), CultureInfo.InvariantCulture))
                    .Append(';');
            }

            // Unchecked, a CRC above int.MaxValue turns into a negative int instead of throwing.
            return unchecked((int)Crc32(Encoding.UTF8.GetBytes(text.ToString())));
        }

        private static uint Crc32(byte[] bytes)
        {
            // Standard CRC-32: the register starts with all bits set, the polynomial is used in
            // reflected form, and the result is inverted at the end.
            uint crc = 0xFFFFFFFF;
            foreach (var b in bytes)
            {
                // Each byte is folded in by XOR-ing it into the low byte of the register, which
                // picks the table entry for the eight bit steps at once.
                crc = Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }

            return ~crc;
        }

        private static uint[] CreateTable()
        {
            var table = new uint[256];
            for (uint i = 0; i < table.Length; i++)
            {
                var c = i;
                for (var k = 0; k < 8; k++)
                {
                    // Eight shift steps per index precompute what one input byte does to the
                    // register.
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }

                table[i] = c;
            }

            return table;
        }
    }
}
