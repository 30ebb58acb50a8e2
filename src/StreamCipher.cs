using System.Windows.Forms;

  static class StreamCipher {
    /// <summary>
    /// Transforms data in place and returns it; key needs at least 3 bytes, and key[0..2]
    /// together with data's length seed the key stream.
    /// </summary>
    public static byte[] Transform (byte[] key, byte[] data) {
      byte salt = key[1];
      int length = data.Length;
      byte previous = (byte)(length + 11 ^ salt + 7);
      uint seed = (uint)(key[0] | (uint)key[2] << 8) + ((uint)previous << 3);
      ushort stream = 0;
      for (int index = 0; index < length; index++) {
        if ((index & 1) == 0) {
          // Linear congruential step; one 16-bit output gives two key bytes, low byte first.
          seed = (seed * 214013U) + 2531011U;
          stream = (ushort)(seed >> 16);
        }
        byte streamByte = (byte)stream;
        stream >>= 8;
        byte input = data[index];
        data[index] = (byte)(input ^ salt ^ (previous + 3) ^ streamByte);
        // The next byte's key uses the input byte, not the output, so this is not symmetric for
        // reversal.
        previous = input;
      }
      return data;
    }
  }
