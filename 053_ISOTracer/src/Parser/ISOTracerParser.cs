/*
 * Saves and loads a drawing as a zip package. Save writes infopackage.xml with XmlSerializer and
 * functions.xml with DataContractSerializer, adds the background image file, and writes the zip to
 * the path stored in the data. Open reverses this, extracts the background into a temp folder and
 * loads it as a WPF image. Both methods swallow exceptions. Save returns false on failure; Open
 * returns a package holding whatever loaded before the failure, with constructor defaults for the
 * rest.
 */
using ISOTracer.Data;
using ISOTracer.Package;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;
using DataiTM = ISOTracer.Data.ISOTracerFile;

namespace ISOTracer.Parser
{
    internal static class ISOTracerParser
    {
        /// <summary>
        /// The serializers are built once and reused by every call.
        /// </summary>
        private static readonly DataContractSerializer s_ISOTracerSerializer = new DataContractSerializer(typeof(DataiTM));
        private static readonly XmlSerializer s_InfoPackageSerializer = new XmlSerializer(typeof(InfoPackage));

        /// <summary>
        /// Frees the GDI bitmap handle created by Bitmap.GetHbitmap, which the garbage collector
        /// does not release.
        /// </summary>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr _Object);

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="_IsoTracerFile"></param>
        /// <param name="_InfoPackage"></param>
        /// <returns></returns>
        public static bool Save(DataiTM _IsoTracerFile, InfoPackage _InfoPackage)
        {
            try
            {
                using (MemoryStream isoTracer = new MemoryStream())
                {
                    using (MemoryStream infoPackage = new MemoryStream())
                    {
                        // The memory streams are opened outside the zip because entries added from
                        // streams are read when zipFile.Save runs, so they must still be open
                        // then.
                        using (Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile())
                        {
                            s_InfoPackageSerializer.Serialize(infoPackage, _InfoPackage);
                            // The serializer leaves the stream at its end; rewinding lets the zip
                            // read the whole document.
                            infoPackage.Position = 0;
                            zipFile.AddEntry("infopackage.xml", infoPackage);

                            s_ISOTracerSerializer.WriteObject(isoTracer, _IsoTracerFile);
                            isoTracer.Position = 0;
                            zipFile.AddEntry("functions.xml", isoTracer);

                            // If the background's local file no longer exists, it is skipped and
                            // the package still saves.
                            if (_IsoTracerFile.Background != null)
                            {
                                if (File.Exists(_IsoTracerFile.Background.LocalPath))
                                {
                                    // An empty directory path places the image at the zip root
                                    // under its own file name.
                                    zipFile.AddFile(_IsoTracerFile.Background.LocalPath, "");
                                }
                            }

                            zipFile.Save(_IsoTracerFile.FileName);
                        }
                    }
                }
            }
            catch (Exception _Ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Open
        /// </summary>
        /// <param name="_Path"></param>
        /// <returns></returns>
        public static ISOTracerPackage Open(string _Path)
        {
            // Starting from defaults means the caller gets a non-null package even when reading
            // fails.
            ISOTracerPackage isoTracerPackage = new ISOTracerPackage();

            try
            {
                using (Ionic.Zip.ZipFile zipFile = Ionic.Zip.ZipFile.Read(_Path))
                {
                    //--------------------
                    // OPEN INFO PACKAGE
                    //--------------------
                    using (MemoryStream stream = new MemoryStream())
                    {
                        zipFile["infopackage.xml"].Extract(stream);
                        stream.Position = 0;

                        isoTracerPackage.InfoPackage = (InfoPackage)s_InfoPackageSerializer.Deserialize(stream);
                    }
                    //-----------------------
                    // OPEN ISOTRACER FILE
                    //-----------------------
                    using (MemoryStream stream = new MemoryStream())
                    {
                        zipFile["functions.xml"].Extract(stream);
                        stream.Position = 0;

                        isoTracerPackage.ISOTracerFile = (DataiTM)s_ISOTracerSerializer.ReadObject(stream);
                    }

                    if (isoTracerPackage.ISOTracerFile != null)
                    {
                        // The stored file name is replaced by the path actually opened, so a later
                        // Save writes back there.
                        isoTracerPackage.ISOTracerFile.FileName = _Path;


                        //-------------------------
                        // OPEN BACKGROUND'S IMAGE
                        //-------------------------
                        if (isoTracerPackage.ISOTracerFile.Background != null)
                        {
                            if (!string.IsNullOrEmpty(isoTracerPackage.ISOTracerFile.Background.Name))
                            {
                                // Background images are extracted into an ISOCreator folder in the
                                // user's temp directory, overwriting earlier copies.
                                string extractDirectory = Path.Combine(Path.GetTempPath(), "ISOCreator");

                                if (!Directory.Exists(extractDirectory))
                                {
                                    Directory.CreateDirectory(extractDirectory);
                                }

                                ICollection<Ionic.Zip.ZipEntry> entries = zipFile.SelectEntries($"name='{isoTracerPackage.ISOTracerFile.Background.Name}'");

                                // Only the first entry matching the stored name is used, and only
                                // if its name resolves inside the extract folder.
                                if (entries.Count > 0 && IsInsideDirectory(extractDirectory, entries.First().FileName))
                                {
                                    Ionic.Zip.ZipEntry entry = entries.First();
                                    entry.Extract(extractDirectory, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);

                                    isoTracerPackage.ISOTracerFile.Background.LocalPath = Path.Combine(extractDirectory, entry.FileName);

                                    // The image is copied into a WPF BitmapSource through a GDI
                                    // handle. The handle is freed in finally even if conversion
                                    // throws, and the Bitmap is disposed after that.
                                    using (Bitmap bitmap = new Bitmap(isoTracerPackage.ISOTracerFile.Background.LocalPath))
                                    {
                                        IntPtr hBitmap = bitmap.GetHbitmap();
                                        try
                                        {
                                            isoTracerPackage.ISOTracerFile.Background.Image = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                                        }
                                        finally
                                        {
                                            DeleteObject(hBitmap);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception _Ex)
            {
            }

            return isoTracerPackage;
        }

        /// <summary>
        /// Both paths are made absolute, and the base gets exactly one trailing separator so a
        /// sibling folder such as ISOCreator2 cannot pass as a prefix; case is ignored. Example: an
        /// entry named ..\x.png resolves outside the folder and is rejected.
        /// </summary>
        private static bool IsInsideDirectory(string _Directory, string _EntryName)
        {
            string basePath = Path.GetFullPath(_Directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string targetPath = Path.GetFullPath(Path.Combine(_Directory, _EntryName));

            return targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
