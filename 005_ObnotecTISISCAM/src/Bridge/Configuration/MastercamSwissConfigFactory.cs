/*
 * Builds one configuration object for the CAM bridge from a project, its analyzed functions and
 * lists of operation IDs, all in the single static Create call. Create fills the part parameters
 * from reflected function properties, then copies header data, the machine name, window settings,
 * an embedded PNG icon, operation actions and used tool articles. The static properties hold
 * settings read on every call, and a static field keeps the last downloaded icon between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Media.Imaging;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.CAM.Bridge.Configuration
{
    public static class MastercamSwissConfigFactory
    {
        #region Miembros de configuración

        /// <summary>
        /// These defaults are static and mutable through the public properties below, so a change
        /// applies to every later Create call from any caller.
        /// </summary>
        private static string m_CurrentFileVersion = "2022.1";
        private static string m_CurrentCertification = "MOO246939";
        private static string m_DefaultQSSFilename = "QSS3327.qss";
        private static string m_DefaultStyle = "<list><item>Default</item></list>";
        private static string m_DefaultType = "Generic";
        private static string m_DefaultMainWinFlags = "0";
        private static string m_DefaultIconUri = "https://bites3.obnotec.com/cam/media/CamBridge.png";
        /// <summary>
        /// Holds the address string together with the bytes downloaded from it, so a later call can
        /// reuse the bytes only while DefaultIconUri still equals that address.
        /// </summary>
        private static Tuple<string, byte[]> m_CachedRemoteIcon;

        #endregion
        #region Propiedades

        public static string CurrentFileVersion { get { return m_CurrentFileVersion; } set { m_CurrentFileVersion = value; } }
        public static string CurrentCertification { get { return m_CurrentCertification; } set { m_CurrentCertification = value; } }
        public static string DefaultQSSFilename { get { return m_DefaultQSSFilename; } set { m_DefaultQSSFilename = value; } }
        public static string DefaultStyle { get { return m_DefaultStyle; } set { m_DefaultStyle = value; } }
        public static string DefaultType { get { return m_DefaultType; } set { m_DefaultType = value; } }
        public static string DefaultMainWinFlags { get { return m_DefaultMainWinFlags; } set { m_DefaultMainWinFlags = value; } }
        public static string DefaultIconUri { get { return m_DefaultIconUri; } set { m_DefaultIconUri = value; } }

        #endregion
        #region Métodos

        /// <summary>
        /// _Project must be non-null, as it is dereferenced without checks; the ID lists may be
        /// null and are then skipped.
        /// </summary>
        public static MastercamSwissConfig Create(Obnotec.TISIS.CAM.Project.CAMProject _Project, IDictionary<int, IList<IFunction>> _Functions, IList<int> _OperationsToRemove, IList<int> _OperationsToEdit, IList<int> _OperationsToDisable)
        {
            MastercamSwissConfig R_Config = new MastercamSwissConfig();

            // Flattens every function list into one sequence and drops null entries; a null
            // dictionary leaves the part parameter list empty.
            IList<IFunction> M_AllFunctions = _Functions != null ? _Functions.Values.SelectMany(x => x).Where(x => x != null).ToList() : null;

            if (M_AllFunctions != null)
            {
                MastercamSwissConfigPartParameter M_ConfigParamater;

                foreach (IFunction M_Function in M_AllFunctions)
                {
                    // Only properties carrying the parameter attribute are read; a property with
                    // several such attributes yields one config parameter per attribute, each with
                    // the same value.
                    foreach(PropertyInfo M_Property in M_Function.GetType().GetProperties().Where(x => x.GetCustomAttributes<MastercamParameterAttribute>().Any()))
                    {
                        foreach (MastercamParameterAttribute M_Attribute in M_Property.GetCustomAttributes<MastercamParameterAttribute>())
                        {
                            FunctionParameter M_Parameter = M_Property.GetValue(M_Function) as FunctionParameter;

                            if (M_Attribute != null && M_Parameter != null)
                            {
                                // Parameters whose IsUsed is not true are left out of the config.
                                if (M_Parameter.IsUsed == true)
                                {
                                    M_ConfigParamater = new MastercamSwissConfigPartParameter();
                                    M_ConfigParamater.InternalName = M_Attribute.InternalName;
                                    // The inner Value is resolved at runtime through dynamic, so a
                                    // parameter value without a string Value member throws here
                                    // and aborts the whole call.
                                    M_ConfigParamater.Value = (string)((dynamic)M_Parameter.Value).Value;
                                    R_Config.Part.Parameters.Add(M_ConfigParamater);
                                }
                            }
                        }
                    }
                }
            }

            R_Config.PartProgram.PartNumber = _Project.PartNumber;
            R_Config.FileVersion = CurrentFileVersion;
            R_Config.Certification = CurrentCertification;
            R_Config.QSSFilename = DefaultQSSFilename;
            // Uses the version of the assembly containing this code, not the project's file
            // version.
            R_Config.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Only Mm maps to "MM"; every other unit value is written as "INCH".
            R_Config.DefaultUnits = _Project.Part.Header.Unit == EnumUnit.Mm ? "MM" : "INCH";
            IMachine MachineDatabase = MachineManager.GetMachine(_Project.Part.Header.MachineID);

            if (MachineDatabase == null)
            {
                // An unknown machine ID aborts creation with the ID as the exception message,
                // discarding the parameters already collected.
                throw new Exception(_Project.Part.Header.MachineID);
            }

            R_Config.Part.DefaultMachine = MachineDatabase.Name;
            R_Config.MainWindow.Style = DefaultStyle;
            R_Config.MainWindow.Type = DefaultType;
            R_Config.MainWindow.Flags = DefaultMainWinFlags;

            using (MemoryStream ImageMemoryStream = new MemoryStream())
            {
                // The icon is loaded from DefaultIconUri when the config is built and re-encoded
                // as PNG, so changing that property changes the embedded picture. Remote icons are
                // downloaded once per address and reused.
                Uri M_IconUri = new Uri(DefaultIconUri);
                BitmapImage IconImage;

                if (M_IconUri.Scheme == Uri.UriSchemeHttp || M_IconUri.Scheme == Uri.UriSchemeHttps)
                {
                    // The field is read once into a local so the address check and the bytes used
                    // come from the same cached pair.
                    Tuple<string, byte[]> M_Cached = m_CachedRemoteIcon;

                    if (M_Cached == null || M_Cached.Item1 != DefaultIconUri)
                    {
                        using (WebClient M_Client = new WebClient())
                        {
                            // A failed download throws before the cache is replaced, so the
                            // previous entry stays.
                            M_Cached = Tuple.Create(DefaultIconUri, M_Client.DownloadData(M_IconUri));
                        }
                        m_CachedRemoteIcon = M_Cached;
                    }

                    IconImage = new BitmapImage();
                    IconImage.BeginInit();
                    // OnLoad makes the bitmap decode fully during EndInit while the memory stream
                    // is still available.
                    IconImage.CacheOption = BitmapCacheOption.OnLoad;
                    IconImage.StreamSource = new MemoryStream(M_Cached.Item2);
                    IconImage.EndInit();
                }
                else
                {
                    // Non-HTTP addresses are loaded directly by the bitmap and are never cached.
                    IconImage = new BitmapImage(M_IconUri);
                }
                PngBitmapEncoder M_PngEncoder = new PngBitmapEncoder();
                M_PngEncoder.Frames.Add(BitmapFrame.Create(IconImage));
                M_PngEncoder.Save(ImageMemoryStream);
                byte[] M_Bytes = ImageMemoryStream.ToArray();
                // Two characters per byte, rounded up to a multiple of four, always covers the
                // Base64 length of four characters per three bytes; for 10 bytes the buffer is 20
                // characters and Base64 needs 16.
                long n = sizeof(char) * M_Bytes.Length;

                if (n % 4 != 0)
                {
                    n += 4 - (n % 4);
                }

                char[] buffer = new char[n];
                int decodedLen = Convert.ToBase64CharArray(M_Bytes, 0, M_Bytes.Length, buffer, 0);

                // The returned count is the number of characters written, so the string stops
                // there and the unused buffer tail is excluded.
                R_Config.MainWindow.Explorer.Picture = new string(buffer, 0, decodedLen);
            }

            R_Config.MainWindow.Explorer.State = "Views";
            R_Config.PartProgramInformation.Title = _Project.Name;

            // Remove entries are added before Disable and Edit entries; IDs are not checked for
            // duplicates, so an ID in two lists produces two operations.
            if (_OperationsToRemove != null)
            {
                foreach (int I_OperationID in _OperationsToRemove)
                {
                    MastercamSwissConfigOperation M_Operation = new MastercamSwissConfigOperation();
                    M_Operation.OperationID = I_OperationID;
                    M_Operation.Action = "Remove";
                    R_Config.Operations.Add(M_Operation);
                }
            }

            if (_OperationsToDisable != null)
            {
                foreach (int I_OperationID in _OperationsToDisable)
                {
                    MastercamSwissConfigOperation M_Operation = new MastercamSwissConfigOperation();
                    M_Operation.OperationID = I_OperationID;
                    M_Operation.Action = "Disable";
                    R_Config.Operations.Add(M_Operation);
                }
            }

            if (_OperationsToEdit != null)
            {
                // Cuando se actualiza una, actualiza todas.
                // Solo habría que añadir la primera.

                if (_OperationsToEdit.Count() > 0)
                {
                    MastercamSwissConfigOperation M_Operation = new MastercamSwissConfigOperation();
                    M_Operation.OperationID = _OperationsToEdit.First();
                    M_Operation.Action = "Edit";
                    R_Config.Operations.Add(M_Operation);
                }
            }

            foreach (ToolCatalog Catalog in _Project.Part.ToolCatalogs)
            {
                foreach (ToolArticle Spindle in Catalog.ToolArticles)
                {
                    // An article is exported only when at least one of its tools is used, but then
                    // all its tools are written, used or not; an article with three tools and one
                    // in use exports all three.
                    if (Spindle.Tools.Count(x => x.IsUsed) > 0)
                    {
                        MastercamSwissConfigArticle M_Article = new MastercamSwissConfigArticle();
                        M_Article.ArticleID = Spindle.Id;
                        M_Article.ArticleSpindle = Spindle.Spindle;

                        foreach (Tool SpindleTool in Spindle.Tools)
                        {
                            MastercamSwissConfigTool M_Tool = new MastercamSwissConfigTool();
                            M_Tool.ToolID = SpindleTool.Number;
                            M_Tool.ToolPosition = SpindleTool.Position;
                            M_Tool.ToolStation = SpindleTool.Station.ToString();
                            foreach (Geometry g in SpindleTool.Geometries)
                            {
                                MastercamSwissConfigToolGeometry M_ToolGeometry = new MastercamSwissConfigToolGeometry();
                                M_ToolGeometry.GeometryID = g.Id;
                                M_ToolGeometry.GeometryZ = g.Z;
                                M_ToolGeometry.GeometryX = g.X;
                                // The geometry's Width is exported as the D value.
                                M_ToolGeometry.GeometryD = g.Width;
                                M_ToolGeometry.GeometryYPos = g.YPos;
                                M_ToolGeometry.GeometryYingAngle = g.YingAngle;
                                M_Tool.Geometries.Add(M_ToolGeometry);
                            }
                            M_Article.Tools.Add(M_Tool);
                        }
                        R_Config.Articles.Add(M_Article);
                    }
                }
            }

            return R_Config;
        }

        #endregion
    }
}
