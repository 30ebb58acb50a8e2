using System.Windows.Forms;

  static class StreamCipher {
    /// <summary>
    /// Transforms Y in place and returns it; X needs at least 3 bytes, and X[0..2] together with
    /// Y's length seed the key stream.
    /// </summary>
    public static byte[] Transform (byte[] X, byte[] Y) {
      byte X1 = X[1];
      int Z2 = Y.Length;
      byte X2 = (byte)(Z2 + 11 ^ X1 + 7);
      uint X3 = (uint)(X[0] | (uint)X[2] << 8) + ((uint)X2 << 3);
      ushort X4 = 0;
      for (int Z3 = 0; Z3 < Z2; Z3++) {
        if ((Z3 & 1) == 0) {
          // Linear congruential step; one 16-bit output gives two key bytes, low byte first.
          X3 = (X3 * 214013U) + 2531011U;
          X4 = (ushort)(X3 >> 16);
        }
        byte Y3 = (byte)X4;
        X4 >>= 8;
        byte Z4 = Y[Z3];
        Y[Z3] = (byte)(Z4 ^ X1 ^ (X2 + 3) ^ Y3);
        // The next byte's key uses the input byte, not the output, so this is not symmetric for
        // reversal.
        X2 = Z4;
      }
      return Y;
    }
  }
