/*
 * Computes a 32-bit FNV-1a hash of a string, taking each UTF-16 character whole rather than byte
 * by byte.
 */
using System.Diagnostics.CodeAnalysis;

internal sealed class StringHasher
{
    [SuppressMessage("ReSharper", "CompareOfFloatsByEqualityOperator"), SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
    // ReSharper disable once InconsistentNaming
    internal static uint ComputeStringHash(string s)
    {
        // Null input returns zero; an empty string returns the offset basis.
        uint hash = default;
        // ReSharper disable once InvertIf
        if (s != null)
        {
            const uint fnvPrimeNb_32B = 0x01000193, fnvOffsetBasis_32B = 0x811C9DC5;
            hash = fnvOffsetBasis_32B;
            for (int s_CharacterIndex = 0; s_CharacterIndex < s.Length; s_CharacterIndex++)
            {
                // XOR before multiply is the FNV-1a order; the product wraps modulo 2^32.
                hash =  (uint)(s[s_CharacterIndex] ^ hash) * fnvPrimeNb_32B;
            }
        }

        return hash;
    }
}
