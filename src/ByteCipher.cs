/// <summary>
/// Transforms byte buffers in place with a key-derived pseudo-random stream.
/// </summary>
internal static class ByteCipher
{
    /// <summary>
    /// Transforms the data buffer in place using the given key and returns it.
    /// </summary>
    /// <param name="key">Key bytes; at least three are required.</param>
    /// <param name="data">The buffer to transform.</param>
    /// <returns>The transformed buffer.</returns>
    public static byte[] Transform(byte[] key, byte[] data)
    {
        byte keyByte = key[1];
        int length = data.Length;
        byte previous = (byte)((length + 11) ^ (keyByte + 7));
        // The state mixes key[0], key[2] in the high byte and previous shifted left by 3; key must
        // hold at least three bytes or indexing throws.
        uint state = (key[0] | (uint)key[2] << 8) + ((uint)previous << 3);
        ushort bits = 0;

        for (int i = 0; i < length; i++)
        {
            // One generator step yields 16 bits, enough for two data bytes, so the state advances
            // only on even indexes.
            if ((i & 1) == 0)
            {
                state = state * 214013u + 2531011u;
                bits = (ushort)(state >> 16);
            }

            byte mask = (byte)bits;
            bits >>= 8;

            byte current = data[i];
            // Each byte's mask includes the previous input byte, so output depends on all earlier
            // input.
            data[i] = (byte)(current ^ keyByte ^ (previous + 3) ^ mask);
            previous = current;
        }

        return data;
    }
}
