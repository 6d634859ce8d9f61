#region Usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Ionic.Zip;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.ThpArticleModel.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data;
using Obnotec.TISIS.Localization.Data.Serialization;
using Obnotec.TISIS.Package.Model;
using Geometry = Obnotec.TISIS.Package.Model.Geometry;
using PresetterConfig = Obnotec.TISIS.Package.Model.PresetterConfig;
using Tool = Obnotec.TISIS.Package.Model.Tool;

#endregion Usings

namespace Obnotec.TISIS.Package
{
    //#################################################



    public static class PackageManager
    {
        //#################################################

        public static SupportPackage Open(String _FileName)
        {
            using (FileStream _Stream = new FileStream(_FileName, FileMode.Open, FileAccess.Read))
            {
                return Open(_Stream);
            }
        }

        public static SupportPackage Open(Stream _Stream)
        {
            SupportPackage result = new SupportPackage();
            XmlSerializer serializer = new XmlSerializer(typeof(ToolSupportFile));
            using (ZipFile zip = ZipFile.Read(_Stream))
            {
                using (MemoryStream toolStream = new MemoryStream())
                using (MemoryStream infoStream = new MemoryStream())
                using (MemoryStream languageStream = new MemoryStream())
                {
                    // ToolSupports.xml, Info.xml and Language.xml are read without a presence
                    // check.
                    ZipEntry toolFile = zip["ToolSupports.xml"];
                    toolFile.Extract(toolStream);
                    // Extract leaves the stream positioned at its end, and the deserializer reads
                    // from the current position, so each stream is rewound first.
                    toolStream.Seek(0, SeekOrigin.Begin);
                    
                    foreach (ToolSupport toolSupport in ((ToolSupportFile)serializer.Deserialize(toolStream)).ToolSupports)
                    {
                        result.ToolSupports.Add(toolSupport);
                    }

                    ZipEntry infoFile = zip["Info.xml"];
                    infoFile.Extract(infoStream);
                    infoStream.Seek(0, SeekOrigin.Begin);
                    serializer = new XmlSerializer(typeof(InfoPackage));
                    result.Info = (InfoPackage)serializer.Deserialize(infoStream);

                    ZipEntry languageFile = zip["Language.xml"];
                    languageFile.Extract(languageStream);
                    languageStream.Seek(0, SeekOrigin.Begin);
                    // Language.xml is kept as raw bytes and written back unchanged by Save.
                    result.Language = languageStream.ToArray();

                    Array languageTypes = Enum.GetValues(typeof(EnumLanguageType));
                    serializer = new XmlSerializer(typeof(LanguageFile));
                    result.LanguageFiles = new ObservableTrackableCollection<LanguageFile>();

                    foreach (EnumLanguageType languageType in languageTypes)
                    {
                        using (MemoryStream stream = new MemoryStream())
                        {
                            // The name uses the integer value of the enum, matching the name Save
                            // writes, so renumbering the enum orphans existing files.
                            String name = String.Format("Language_{0}.xml", (Int32)languageType);
                            ZipEntry fileEntry = zip[name];
                            // Per-language files are optional: each language enum value is probed
                            // by its integer value, and absent entries are skipped.
                            if (fileEntry != null)
                            {
                                fileEntry.Extract(stream);
                                stream.Seek(0, SeekOrigin.Begin);
                                LanguageFile languageFileData = (LanguageFile)serializer.Deserialize(stream);
                                result.LanguageFiles.Add(languageFileData);
                            }
                        }
                    }
                }
            }


            return result;
        }

        public static void Save(SupportPackage _SupportPackage, String _FileName)
        {
            // FileMode.Create truncates an existing file.
            using (FileStream _Stream = new FileStream(_FileName, FileMode.Create))
            {
                Save(_SupportPackage, _Stream);
            }
        }
        public static void Save(SupportPackage _SupportPackage, Stream _Stream)
        {
            ToolSupportFile toolSupportFile = new ToolSupportFile();
            toolSupportFile.ToolSupports = new ObservableTrackableCollection<ToolSupport>(_SupportPackage.ToolSupports);
            ToolSupportFile toolFile = toolSupportFile;

            // Save changes the caller's Info: every machine type used by a tool support is added
            // to MachineTypes if it is not already there, so the written Info.xml lists them all.
            foreach (ToolSupport toolSupport in _SupportPackage.ToolSupports)
            {
                if (!_SupportPackage.Info.MachineTypes.Contains(toolSupport.MachineType))
                {
                    _SupportPackage.Info.MachineTypes.Add(toolSupport.MachineType);
                }
            }

            XmlSerializer serializer = new XmlSerializer(typeof(ToolSupportFile));

            using (MemoryStream toolStream = new MemoryStream())
            using (MemoryStream infoStream = new MemoryStream())
            using (MemoryStream languageStream = new MemoryStream())
            {
                // DotNetZip reads entry streams only when zip.Save runs. That is why all these
                // memory streams stay open and rewound until then.
                serializer.Serialize(toolStream, toolFile);
                toolStream.Seek(0, SeekOrigin.Begin);

                serializer = new XmlSerializer(typeof(InfoPackage));
                serializer.Serialize(infoStream, _SupportPackage.Info);
                infoStream.Seek(0, SeekOrigin.Begin);

                languageStream.Write(_SupportPackage.Language, 0, _SupportPackage.Language.Length);
                languageStream.Seek(0, SeekOrigin.Begin);

                // The caller's stream is disposed once the zip has been written, so it cannot be
                // reused after Save returns.
                using (_Stream)
                using (ZipFile zip = new ZipFile())
                {
                    ZipEntry toolFileEntry = zip.AddEntry("ToolSupports.xml", toolStream);
                    ZipEntry infoFileEntry = zip.AddEntry("Info.xml", infoStream);
                    ZipEntry languageFileEntry = zip.AddEntry("Language.xml", languageStream);
                    // This adds an empty directory entry under this name next to the files.
                    ZipEntry languageFileEntry2 = zip.AddDirectoryByName(@"Language.undefined_xml");

                    foreach (LanguageFile languageFile in _SupportPackage.LanguageFiles)
                    {
                        // This stream is not disposed here, because the zip reads it only at
                        // zip.Save.
                        MemoryStream stream = new MemoryStream();

                        serializer = new XmlSerializer(typeof(LanguageFile));

                        Int32 languageType = languageFile.LCID;

                        String name = String.Concat(@"Language_", languageType.ToString(), @".xml");

                        serializer.Serialize(stream, languageFile);

                        stream.Seek(0, SeekOrigin.Begin);

                        ZipEntry fileEntry = zip.AddEntry(name, stream);
                    }

                    zip.Save(_Stream);
                }
            }
        }
        // Left out of the build: the three conversions below read and write another model of
        // tools, geometries, presetters and tool holders than the one of this package and of DNCLib
        // (Tool.Name/Type/Manufacturer/GeometriesFixing/OffsetGeometry/Channels, Geometry.ID/Name/
        // Calliper, ToolSupport.Code/ID/ChangeNumber, PresetterConfig.Code/Program/X/Z,
        // ToolArticle.Code/PackageID/FilterGrid, ToolHolder.Code/SpindleNumber,
        // ToolHolderFixationPoint.ID/Presetter, EnumToolSupportTableType, EquipmentManager, ...).
#if PACKAGE_CONVERSIONS
        public static IEnumerable<ToolArticle> ConvertToToolArticle(SupportPackage _SupportPackage, MachineBase _Machine)
        {
            List<ToolArticle> result = new List<ToolArticle>();

            foreach (ToolSupport toolSupport in _SupportPackage.ToolSupports)
            {
                foreach (ToolSupportPosition tsp in toolSupport.ToolSupportPositions)
                {
                    // Fixation points for which the machine creates no article are skipped, so the
                    // result can hold fewer articles than there are positions.
                    ToolArticle toolArticle = _Machine.CreateToolArticle(tsp.FixationPoint);
                    
                    if (toolArticle == null)
                    {
                        continue;
                    }

                    toolArticle.Code = toolSupport.Code;

                    toolArticle.PackageID = toolSupport.ID;

                    toolArticle.UseInformations = _SupportPackage.Info.UseInformations;

                    toolArticle.FilterGrid = _SupportPackage.Info.FilterGrid;

                    // SubgroupType is always cleared, whatever the package holds.
                    toolArticle.SubgroupType = String.Empty;

                    // Without presetter data, the article keeps the presetter values the machine
                    // gave it.
                    if (tsp.Presetter != null)
                    {
                        toolArticle.Presetter.Z = tsp.Presetter.Z;
                        toolArticle.Presetter.Code = tsp.Presetter.Code; 
                        toolArticle.Presetter.Program = tsp.Presetter.Program; 
                        toolArticle.Presetter.X = tsp.Presetter.X;
                    } 

                    foreach (Tool tool in tsp.Tools)
                    {
                        Obnotec.DNCLib.Part.Data.Tool newTool = new Obnotec.DNCLib.Part.Data.Tool();
                        newTool.EditId = tool.EditId;

                        newTool.ToolSupport = toolArticle;
                        newTool.Name = tool.Name;
                        newTool.Number = tool.Number;
                        newTool.Type = tool.Type;
                        newTool.SubstitutionTool = tool.SubstituteTool;
                        newTool.SelectionGeometry = tool.SelectionGeometry;
                        newTool.Use2DGeometry = tool.Use2DGeometry;
                        newTool.Sensitive = tool.Sensitive;
                        newTool.TemplateID = tool.TemplateID;
                        newTool.Description = tool.Description;
                        newTool.Manufacturer = tool.Manufacturer;
                        newTool.OrderCode = tool.OrderCode;
                        newTool.MachineGeometry.X = tool.MachineGeometry.X;
                        newTool.MachineGeometry.Y = tool.MachineGeometry.Y;
                        newTool.MachineGeometry.Z = tool.MachineGeometry.Z;
                        newTool.OffsetGeometry.X = tool.OffsetGeometry.X;
                        newTool.OffsetGeometry.Y = tool.OffsetGeometry.Y;
                        newTool.OffsetGeometry.Z = tool.OffsetGeometry.Z;

                        foreach (Geometry geometry in tool.GeometriesFixing)
                        {
                            Obnotec.DNCLib.Part.Data.Geometry toolGeometry = new Obnotec.DNCLib.Part.Data.Geometry();

                            toolGeometry.ID = geometry.ID;
                            toolGeometry.Name = geometry.Name;
                            toolGeometry.Number = geometry.Number;
                            toolGeometry.Type = geometry.Type;
                            toolGeometry.X = geometry.X;
                            toolGeometry.Y = geometry.Y;
                            toolGeometry.Z = geometry.Z;
                            toolGeometry.Calliper = geometry.Calliper;

                            // Types above 999 are split into their decimal digits. For example,
                            // Type 4213 gives Category 4, Family 2, Subtype 1 and Variant 3. Types
                            // of 999 or less leave these four fields at their defaults. Only the
                            // fixing geometries get this split; the original geometries below
                            // never do.
                            if (newTool.Type > 999)
                            {
                                toolGeometry.Category = newTool.Type / 1000;
                                toolGeometry.Family = newTool.Type / 100 % 10;
                                toolGeometry.Variant = newTool.Type % 10;
                                toolGeometry.Subtype = newTool.Type / 10 % 10;
                            }

                            newTool.ToolGeometries.Add(toolGeometry);
                        }

                        foreach (Geometry geometry in tool.GeometriesOriginalFixing)
                        {
                            Obnotec.DNCLib.Part.Data.Geometry toolGeometry = new Obnotec.DNCLib.Part.Data.Geometry();

                            toolGeometry.ID = geometry.ID;
                            toolGeometry.Name = geometry.Name;
                            toolGeometry.Number = geometry.Number;
                            toolGeometry.Type = geometry.Type;
                            toolGeometry.X = geometry.X;
                            toolGeometry.Y = geometry.Y;
                            toolGeometry.Z = geometry.Z;
                            toolGeometry.Calliper = geometry.Calliper;

                            newTool.OriginalToolGeometries.Add(toolGeometry);
                        }

                        toolArticle.Tools.Add(newTool);

                    }

                    foreach (ToolSupportLocation tsl in tsp.ToolSupportLocations)
                    {
                        toolArticle.ToolSupportLocations.Add(tsl.ToLocation());
                    }
                    
                    result.Add(toolArticle);
                }
            }

            return result;
        }

        public static IList<SupportPackage> FromToolHolderPackage(ToolHolderPackage _ToolHolderPackage)
        {
            // The input is cloned, so the caller's package is never changed by the conversion.
            ToolHolderPackage toolHolderPackage = (ToolHolderPackage)_ToolHolderPackage.Clone();

            IList<SupportPackage> supportPackages = new List<SupportPackage>();

            foreach (ToolHolder tsp in toolHolderPackage.ToolHolders)
            {
                // One SupportPackage is produced for each tool holder, each holding a single
                // ToolSupport.
                SupportPackage supportPackage = new SupportPackage();

                supportPackage.Info.SpindleNumber = tsp.SpindleNumber;
                supportPackage.Info.MachineSubType = toolHolderPackage.MachineSubType;
                supportPackage.Info.Description = toolHolderPackage.Description;
                supportPackage.Info.MachineTypes.Add(toolHolderPackage.MachineType);
                // Spindle numbers between LeftSpindle and RightSpindle, both ends included, mark a
                // spindle package. Every other number marks a tool-management package.
                supportPackage.Info.PackageType = (tsp.SpindleNumber >= (Int32)EnumToolSupportTableType.LeftSpindle && tsp.SpindleNumber <= (Int32)EnumToolSupportTableType.RightSpindle)
                    ? EnumTspkType.Spindle : EnumTspkType.ToolManagement;

                ToolSupport toolSupport = new ToolSupport();
                toolSupport.Code = tsp.Code;
                toolSupport.MachineType = toolHolderPackage.MachineType;
                toolSupport.ChangeNumber = tsp.SpindleNumber;

                foreach (ToolHolderFixationPoint fixationPoint in tsp.FixationPoints)
                {
                    ToolSupportPosition position = new ToolSupportPosition();
                    position.FixationPoint = fixationPoint.ID;

                    ToolSupportPosition newPosition = position;

                    PresetterConfig presetterConfig = new PresetterConfig();

                    presetterConfig.Code = fixationPoint.Presetter.Code;
                    presetterConfig.Program = fixationPoint.Presetter.Program;
                    presetterConfig.X = fixationPoint.Presetter.X;
                    presetterConfig.Z = fixationPoint.Presetter.Z;

                    newPosition.Presetter = presetterConfig;

                    // Tool numbers restart at 1 for each fixation point and follow the order of
                    // the attachment points.
                    Int32 toolNumber = 1;

                    foreach (ToolHolderAttachmentPoint attachmentPoint in fixationPoint.AttachmentPoints)
                    {
                        Tool tool = new Tool();

                        tool.Use2DGeometry = false;
                        tool.Name = attachmentPoint.Tool.Name;
                        tool.Type = attachmentPoint.Type;
                        tool.Number = toolNumber;
                        tool.Description = attachmentPoint.Tool.Description;
                        tool.Manufacturer = attachmentPoint.Tool.Manufacturer;

                        Geometry geometry = new Geometry();
                        // Geometry inside a SupportPackage is always kept metric here. Inch
                        // packages are converted on the way in, and ToToolHolderPackage converts
                        // back when _Unit is Inch.
                        geometry.X = (toolHolderPackage.Unit == EnumUnit.Inch) ? attachmentPoint.Tool.GeometryX.ToMetric() : attachmentPoint.Tool.GeometryX;
                        geometry.Y = (toolHolderPackage.Unit == EnumUnit.Inch) ? attachmentPoint.Tool.GeometryY.ToMetric() : attachmentPoint.Tool.GeometryY;
                        geometry.Z = (toolHolderPackage.Unit == EnumUnit.Inch) ? attachmentPoint.Tool.GeometryZ.ToMetric() : attachmentPoint.Tool.GeometryZ;
                        tool.GeometriesFixing.Add(geometry);

                        Geometry originalGeometry = new Geometry();
                        originalGeometry.X = (toolHolderPackage.Unit == EnumUnit.Inch) ? attachmentPoint.Tool.OriginalGeometryX.ToMetric() : attachmentPoint.Tool.OriginalGeometryX;
                        originalGeometry.Y = (toolHolderPackage.Unit == EnumUnit.Inch) ? attachmentPoint.Tool.OriginalGeometryY.ToMetric() : attachmentPoint.Tool.OriginalGeometryY;
                        originalGeometry.Z = (toolHolderPackage.Unit == EnumUnit.Inch) ? attachmentPoint.Tool.OriginalGeometryZ.ToMetric() : attachmentPoint.Tool.OriginalGeometryZ;
                        tool.GeometriesOriginalFixing.Add(originalGeometry);

                        MachineGeometry machineGeometry = new MachineGeometry();
                        machineGeometry.X = (toolHolderPackage.Unit == EnumUnit.Inch) ? attachmentPoint.MachineX.ToMetric() : attachmentPoint.MachineX;
                        machineGeometry.Y = (toolHolderPackage.Unit == EnumUnit.Inch) ? attachmentPoint.MachineY.ToMetric() : attachmentPoint.MachineY;
                        machineGeometry.Z = (toolHolderPackage.Unit == EnumUnit.Inch) ? attachmentPoint.MachineZ.ToMetric() : attachmentPoint.MachineZ;
                        tool.MachineGeometry = machineGeometry;

                        Geometry offsetGeometry = new Geometry();
                        offsetGeometry.X = (toolHolderPackage.Unit == EnumUnit.Inch) ? attachmentPoint.OffsetX.ToMetric() : attachmentPoint.OffsetX;
                        offsetGeometry.Y = (toolHolderPackage.Unit == EnumUnit.Inch) ? attachmentPoint.OffsetY.ToMetric() : attachmentPoint.OffsetY;
                        offsetGeometry.Z = (toolHolderPackage.Unit == EnumUnit.Inch) ? attachmentPoint.OffsetZ.ToMetric() : attachmentPoint.OffsetZ;
                        tool.OffsetGeometry = offsetGeometry;

                        // KnownChannels is read as counting down. The first flag stands for the
                        // highest channel (the list count) and the last for channel 1. For
                        // example, [true, false, true] gives channel 3 and channel 1.
                        // ToToolHolderPackage rebuilds the flags in the same descending order, so
                        // the two must change together.
                        Int32 channel = attachmentPoint.Tool.KnownChannels.Count;

                        foreach (Boolean knownChannel in attachmentPoint.Tool.KnownChannels)
                        {
                            if (knownChannel)
                            {
                                tool.Channels.Add(channel);
                            }

                            channel -= 1;
                        }

                        toolNumber += 1;

                        newPosition.Tools.Add(tool);

                    }

                    toolSupport.ToolSupportPositions.Add(newPosition);

                }

                supportPackage.ToolSupports.Add(toolSupport);

                supportPackages.Add(supportPackage);

            }

            return supportPackages;
        }

        public static ToolHolderPackage ToToolHolderPackage(IList<SupportPackage> _SupportPackages, EnumUnit _Unit, Int32 _ChannelNumber)
        {
            SupportPackage toolSupportPackage = _SupportPackages.FirstOrDefault();

            // The first package and its first machine type set the machine type, subtype,
            // description and name of the whole result. The list must not be empty, and that
            // package must list at least one machine type.
            EnumMachineType machineType = toolSupportPackage.Info.MachineTypes[0];
            EnumMachineSubtype machineSubType = toolSupportPackage.Info.MachineSubType;

            ToolHolderPackage result = new ToolHolderPackage(machineType, machineSubType, _Unit, toolSupportPackage.Info.Description);

            result.Name = toolSupportPackage.Info.Name;

            foreach (SupportPackage toolPackage in _SupportPackages)
            {
                // Each package is cloned before its supports are read, so the conversion leaves
                // the input untouched.
                foreach (ToolSupport tsp in ((SupportPackage)toolPackage.Clone()).ToolSupports)
                {
                    ToolHolder toolHolder = new ToolHolder(tsp.Code, tsp.ChangeNumber);

                    foreach (ToolSupportPosition position in tsp.ToolSupportPositions)
                    {
                        Obnotec.DNCLib.ThpArticleModel.Data.PresetterConfig presetterConfig = new Obnotec.DNCLib.ThpArticleModel.Data.PresetterConfig();

                        // Every position is expected to carry a Presetter here.
                        presetterConfig.Code = position.Presetter.Code;
                        presetterConfig.Program = position.Presetter.Program;
                        presetterConfig.X = position.Presetter.X;
                        presetterConfig.Z = position.Presetter.Z;

                        Obnotec.DNCLib.ThpArticleModel.Data.PresetterConfig presetter = presetterConfig;

                        ToolHolderFixationPoint fixationPoint = new ToolHolderFixationPoint(position.FixationPoint);

                        fixationPoint.Presetter = presetter;

                        IEnumerable<IMachine> models = EquipmentManager.Instance.Models;

                        // The machine model is looked up by type and subtype. IsExtCompact is set
                        // only when the model has a tool system with a position numbered like this
                        // fixation point; otherwise the default is kept.
                        IMachine machine = models.FirstOrDefault<IMachine>((IMachine model) => model.MachineType == machineType && model.MachineSubType == machineSubType);
                        ToolSystem toolSystem = machine?.ToolSystems.FirstOrDefault(system => system.Positions.Any(toolPosition => toolPosition.Number == fixationPoint.ID));

                        if (toolSystem != null)
                        {
                            fixationPoint.Configuration.IsExtCompact = toolSystem.Type == ToolSystemType.ExtCompact;
                        }

                        foreach (Tool tool in position.Tools)
                        {
                            ToolHolderAttachmentPoint newTool = new ToolHolderAttachmentPoint(tool.Type,
                                                                                              (_Unit == EnumUnit.Inch) ? tool.MachineGeometry.X.ToInch() : tool.MachineGeometry.X,
                                                                                              (_Unit == EnumUnit.Inch) ? tool.MachineGeometry.Y.ToInch() : tool.MachineGeometry.Y,
                                                                                              (_Unit == EnumUnit.Inch) ? tool.MachineGeometry.Z.ToInch() : tool.MachineGeometry.Z);

                            newTool.Tool.Name = tool.Name;
                            newTool.Tool.Description = tool.Description;
                            newTool.Tool.Manufacturer = tool.Manufacturer;
                            newTool.Tool.OrderCode = tool.OrderCode;
                            newTool.OffsetX = (_Unit == EnumUnit.Inch) ? tool.OffsetGeometry.X.ToInch() : tool.OffsetGeometry.X;
                            newTool.OffsetY = (_Unit == EnumUnit.Inch) ? tool.OffsetGeometry.Y.ToInch() : tool.OffsetGeometry.Y;
                            newTool.OffsetZ = (_Unit == EnumUnit.Inch) ? tool.OffsetGeometry.Z.ToInch() : tool.OffsetGeometry.Z;

                            // The tool-holder format holds one geometry, so only the first fixing
                            // and original geometries are carried over. When a list is empty, the
                            // defaults stay.
                            if (tool.GeometriesFixing.Count > 0)
                            {
                                newTool.Tool.GeometryX = (_Unit == EnumUnit.Inch) ? tool.GeometriesFixing[0].X.ToInch() : tool.GeometriesFixing[0].X;
                                newTool.Tool.GeometryY = (_Unit == EnumUnit.Inch) ? tool.GeometriesFixing[0].Y.ToInch() : tool.GeometriesFixing[0].Y;
                                newTool.Tool.GeometryZ = (_Unit == EnumUnit.Inch) ? tool.GeometriesFixing[0].Z.ToInch() : tool.GeometriesFixing[0].Z;
                            }

                            if (tool.GeometriesOriginalFixing.Count > 0)
                            {
                                newTool.Tool.OriginalGeometryX = (_Unit == EnumUnit.Inch) ? tool.GeometriesOriginalFixing[0].X.ToInch() : tool.GeometriesOriginalFixing[0].X;
                                newTool.Tool.OriginalGeometryY = (_Unit == EnumUnit.Inch) ? tool.GeometriesOriginalFixing[0].Y.ToInch() : tool.GeometriesOriginalFixing[0].Y;
                                newTool.Tool.OriginalGeometryZ = (_Unit == EnumUnit.Inch) ? tool.GeometriesOriginalFixing[0].Z.ToInch() : tool.GeometriesOriginalFixing[0].Z;
                            }

                            // This builds _ChannelNumber flags, highest channel first, mirroring
                            // the countdown in FromToolHolderPackage. For example, _ChannelNumber
                            // 3 with Channels {3, 1} gives [true, false, true]. Channels above
                            // _ChannelNumber are dropped, and a value of zero or less gives an
                            // empty list.
                            for (Int32 i = 0; i < _ChannelNumber; ++i)
                            {
                                Boolean knownChannel = tool.Channels.Contains(_ChannelNumber - i);

                                newTool.Tool.KnownChannels.Add(knownChannel);
                            }

                            fixationPoint.AttachmentPoints.Add(newTool);
                        }

                        toolHolder.FixationPoints.Add(fixationPoint);
                    }

                    result.ToolHolders.Add(toolHolder);
                }

            }

            return result;
        }
#endif
        public static IList<SupportPackage> GetSupportPackagesInDirectory(String _Directory, EnumMachineType? _MachineType = null)
        {
            IList<SupportPackage> allSupportPackages = new List<SupportPackage>();

            // A missing directory gives an empty list rather than an exception.
            if (!Directory.Exists(_Directory))
            {
                return allSupportPackages;
            }

            // Subfolders are searched too, and only files ending in .tspk are opened.
            foreach (String file in Directory.EnumerateFiles(_Directory, "*.tspk", SearchOption.AllDirectories))
            {
                // Every matching file is opened in full before the machine-type filter is applied.
                SupportPackage supportPackage = PackageManager.Open(file);

                if (_MachineType.HasValue && !supportPackage.Info.MachineTypes.Contains(_MachineType.Value))
                {
                    continue;
                }

                // Name is overwritten with the full file path, replacing any name read from
                // Info.xml.
                supportPackage.Info.Name = file;

                allSupportPackages.Add(supportPackage);
            }

            return allSupportPackages;
        }
    }
}
