/*
 * Compares strings the way people read them: runs of digits by their number ("file2" before
 * "file10"), the rest case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace Ixtera.GARVEREN.Collections
{
    public class NaturalSortComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            // The same reference, including two nulls, is equal; otherwise a null sorts before any
            // string.
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                // Both positions start a digit run: each run is read to its end and compared by
                // value, and BigInteger keeps very long runs from overflowing.
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    var startX = i;
                    var startY = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    // For "file2" and "file10" the letters match, then 2 is compared with 10 and
                    // gives -1; for "a07" and "a7" the values are equal and the scan goes on.
                    var result = BigInteger.Parse(x.Substring(startX, i - startX)).CompareTo(BigInteger.Parse(y.Substring(startY, j - startY)));
                    if (result != 0)
                    {
                        return result;
                    }
                }
                else
                {
                    // Upper-casing with the invariant culture makes "a" and "A" equal whatever the
                    // current culture is.
                    var result = char.ToUpperInvariant(x[i]).CompareTo(char.ToUpperInvariant(y[j]));
                    if (result != 0)
                    {
                        return result;
                    }

                    i++;
                    j++;
                }
            }

            // One string is used up, so the one with more characters left sorts later: "ab" comes
            // before "abc", while "a07" and "a7" compare as equal.
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
