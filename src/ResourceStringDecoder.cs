/*
 * Resolves integer ids to strings kept in an embedded manifest resource. GetString seeks to an
 * offset derived from the id, reads a key and a flagged length header, and follows any redirect
 * records. It then unmasks the bytes, decompresses them through Decompress when flagged, and
 * interns and caches the text. One lock guards the cache together with the shared reader and key
 * fields, and those fields are released once 321 entries are cached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

internal static class ResourceStringDecoder
{
    static BinaryReader reader;
    static byte[] fixedKey;
    /// <summary>
    /// Used only when fixedKey is null: -1 means each entry stores its own masked key size, and any
    /// other value is the key size for every entry.
    /// </summary>
    static short keyLength;
    /// <summary>
    /// Built from the caller-frame checks when the stream opens; its final value gates the token
    /// mask, the single-byte text path and whether the real text is returned.
    /// </summary>
    static int state;
    static byte[] publicKeyToken;
    static readonly Dictionary<int, string> cache = new Dictionary<int, string>(321);

    [MethodImpl(MethodImplOptions.NoInlining)] internal static string GetString(int id)
    {
        string result;
        lock (cache)
        {
            int position;
            int header;
            byte[] key;
            while (true)
            {
                if (cache.TryGetValue(id, out result)) return result;
                if (reader == null)
                {
                    Assembly executing = Assembly.GetExecutingAssembly(), owner = Assembly.GetCallingAssembly();
                    state = 1610370;
                    Stream stream = executing.GetManifestResourceStream("\u200B\u200B\u2002\u200B\u2009\u2004\u2004\u2006\u2000\u2007\u200A\u2002");
                    int depth = 1;
                    StackTrace trace = new StackTrace(depth, false);
                    state ^= 6470 | depth;
                    depth--;
                    StackFrame frame = trace.GetFrame(depth);
                    MethodBase method = frame == null ? null : frame.GetMethod();
                    state ^= depth + 128;
                    Type declaringType = method == null ? null : method.DeclaringType;
                    if (frame == null) state ^= 219315;
                    bool isRuntimeCaller = declaringType == typeof(RuntimeMethodHandle);
                    state ^= 160;
                    if (!isRuntimeCaller)
                    {
                        isRuntimeCaller = declaringType == null;
                        if (isRuntimeCaller) state ^= 219283;
                    }
                    if (isRuntimeCaller == (trace != null)) state ^= 32;
                    state ^= 6502 | depth + 1;
                    reader = new BinaryReader(stream);
                    // A nonzero first length means one key follows that serves all entries; zero
                    // means a second masked Int16 sets keyLength instead.
                    short length = (short)(reader.ReadInt16() ^ unchecked((short)(~-(-~~-(-~-~~1475679637)) ^ 1475703255)));
                    if (length == 0) keyLength = (short)(reader.ReadInt16() ^ unchecked((short)(-~-~-~~-(-~~1954658829) ^ 1954653410))); else fixedKey = reader.ReadBytes(length);
                    owner = executing;
                    AssemblyName name;
                    try
                    {
                        name = owner.GetName();
                    }
                    catch
                    {
                        name = new AssemblyName(owner.FullName);
                    }
                    publicKeyToken = name.GetPublicKeyToken();
                    if (publicKeyToken != null && publicKeyToken.Length == 0) publicKeyToken = null;
                    state = state & 268435314 ^ 6788;
                }
                // For id 1853118700 the id and this constant differ only in the low 13 bits,
                // 0x18EC XOR 0x0F0C, giving stream offset 6112.
                position = id ^ 1853116172;
                reader.BaseStream.Position = position;
                if (fixedKey != null) key = fixedKey;
                else
                {
                    short size;
                    if (keyLength == -1) size = (short)(reader.ReadInt16() ^ 14665 ^ position);
                    else size = keyLength;
                    if (size == 0) key = null; else key = reader.ReadBytes(size);
                }
                header = reader.ReadInt32() ^ position ^ unchecked(-~-~-~~-~-~1669325012);
                if (header != -2) break;
                byte[] redirect = reader.ReadBytes(4);
                id = -1669325012;
                // Redirect bytes 0 to 3 hold bits 8-15, 24-31, 0-7 and 16-23 of the target id
                // before the XOR; the loop then re-checks the cache, so only the target id is ever
                // cached.
                id = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -id;
            }
            // Bit 31 marks single-byte text, bit 30 compression and the low 30 bits the stored
            // byte count, so header 0x40000010 means 16 compressed bytes.
            bool isAnsi = (header & int.MinValue) != 0;
            bool isCompressed = (header & 1073741824) != 0;
            header &= 1073741823;
            byte[] data = StreamCipher.Transform(key, reader.ReadBytes(header));
            // With state at 1607814 this runs only when the assembly has a non-empty public key
            // token, XORing byte i with token byte i mod 8 rotated left by 3, so token byte 0x21
            // masks with 0x09.
            if ((publicKeyToken != null) == (state == 1607814))
            {
                for (int index = 0; index < header; index++)
                {
                    byte mask = publicKeyToken[index & 7];
                    mask = (byte)(mask << 3 | mask >> 5);
                    data[index] = (byte)(data[index] ^ mask);
                }
            }
            int check = state - 12;
            byte[] plain;
            int plainLength;
            if (!isCompressed)
            {
                plain = data;
                plainLength = header;
            }
            else
            {
                plainLength = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
                plain = new byte[plainLength];
                Decompress(data, 4, plain);
            }
            if (isAnsi && check == 1607802)
            {
                char[] chars = new char[plainLength];
                for (int index = 0; index < plainLength; index++)
                    chars[index] = (char)plain[index];
                result = new string(chars);
            }
            else result = Encoding.Unicode.GetString(plain, 0, plain.Length);
            // Addition binds before the shift: check 1607802 has check & 3 equal to 2, and (127 +
            // 2) << 5 = 4128 lifts it to 1611930; any other state yields a hex string built from
            // id and header instead of the text.
            check += 127 + (check & 3) << 5;
            if (check != 1611930) result = (id + header ^ 936568 ^ check & 1293).ToString("X");
            result = string.Intern(result);
            cache.Add(id, result);
            // Cached ids still resolve after this; a new id reopens the stream and reruns the
            // caller checks.
            if (cache.Count == 321)
            {
                reader.Close();
                reader = null;
                publicKeyToken = null;
                fixedKey = null;
            }
        }
        return result;
    }

    /// <summary>
    /// Each flag byte governs the next eight tokens, a clear bit copying one literal byte and a set
    /// bit a two-byte back-reference into target; returns 0 once target is full and -1 for a
    /// reference before its start.
    /// </summary>
    static int Decompress(byte[] source, int offset, byte[] target)
    {
        int written = 0;
        int flags = 0;
        int flagBit = 128;
        int length = target.Length;
        while (written < length)
        {
            if ((flagBit <<= 1) == 256)
            {
                flagBit = 1;
                flags = source[offset++];
            }
            if ((flags & flagBit) != 0)
            {
                // Bytes 0x09 0x05 give count (0x09 >> 2) + 3 = 5 and distance 0x905 & 1023 = 261;
                // copying one byte at a time lets a reference overlap its own output.
                int count = (source[offset] >> 2) + 3;
                int distance = (source[offset] << 8 | source[offset + 1]) & 1023;
                offset += 2;
                int from = written - distance;
                if (from < 0) return -1;
                while ((count = count - 1) >= 0 && written < length)
                    target[written++] = target[from++];
            }
            else target[written++] = source[offset++];
        }
        return 0;
    }
}
