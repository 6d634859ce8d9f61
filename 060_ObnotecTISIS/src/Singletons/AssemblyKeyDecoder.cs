/*
 * Turns an encoded stream into plain bytes. It skips three header bytes and reads a fourth, whose
 * bitwise complement holds flags: bit value 2 means DES decryption and bit value 8 means deflate
 * decompression. When both are set, decryption runs first and its output is inflated. Both stages
 * write into shared static MemoryStreams that are cleared at the start of each stage, and
 * DecodeWithDefaultKey serializes calls with syncRoot.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;

namespace Singletons
{
	internal class AssemblyKeyDecoder
	{
        private static readonly object syncRoot = new();
        
        private static readonly int decryptCapacity;
        private static readonly int inflateCapacity;
        private static readonly MemoryStream decryptBuffer;
        private static readonly MemoryStream inflateBuffer;
        private static readonly byte seed;

		/// <summary>
		/// Both buffers start empty and are reused by every decode instead of being allocated per
		/// call.
		/// </summary>
		static AssemblyKeyDecoder()
		{
			decryptBuffer = null;
			inflateBuffer = null;
			decryptCapacity = int.MaxValue;
			inflateCapacity = int.MinValue;
			decryptBuffer = new MemoryStream(0);
			inflateBuffer = new MemoryStream(0);
		}

		/// <summary>
		/// Returns the simple name, the text before the first comma of FullName, or the whole
		/// FullName when there is no comma.
		/// </summary>
		private static string GetAssemblyName(Assembly assembly)
		{
			string @string = assembly.FullName;
            int num = @string.IndexOf(',');
			if (num >= 0)
			{
				@string = @string.Substring(0, num);
			}
			return @string;
		}

		/// <summary>
		/// Parses the 16 hex digits after "PublicKeyToken=" into 8 bytes. For example,
		/// "0123456789abcdef" becomes 01 23 45 67 89 AB CD EF, because reversing BitConverter's
		/// little-endian output restores the written order.
		/// </summary>
		private static byte[] GetPublicKeyToken(Assembly assembly)
		{
			try
			{
				string @string = assembly.FullName;
                int num = @string.IndexOf("PublicKeyToken=");
				if (num < 0)
				{
					num = @string.IndexOf("publickeytoken=");
				}
				if (num < 0)
				{
					return null;
				}
				num += 15;
				// A value starting with 'n' ("null") means the assembly is unsigned, so there is
				// no token.
				if (@string[num] == 'n' || @string[num] == 'N')
				{
					return null;
				}
				string s = @string.Substring(num, 16);
				long value = Convert.ToInt64(s, 16);
				byte[] array = BitConverter.GetBytes(value);
				Array.Reverse(array);
				return array;
			}
			catch
			{
			}
			return null;
		}

		internal static byte[] DecodeWithDefaultKey(Stream s)
		{
			lock (syncRoot)
			{
				return DecodeStream(97L, s);
			}
		}

		/// <summary>
		/// The seed argument is ignored. If the locked path throws HostProtectionException, the
		/// stream is decoded again without the lock.
		/// </summary>
		internal static byte[] DecodeSafely(long seed, Stream s)
		{
			try
			{
				return DecodeWithDefaultKey(s);
			}
			catch (HostProtectionException)
			{
				return DecodeStream(97L, s);
			}
		}

		internal static byte[] DecodeStream(long seed, Stream s)
		{
			Stream stream = s;
			MemoryStream memoryStream = null;
			int num;
			for (num = 1; num < 4; num++)
			{
                int num2 = s.ReadByte();
			}
			// The complemented value is tested against bit masks 2 and 8 below.
			ushort num3 = (ushort)s.ReadByte();
			num3 = (ushort)~num3;
			if ((num3 & 2) != 0)
			{
                DESCryptoServiceProvider dESCryptoServiceProvider = new();
				byte[] array = new byte[8];
                int read = s.Read(array, 0, 8);
				dESCryptoServiceProvider.Key = array;
				byte[] array2 = new byte[8];
                int read2 = s.Read(array2, 0, 8);
				bool flag = true;
				foreach (byte b2 in array2)
				{
					if (b2 != 0)
					{
						flag = false;
						break;
					}
				}
				// An all-zero IV in the stream is replaced by the executing assembly's public key
				// token, which is also 8 bytes long.
				if (flag)
				{
					array2 = GetPublicKeyToken(Assembly.GetExecutingAssembly());
				}
				dESCryptoServiceProvider.IV = array2;
				if (decryptBuffer == null)
				{
					if (decryptCapacity == int.MaxValue)
					{
						decryptBuffer.Capacity = (int)s.Length;
					}
					else
					{
						decryptBuffer.Capacity = decryptCapacity;
					}
				}
                decryptBuffer.SetLength(0L);
				ICryptoTransform cryptoTransform = dESCryptoServiceProvider.CreateDecryptor();
				int inputBlockSize = cryptoTransform.InputBlockSize;
                int num4 = cryptoTransform.OutputBlockSize;
                byte[] array4 = new byte[cryptoTransform.OutputBlockSize];
                byte[] array5 = new byte[cryptoTransform.InputBlockSize];
				int num5 = (int)s.Position;
				// Whole blocks are decrypted only while another byte remains after them. The last
				// block goes to TransformFinalBlock, which removes padding. With position 20,
				// length 44 and block size 8, the loop handles 20 and 28, and the final call takes
				// bytes 36 to 43.
				for (; num5 + inputBlockSize < s.Length; num5 += inputBlockSize)
				{
                    s.Read(array5, 0, inputBlockSize);
					int num6 = cryptoTransform.TransformBlock(array5, 0, inputBlockSize, array4, 0);
					decryptBuffer.Write(array4, 0, num6);
				}
                int read4 = s.Read(array5, 0, (int)(s.Length - num5));
                byte[] array6 = cryptoTransform.TransformFinalBlock(array5, 0, (int)(s.Length - num5));
				decryptBuffer.Write(array6, 0, array6.Length);
				// When the deflate flag is also set, the inflate step reads this rewound decrypted
				// buffer rather than the raw input.
				stream = decryptBuffer;
				stream.Position = 0L;
				memoryStream = decryptBuffer;
			}
			if ((num3 & 8) != 0)
			{
				if (inflateBuffer == null)
				{
					if (inflateCapacity == int.MinValue)
					{
						inflateBuffer.Capacity = (int)stream.Length * 2;
					}
					else
					{
						inflateBuffer.Capacity = inflateCapacity;
					}
				}
                inflateBuffer.SetLength(0L);
                DeflateStream deflateStream = new(stream, CompressionMode.Decompress);
				int num7 = 1000;
                byte[] buffer = new byte[num7];
				int num8;
				// Reads 1000-byte chunks and stops after the first read that returns fewer than
				// 1000 bytes.
				do
				{
                    num8 = deflateStream.Read(buffer, 0, num7);
					if (num8 > 0)
					{
						inflateBuffer.Write(buffer, 0, num8);
					}
				}
				while (num8 >= num7);
                memoryStream = inflateBuffer;
			}
			// ToArray copies out the shared buffer's contents, so the next call's reset doesn't
			// change the returned array.
			if (memoryStream != null)
			{
				return memoryStream.ToArray();
			}
			// With neither flag set, the bytes after the four header bytes are returned as they
			// are.
			byte[] array7 = new byte[s.Length - s.Position];
            int num9 = s.Read(array7, 0, array7.Length);
			return array7;
		}
	}
}
