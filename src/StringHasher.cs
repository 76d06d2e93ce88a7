/*
 * Computes a 32-bit FNV-1a hash of a string, taking each UTF-16 character whole rather than byte
 * by byte.
 */
internal sealed class StringHasher
{
    internal static uint ComputeStringHash(string s)
    {
        // Null input returns zero; an empty string returns the offset basis.
        uint hash = default;
        if (s != null)
        {
            const uint fnvPrime = 0x01000193, fnvOffsetBasis = 0x811C9DC5;
            hash = fnvOffsetBasis;
            for (int characterIndex = 0; characterIndex < s.Length; characterIndex++)
            {
                // XOR before multiply is the FNV-1a order; the product wraps modulo 2^32.
                hash = (s[characterIndex] ^ hash) * fnvPrime;
            }
        }

        return hash;
    }
}
