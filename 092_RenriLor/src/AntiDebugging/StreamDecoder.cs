/*
 * Decodes a payload read from a stream. It skips three header bytes, then reads a flag byte whose
 * bitwise complement selects DES decryption, Deflate decompression, both, or neither. ReadStream
 * holds a lock around decoding because it writes into two shared static MemoryStreams.
 * ReadStreamWithFallback retries without the lock when HostProtectionException is thrown.
 * GetPublicKeyToken supplies the DES IV when every IV byte read is zero.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Resources;
using System.Security;
using System.Security.Cryptography;
using System.Threading;

namespace AntiDebugging
{
	internal class StreamDecoder
	{
		/// <summary>
		/// Guards the shared buffers below during decoding.
		/// </summary>
		private static readonly object syncRoot = new object();
		
		static private readonly int decryptBufferCapacity = int.MaxValue, inflateBufferCapacity = int.MinValue;
		
		/// <summary>
		/// These are shared by every call and reused by resetting Position, so concurrent decodes
		/// must go through ReadStream.
		/// </summary>
		private static readonly MemoryStream decryptBuffer = null, inflateBuffer = null;

		static StreamDecoder()
		{
			decryptBuffer = new MemoryStream(0);
			inflateBuffer = new MemoryStream(0);
		}
		
		/// <summary>
		/// Parses the token out of the assembly's full name, matching either casing, and treats a
		/// value starting with n as no token. For example "0123456789abcdef" is parsed into a long,
		/// and the little-endian bytes from BitConverter are reversed to 01 23 45 67 89 ab cd ef.
		/// Any exception, such as a short name or bad hex, gives null.
		/// </summary>
		private static byte[] GetPublicKeyToken(System.Reflection.Assembly assembly)
		{
			try
			{
				string fullName = assembly.FullName;
				int index = fullName.IndexOf("PublicKeyToken=");
				if (index < 0)
				{
					index = fullName.IndexOf("publickeytoken=");
				}
				if (index < 0)
				{
					return null;
				}
				// 15 is the length of "PublicKeyToken=".
				index += 15;
				if (fullName[index] == 'n' || fullName[index] == 'N')
				{
					return null;
				}
				string tokenText = fullName.Substring(index, 16);
				long tokenValue = long.Parse(tokenText, NumberStyles.HexNumber);
				byte[] token = BitConverter.GetBytes(tokenValue);
				Array.Reverse(token);
				return token;
			}
			catch
			{
			}
			return null;
		}
		
		internal static byte[] ReadStream(System.IO.Stream stream)
		{
			Monitor.Enter(syncRoot);
			byte[] result;
			try
			{
				result = DecodeStreamPayload(97L, stream);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
			return result;
		}
		
		internal static byte[] ReadStreamWithFallback(long tag, System.IO.Stream stream)
		{
			try
			{
				return ReadStream(stream);
			}
			catch (HostProtectionException)
			{
				return DecodeStreamPayload(97L, stream);
			}
		}
		
		internal static byte[] DecodeStreamPayload(long tag, System.IO.Stream stream)
		{
			Stream source = stream;
			MemoryStream result = null;
			// Runs for i = 1, 2 and 3, discarding three header bytes.
			for (int i = 1; i < 4; i++)
			{
				stream.ReadByte();
			}
			ushort flags = (ushort)stream.ReadByte();
			// Example: byte 0xF5 complements to 0x0A, so bits 2 and 8 are set and the payload is
			// decrypted and then inflated. At end of stream ReadByte gives -1, which becomes
			// 0xFFFF and complements to 0, so no step runs.
			flags = (ushort)~flags;
			if ((flags & 2) != 0)
			{
				DESCryptoServiceProvider des = new DESCryptoServiceProvider();
				byte[] key = new byte[8];
				// The 8-byte key and 8-byte IV come straight after the flag byte.
				stream.Read(key, 0, 8);
				des.Key = key;
				byte[] iv = new byte[8];
				stream.Read(iv, 0, 8);
				bool ivEmpty = true;
				foreach (byte value in iv)
				{
					if (value != 0)
					{
						ivEmpty = false;
						break;
					}
				}
				if (ivEmpty)
				{
					// If the assembly has no token this is null, and assigning it to des.IV
					// throws.
					iv = GetPublicKeyToken(Assembly.GetExecutingAssembly());
				}
				des.IV = iv;
				if (decryptBuffer == null)
				{
					if (decryptBufferCapacity == int.MaxValue)
						decryptBuffer.Capacity = (int)stream.Length;
					else
						decryptBuffer.Capacity = decryptBufferCapacity;
				}
				decryptBuffer.Position = 0L;
				ICryptoTransform decryptor = des.CreateDecryptor();
				int inputBlockSize = decryptor.InputBlockSize;
				byte[] output = new byte[decryptor.OutputBlockSize];
				byte[] input = new byte[decryptor.InputBlockSize];
				int position = (int)stream.Position;
				// Whole blocks are fed while more than one block remains, leaving the last one for
				// TransformFinalBlock to strip padding. Example: length 44, start 20, block 8 runs
				// at 20 and 28, then the final 8 bytes from 36.
				for (; position + inputBlockSize < stream.Length; position += inputBlockSize)
				{
					stream.Read(input, 0, inputBlockSize);
					int written = decryptor.TransformBlock(input, 0, inputBlockSize, output, 0);
					decryptBuffer.Write(output, 0, written);
				}
				stream.Read(input, 0, (int)(stream.Length - position));
				byte[] finalBlock = decryptor.TransformFinalBlock(input, 0, (int)(stream.Length - position));
				decryptBuffer.Write(finalBlock, 0, finalBlock.Length);
				// If decryption ran, the inflate step reads decrypted bytes.
				source = decryptBuffer;
				source.Position = 0L;
				result = decryptBuffer;
			}
			if ((flags & 8) != 0)
			{
				if (inflateBuffer == null)
				{
					if (inflateBufferCapacity == int.MinValue)
						inflateBuffer.Capacity = (int)source.Length * 2;
					else
						inflateBuffer.Capacity = inflateBufferCapacity;
				}
				inflateBuffer.Position = 0L;
				// Reads 1000-byte chunks until Read returns 0.
				DeflateStream inflater = new DeflateStream(source, CompressionMode.Decompress);
				int chunkSize = 1000;
				byte[] chunk = new byte[chunkSize];
				int read;
				do
				{
					read = inflater.Read(chunk, 0, chunkSize);
					if (read > 0)
					{
						inflateBuffer.Write(chunk, 0, read);
					}
				} while (read > 0);
				result = inflateBuffer;
			}
			// With neither flag set, the bytes after the flag byte are returned unchanged.
			if (result != null)
			{
				return result.ToArray();
			}
			byte[] raw = new byte[stream.Length - stream.Position];
			stream.Read(raw, 0, raw.Length);
			return raw;
		}
	}
}
