using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.ThpArticleModel.Data;
using Obnotec.TISIS.Package.Model;
using Geometry = Obnotec.TISIS.Package.Model.Geometry;
using Tool = Obnotec.TISIS.Package.Model.Tool;

namespace ArticleEditor.Model
{
    /// <summary>
    /// Converts between the tool-holder packages of DNCLib (.thp) and the support packages of the
    /// editor. Geometries of a support package are kept metric; an inch tool-holder package is
    /// converted on the way in, and back when the package is written in inch. (081 keeps its own
    /// conversions, written for another model, out of the build.)
    /// </summary>
    public static class ToolHolderPackageConverter
    {
        /// <summary>
        /// One support package with a single tool support per tool holder; the input is cloned and
        /// stays unchanged. Channel flags count down: the first flag is the highest channel.
        /// </summary>
        public static IList<SupportPackage> FromToolHolderPackage(ToolHolderPackage _ToolHolderPackage)
        {
            ToolHolderPackage toolHolderPackage = (ToolHolderPackage)_ToolHolderPackage.Clone();
            bool inch = toolHolderPackage.Unit == EnumUnit.INCH;

            IList<SupportPackage> supportPackages = new List<SupportPackage>();

            foreach (ToolHolder toolHolder in toolHolderPackage.ToolHolders)
            {
                SupportPackage supportPackage = new SupportPackage();
                supportPackage.InfoPackage.SupportNumber = toolHolder.Number;
                supportPackage.InfoPackage.MachineSubType = toolHolderPackage.MachineSubType;
                supportPackage.InfoPackage.Author = toolHolderPackage.Author;
                supportPackage.InfoPackage.MachineTypes.Add(toolHolderPackage.MachineType);

                ToolSupport toolSupport = new ToolSupport();
                toolSupport.SupportNumber = toolHolder.Number;
                toolSupport.TmiDescription = toolHolder.Comment;
                toolSupport.MachineType = toolHolderPackage.MachineType;

                foreach (ToolHolderFixationPoint fixationPoint in toolHolder.FixationPoints)
                {
                    ToolSupportPosition position = new ToolSupportPosition();
                    position.PositionNumber = fixationPoint.Number;
                    position.PresetterConfig.IsPresettable = fixationPoint.PresetterConfig.IsPresettable;
                    position.PresetterConfig.XFormulaNumber = fixationPoint.PresetterConfig.XFormulaNumber;
                    position.PresetterConfig.YFormulaNumber = fixationPoint.PresetterConfig.YFormulaNumber;
                    position.PresetterConfig.ZFormulaNumber = fixationPoint.PresetterConfig.ZFormulaNumber;

                    foreach (ToolHolderAttachmentPoint attachmentPoint in fixationPoint.AttachmentPoints)
                    {
                        Tool tool = new Tool();
                        tool.ToolNumbering = attachmentPoint.Number;
                        tool.ToolNumber = attachmentPoint.Tool.Number;
                        tool.IsRotating = attachmentPoint.Tool.IsRotating;
                        tool.RotationRatio = attachmentPoint.Tool.RotationRatio;
                        tool.AxisTorqueManagement = attachmentPoint.Tool.AxisTorqueManagement;

                        tool.MachineGeometry.XGeometry = ToMetric(attachmentPoint.ToolHolderGeomX, inch);
                        tool.MachineGeometry.YGeometry = ToMetric(attachmentPoint.ToolHolderGeomY, inch);
                        tool.MachineGeometry.ZGeometry = ToMetric(attachmentPoint.ToolHolderGeomZ, inch);

                        tool.BAxisGeometry.XGeometry = ToMetric(attachmentPoint.BAxisGeomX, inch);
                        tool.BAxisGeometry.YGeometry = ToMetric(attachmentPoint.BAxisGeomY, inch);
                        tool.BAxisGeometry.ZGeometry = ToMetric(attachmentPoint.BAxisGeomZ, inch);

                        Geometry geometry = new Geometry();
                        geometry.XGeometry = ToMetric(attachmentPoint.Tool.ToolGeomX, inch);
                        geometry.YGeometry = ToMetric(attachmentPoint.Tool.ToolGeomY, inch);
                        geometry.ZGeometry = ToMetric(attachmentPoint.Tool.ToolGeomZ, inch);
                        tool.Geometries.Add(geometry);

                        Geometry presetterGeometry = new Geometry();
                        presetterGeometry.XGeometry = ToMetric(attachmentPoint.Tool.PresetterGeomX, inch);
                        presetterGeometry.YGeometry = ToMetric(attachmentPoint.Tool.PresetterGeomY, inch);
                        presetterGeometry.ZGeometry = ToMetric(attachmentPoint.Tool.PresetterGeomZ, inch);
                        tool.PresetterGeometries.Add(presetterGeometry);

                        int channel = attachmentPoint.Tool.GhostChannels.Count;
                        foreach (bool ghostChannel in attachmentPoint.Tool.GhostChannels)
                        {
                            if (ghostChannel)
                            {
                                tool.GhostChannels.Add(channel);
                            }
                            channel -= 1;
                        }

                        position.Tools.Add(tool);
                    }

                    toolSupport.Positions.Add(position);
                }

                supportPackage.ToolSupports.Add(toolSupport);
                supportPackages.Add(supportPackage);
            }

            return supportPackages;
        }

        /// <summary>
        /// One tool-holder package of the given unit holding every tool support of the packages;
        /// machine type, subtype and author come from the first package, which must list a machine
        /// type. Each tool gets _ChannelNumber channel flags, highest channel first.
        /// </summary>
        public static ToolHolderPackage ToToolHolderPackage(IList<SupportPackage> _SupportPackages, EnumUnit _Unit, int _ChannelNumber)
        {
            SupportPackage firstPackage = _SupportPackages.FirstOrDefault();
            bool inch = _Unit == EnumUnit.INCH;

            ToolHolderPackage result = new ToolHolderPackage(firstPackage.InfoPackage.MachineTypes[0], firstPackage.InfoPackage.MachineSubType, _Unit, firstPackage.InfoPackage.Author);

            foreach (SupportPackage supportPackage in _SupportPackages)
            {
                foreach (ToolSupport toolSupport in ((SupportPackage)supportPackage.Clone()).ToolSupports)
                {
                    ToolHolder toolHolder = new ToolHolder(toolSupport.SupportNumber, toolSupport.TmiDescription);

                    foreach (ToolSupportPosition position in toolSupport.Positions)
                    {
                        ToolHolderFixationPoint fixationPoint = new ToolHolderFixationPoint(position.PositionNumber);
                        fixationPoint.PresetterConfig.IsPresettable = position.PresetterConfig.IsPresettable;
                        fixationPoint.PresetterConfig.XFormulaNumber = position.PresetterConfig.XFormulaNumber;
                        fixationPoint.PresetterConfig.YFormulaNumber = position.PresetterConfig.YFormulaNumber;
                        fixationPoint.PresetterConfig.ZFormulaNumber = position.PresetterConfig.ZFormulaNumber;

                        foreach (Tool tool in position.Tools)
                        {
                            ToolHolderAttachmentPoint attachmentPoint = new ToolHolderAttachmentPoint(tool.ToolNumbering,
                                                                                                      ToUnit(tool.MachineGeometry.XGeometry, inch),
                                                                                                      ToUnit(tool.MachineGeometry.YGeometry, inch),
                                                                                                      ToUnit(tool.MachineGeometry.ZGeometry, inch));
                            attachmentPoint.BAxisGeomX = ToUnit(tool.BAxisGeometry.XGeometry, inch);
                            attachmentPoint.BAxisGeomY = ToUnit(tool.BAxisGeometry.YGeometry, inch);
                            attachmentPoint.BAxisGeomZ = ToUnit(tool.BAxisGeometry.ZGeometry, inch);

                            attachmentPoint.Tool.Number = tool.ToolNumber;
                            attachmentPoint.Tool.IsRotating = tool.IsRotating;
                            attachmentPoint.Tool.RotationRatio = tool.RotationRatio;
                            attachmentPoint.Tool.AxisTorqueManagement = tool.AxisTorqueManagement;

                            // The format holds one tool and one presetter geometry: the first of
                            // each is carried over; without one the defaults stay.
                            if (tool.Geometries.Count > 0)
                            {
                                attachmentPoint.Tool.ToolGeomX = ToUnit(tool.Geometries[0].XGeometry, inch);
                                attachmentPoint.Tool.ToolGeomY = ToUnit(tool.Geometries[0].YGeometry, inch);
                                attachmentPoint.Tool.ToolGeomZ = ToUnit(tool.Geometries[0].ZGeometry, inch);
                            }
                            if (tool.PresetterGeometries.Count > 0)
                            {
                                attachmentPoint.Tool.PresetterGeomX = ToUnit(tool.PresetterGeometries[0].XGeometry, inch);
                                attachmentPoint.Tool.PresetterGeomY = ToUnit(tool.PresetterGeometries[0].YGeometry, inch);
                                attachmentPoint.Tool.PresetterGeomZ = ToUnit(tool.PresetterGeometries[0].ZGeometry, inch);
                            }

                            for (int i = 0; i < _ChannelNumber; ++i)
                            {
                                attachmentPoint.Tool.GhostChannels.Add(tool.GhostChannels.Contains(_ChannelNumber - i));
                            }

                            fixationPoint.AttachmentPoints.Add(attachmentPoint);
                        }

                        toolHolder.FixationPoints.Add(fixationPoint);
                    }

                    result.ToolHolders.Add(toolHolder);
                }
            }

            return result;
        }

        private static double ToMetric(double _Value, bool _Inch)
        {
            return _Inch ? Obnotec.DNCLib.Common.UnitTools.InchToMillimetre(_Value) : _Value;
        }

        private static double ToUnit(double _Value, bool _Inch)
        {
            return _Inch ? Obnotec.DNCLib.Common.UnitTools.MillimetreToInch(_Value) : _Value;
        }
    }
}
