/*
 * Returns a string for an integer key by reading a manifest resource from the executing assembly
 * and copying a byte slice out of it. The slice is XOR-ed with bytes from a Random seeded from the
 * key and decoded as UTF-16. Decoded strings are cached by seed under a lock, so a key that
 * decoded once is served from the cache afterwards.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace net.zaltaro.game.logic.msg
{
    internal static class ConfigStrings
    {
        private static readonly Object syncRoot;
        private static Dictionary<int, string> cache;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ConfigStrings()
        {
            AppCore.NoInlineProbe.Checkpoint();

            syncRoot = new Object();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static String DecodeConfigString(Int32 Key, Int32 Start, Int32 Length)
        {
            // Both the cache check and the insert happen under this lock, so two threads asking
            // for one key cannot both reach cache.Add. The finally releases the lock even if
            // reading the resource throws.
            Monitor.Enter(syncRoot);
            try
            {
                Int32 seed = Key ^ 130460708;

                String s;
                if (cache != null && cache.ContainsKey(seed))
                {
                    s = cache[seed];
                }
                else
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    Byte[] data;
                    using (Stream stream = assembly.GetManifestResourceStream(ResourceKeys.ResourceNames.bxr(81964)))
                    {
                        data = new Byte[stream.Length];
                        stream.Read(data, 0, Convert.ToInt32(stream.Length));
                    }

					Int32 offset = Start;
					Byte[] token = assembly.GetName().GetPublicKeyToken();
					// The slice start depends on the assembly's public key token. An eight-byte
					// token XORs both of its four-byte halves into Start, and any other token uses
					// a fixed XOR value instead.
					if (token != null && token.Length == 8)
					{
						Int32 low = BitConverter.ToInt32(token, 0);
						Int32 high = BitConverter.ToInt32(token, 4);
						offset ^= low ^ high;
					}
					else
					{
						offset ^= 844968792;
					}

					// count is a byte count, so UTF-16 decoding yields count / 2 characters; for
					// example, 6 bytes give 3 characters. The range offset to offset + count must
					// lie inside the resource.
					Int32 count = Length ^ 1831177938;

					Byte[] buffer = new Byte[count];
					Int32 index = 0;
					for (Int32 i = offset; i < offset + count; i++)
					{
						buffer[index++] = data[i];
					}
					Byte[] mask = new Byte[count];

					Random random = new Random(seed);
					random.NextBytes(mask);

					for (Int32 j = 0; j < count; j++)
					{
						buffer[j] = (Byte)(buffer[j] ^ mask[j]);
					}

					s = Encoding.Unicode.GetString(buffer);
                    if (cache == null)
                    {
                        cache = new Dictionary<Int32, String>();
                    }
                    cache.Add(seed, s);
                }
                return s;
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }
	}
}
