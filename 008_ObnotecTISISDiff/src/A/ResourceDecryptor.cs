/*
 * Turns a resource stream into a byte array. It skips three header bytes, inverts a fourth flag
 * byte, and uses two of its bits to choose DES decryption, deflate decompression, both or neither
 * for the rest of the stream. DecryptCore does the work in two static MemoryStream buffers shared
 * by every call. Decrypt wraps it in a lock. The sizeHint overload falls back to calling
 * DecryptCore without the lock when a HostProtectionException is thrown. When the embedded DES key
 * is all zero, the key comes from the executing assembly's public key token.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;

namespace A
{
	internal class ResourceDecryptor
	{
		/// <summary>
		/// Serialises Decrypt so that concurrent callers do not interleave writes into the two
		/// shared buffers.
		/// </summary>
		private static readonly object _lockObject;
		/// <summary>
		/// Both buffers live for the life of the process and are cleared by position and length
		/// reset before each use.
		/// </summary>
		private static readonly MemoryStream m_decryptStream = null;
		private static readonly MemoryStream m_inflateStream = null;

		static ResourceDecryptor()
		{
			m_decryptStream = new MemoryStream(0);
			m_inflateStream = new MemoryStream(0);
			_lockObject = new object();
		}

		/// <summary>
		/// Returns null when the full name has no token, when the token is "null", or when anything
		/// throws, such as a token shorter than 16 hex characters.
		/// </summary>
		private static byte[] GetPublicKeyToken(Assembly thisAssembly)
		{
			try
			{
				string fullname = thisAssembly.FullName;

				int i = fullname.IndexOf("PublicKeyToken=");
				if (i < 0)
				{
					i = fullname.IndexOf("publickeytoken=");
				}
				if (i < 0)
				{
					return null;
				}
				// Moves the index past the 15 characters of the marker, so that it points at the
				// first character of the token value.
				i = i + 15;//sizeof ("PublicKeyToken=")
				if (fullname[i] == 'n' || fullname[i] == 'N')
				{
					return null; // publickeytoken=null
				}

				string s_PKT = fullname.Substring(i, 16);
				long PKT_long = long.Parse(s_PKT, NumberStyles.HexNumber);
				// For a token "0123456789abcdef", GetBytes gives ef cd ab 89 67 45 23 01 on a
				// little-endian machine, and the reverse restores 01 23 45 67 89 ab cd ef.
				byte[] PKT = BitConverter.GetBytes(PKT_long);
				Array.Reverse(PKT);
				return PKT;
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// Return decrypted version of given stream.
		/// </summary>
		/// <param name="stmIn">Stream to be decrypted</param>
		/// <returns>Decrypted stream</returns>
		internal static byte[] Decrypt(Stream stmIn)
		{
			lock (_lockObject)
			{
				return DecryptCore(97L, stmIn);
			}
		}

		internal static byte[] Decrypt(long sizeHint, Stream stmIn)
		{
			try
			{
				return Decrypt(stmIn);
			}
			catch (HostProtectionException)
			{
				return DecryptCore(97L, stmIn);
			}
		}

		internal static byte[] DecryptCore(long sizeHint, Stream stmIn)
		{
			Stream stmUse = stmIn;    // input stream to actually use
			MemoryStream stmPoor = null;    // resultant stream

			// skip the header bytes
			for (int i = 1; i < 4; i++)
			{
				stmIn.ReadByte();
			}
			ushort nextByte = (ushort)stmIn.ReadByte();

			// A flag byte of 0xF5 becomes 0xFF0A, which sets both bit 0x02 and bit 0x08, so the
			// data is decrypted and then inflated. An end-of-stream -1 becomes 0, which selects
			// neither.
			nextByte = (ushort)~nextByte;

			if ((nextByte & 0x02) != 0)
			{
				DESCryptoServiceProvider p3 = new DESCryptoServiceProvider();

				// extract iv - first 8 bytes
				byte[] iv = new byte[8];
				stmIn.Read(iv, 0, 8);
				p3.IV = iv;

				// extract key - next 8 bytes
				byte[] seed = new byte[8];
				stmIn.Read(seed, 0, 8);

				bool blank = true;

				foreach (byte b in seed)
				{
					if (b != 0)
					{
						blank = false;
						break;
					}
				}

				if (blank)
				{
					seed = GetPublicKeyToken(Assembly.GetExecutingAssembly());
				}

				p3.Key = seed;

				// Clears whatever an earlier call left in the shared buffer.
				m_decryptStream.Position = 0L;
				m_decryptStream.SetLength(0L);

				ICryptoTransform transform = p3.CreateDecryptor();
				int inRatio = transform.InputBlockSize;
				byte[] outBlock = new byte[transform.OutputBlockSize];
				byte[] curBlock = new byte[transform.InputBlockSize];

				// read all and decrypt
				int idx = (int)stmIn.Position;
				// The strict less-than always leaves the last block, even a full one, for
				// TransformFinalBlock, which strips the padding. With 16 bytes left, one 8-byte
				// block goes through the loop and 8 bytes go to the final call.
				while (idx + inRatio < stmIn.Length)
				{
					stmIn.Read(curBlock, 0, inRatio);
					int outRatio = transform.TransformBlock(curBlock, 0, inRatio, outBlock, 0);
					m_decryptStream.Write(outBlock, 0, outRatio);
					idx += inRatio;
				}

				stmIn.Read(curBlock, 0, (int)(stmIn.Length - idx));
				byte[] outTemp = transform.TransformFinalBlock(curBlock, 0, (int)(stmIn.Length - idx));
				m_decryptStream.Write(outTemp, 0, outTemp.Length);
				// Points inflation at the plaintext, and records the decrypted buffer as the
				// result in case no decompression follows.
				stmUse = m_decryptStream;
				stmUse.Position = 0L;
				stmPoor = m_decryptStream;
			}

			if ((nextByte & 0x08) != 0)
			{
				m_inflateStream.Position = 0L;
				m_inflateStream.SetLength(0L);
				DeflateStream zip = new DeflateStream(stmUse, CompressionMode.Decompress);

				int block = 1000;
				byte[] data = new byte[block];
				int size;

				do
				{
					size = zip.Read(data, 0, block);
					if (size > 0)
						m_inflateStream.Write(data, 0, size);
				} while (size >= block);

				stmPoor = m_inflateStream;
			}

			if (stmPoor != null)
			{
				return stmPoor.ToArray();
			}

			// With neither flag set, the rest of the input after the header is returned unchanged.
			byte[] stmFailsafe = new byte[stmIn.Length - stmIn.Position];
			stmIn.Read(stmFailsafe, 0, stmFailsafe.Length);
			return stmFailsafe;
		}
	}
}
