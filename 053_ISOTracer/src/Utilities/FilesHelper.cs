/*
 * Identifies a stream's file type by comparing its first bytes with a fixed table of signatures.
 * The stream is rewound before each comparison, so its starting position does not matter. The
 * stream must support seeking.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ISOTracer.Utilities
{
	internal static class FilesHelper
	{
		/// <summary>
		/// Each entry is the exact prefix a file of that type must start with. The longest has
		/// eight bytes, so no attempt reads more than that.
		/// </summary>
		private readonly static Dictionary<FileType, byte[]> s_KnownFileHeaders =
		new Dictionary<FileType, byte[]> {
			{ FileType.Jpeg, new byte[] { 0xFF, 0xD8}},
			{ FileType.Bmp, new byte[] { 0x42, 0x4D}},
			{ FileType.Gif, new byte[] { 0x47, 0x49, 0x46}},
			{ FileType.Png, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A}},
			{ FileType.Pdf, new byte[] { 0x25, 0x50, 0x44, 0x46}}
		};

		public enum FileType
		{
			Unknown,
			Jpeg,
			Bmp,
			Gif,
			Png,
			Pdf
		};

		public static FileType GetKnownFileType(Stream _Data)
		{
			foreach (var fileHeader in s_KnownFileHeaders)
			{
				// The previous attempt's read moved the position forward, so each comparison has
				// to start again from offset 0.
				_Data.Seek(0, SeekOrigin.Begin);

				var headerBytes = new byte[fileHeader.Value.Length];
				_Data.Read(headerBytes, 0, fileHeader.Value.Length);

				if (headerBytes.SequenceEqual(fileHeader.Value))
					return fileHeader.Key;
			}

			// After a failed search the stream is left at its start. After a match it stays just
			// past the matched signature.
			_Data.Seek(0, SeekOrigin.Begin);
			return FileType.Unknown;
		}
	}
}
