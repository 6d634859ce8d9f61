/*
 * Classifies a background source from a path string as Web, Pdf, Dxf, Image or Unknown. Existing
 * files with a .pdf or .dxf extension are classed by extension alone. Any other existing file is
 * classed by its content, through FilesHelper's signature check. Empty input, a missing path that
 * is not a URI, and unmatched content all give Unknown.
 */
using ISOTracer.Data.Background;
using System;
using System.IO;

namespace ISOTracer.Utilities
{
	public static class BackgroundUtilities
	{
		public static EnumBackgroundType GetBackgroundType(string _Path)
		{
			//  https://en.wikipedia.org/wiki/List_of_file_signatures

			if (String.IsNullOrEmpty(_Path))
			{
				return EnumBackgroundType.Unknown;
			}

			// A string that names no existing file and parses as a URI is classed as Web.
			if (!File.Exists(_Path) && Uri.IsWellFormedUriString(_Path, UriKind.RelativeOrAbsolute))
			{
				return EnumBackgroundType.Web;
			}

			if (File.Exists(_Path))
			{
				// The extension is lowercased before comparing, so "plan.PDF" is classed as Pdf
				// just like "plan.pdf".
				String ext = Path.GetExtension(_Path).ToLower();
				if (!String.IsNullOrEmpty(ext) && ext == ".pdf")
				{
					return EnumBackgroundType.Pdf;
				}
				else if (!String.IsNullOrEmpty(ext) && ext == ".dxf")
				{
					return EnumBackgroundType.Dxf;
				}
				else
				{
					// Files with any other extension are classed by their leading bytes, not their
					// name; a PNG saved as "plan.txt" still returns Image.
					FilesHelper.FileType type = FilesHelper.FileType.Unknown;
					using (FileStream stream = File.Open(_Path, FileMode.Open, FileAccess.Read))
					{
						type = FilesHelper.GetKnownFileType(stream);
					}
					// The signature table can also report Pdf. A PDF without a .pdf extension
					// therefore ends here and is classed as Unknown, not Pdf.
					if(type == FilesHelper.FileType.Bmp || type == FilesHelper.FileType.Jpeg || type == FilesHelper.FileType.Gif || type == FilesHelper.FileType.Png)
					{
						return EnumBackgroundType.Image;
					}
					else
					{
						return EnumBackgroundType.Unknown;
					}
				}
			}

			// Reached only when the path is neither an existing file nor a well-formed URI.
			return EnumBackgroundType.Unknown;
		}
	}
}
