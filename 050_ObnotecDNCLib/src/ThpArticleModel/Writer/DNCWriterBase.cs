/*
 * Renders a ToolHolderPackage as program text. The text starts with "%", a program number and
 * constant lines. Then, for each attachment point of each fixation point of each tool holder, it
 * writes an add call, a point-quality line and an optional counterpart comment, and it ends with
 * "%". WriteToolHolderPackage saves the string built by WriteToolHolderPackageFile to a file in
 * code page 1252. Both methods are virtual, and derived writers supply the machine type through
 * GetMachineType. Coordinates use a fixed decimal pattern chosen by the package's machine type.
 */
using Obnotec.DNCLib.ThpArticleModel.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Obnotec.DNCLib.ThpArticleModel.Writer
{
    /// <summary>
    /// Base class for the DNC writers.
    /// </summary>
    public abstract class DNCWriterBase
    {
        /// <summary>
        /// Returns the machine type.
        /// </summary>
        /// <returns></returns>
        protected abstract EnumMachineType GetMachineType();

        #region Public Methods
        /// <summary>
        /// Writes the ToolHolderPackage to the specified filename.
        /// </summary>
        /// <param name="_ToolHolderPackage"></param>
        /// <param name="_ProgramNumber"></param>
        /// <param name="_Filename"></param>
        public virtual void WriteToolHolderPackage(ToolHolderPackage _ToolHolderPackage, int _ProgramNumber, string _Filename)
        {
            File.WriteAllText(_Filename, WriteToolHolderPackageFile(_ToolHolderPackage, _ProgramNumber), Encoding.GetEncoding(1252));
        }

        /// <summary>
        /// Returns the ToolHolderPackage file as a string.
        /// </summary>
        /// <param name="_ToolHolderPackage"></param>
        /// <param name="_ProgramNumber"></param>
        /// <returns></returns>
        public virtual string WriteToolHolderPackageFile(ToolHolderPackage _ToolHolderPackage, int _ProgramNumber)
        {
            var sb = new StringBuilder();
            // "Sw71" packages get at least three integer digits, others at least two, and always
            // four decimals. For example, 5.5 gives "005.5000" or "05.5000", and 123.4 still gives
            // "123.4000" because zero placeholders set only the minimum width.
            var decimalFormat = _ToolHolderPackage.MachineType.ToString() == "Sw71" ? "000.0000" : "00.0000";
            // Invariant culture keeps "." as the decimal separator whatever the host locale, but
            // only for the values passed to ToString with it.
            var culture = CultureInfo.InvariantCulture;

            #region Write Header
            // The "%" here and the one at the end enclose the whole program.
            sb.AppendLine("%");
            // For example, program number 1234 gives "O1234".
            sb.AppendFormat("O{0}", _ProgramNumber).AppendLine();
            // Header constants go through AppendFormat without a culture, so they use the current
            // culture and default formatting.
            sb.AppendFormat("const cBatchNumber  = {0}", _ToolHolderPackage.BatchNumber).AppendLine();
            sb.AppendFormat("const cBarStockDiameter = {0}", _ToolHolderPackage.BarStockDiameter).AppendLine();
            sb.AppendFormat("const cMachineType  = {0}", _ToolHolderPackage.MachineType).AppendLine();
            sb.AppendFormat("const cMachineGroupNumber = {0}", _ToolHolderPackage.MachineGroupNumber).AppendLine();
            sb.AppendFormat("const cCSYScrapPosition = {0}", _ToolHolderPackage.CSYScrapPosition).AppendLine();
            sb.AppendFormat("const cScrewNumber  = {0}", _ToolHolderPackage.BatchNumber).AppendLine();
            sb.AppendLine();
            sb.AppendLine("; Point = [iX, iC, iZ], iTool, clamp diameter, attachment point diameter");
            #endregion

            #region Write ToolHolder configurations
            foreach (var _ToolHolder in _ToolHolderPackage.ToolHolders)
            {
                sb.AppendLine();
                sb.AppendFormat("; ToolHolder {0}", _ToolHolder.Number).AppendLine();
                foreach (ToolHolderFixationPoint _FixationPoint in _ToolHolder.FixationPoints)
                {
                    foreach (ToolHolderAttachmentPoint _AttachmentPoint in _FixationPoint.AttachmentPoints)
                    {
                        // The call is left open here, so the clamping fields and the closing
                        // parenthesis can follow on the same line.
                        sb.AppendFormat("oToolHolders.Add(nToolHolderNumber: {0}, nFixationPoint: {1}, nTool: {2}, Point: [{3}, {4}, {5}]",
                                _ToolHolder.Number, _FixationPoint.Number, _AttachmentPoint.Tool,
                                _AttachmentPoint.X.ToString(decimalFormat, culture),
                                _AttachmentPoint.C.ToString(decimalFormat, culture),
                                _AttachmentPoint.Z.ToString(decimalFormat, culture));

                        // The diameter fields appear only when the fixation point's clamping is
                        // active.
                        if (_FixationPoint.Clamping.IsActive)
                        {
                            sb.AppendFormat(", dFixationPointDia: {0}, MaxDiameter: {1}",
                                _AttachmentPoint.Diameter.ToString(decimalFormat, culture),
                                _AttachmentPoint.ClampingMaxDiameter.ToString(decimalFormat, culture));
                        }

                        // Closes the call and adds the holder name as a trailing comment.
                        sb.AppendFormat(") ; {0}", _ToolHolder.Name);
                        sb.AppendLine();

                        var qualities = new StringBuilder();
                        // The flags are collected into a separate builder so they can be dropped
                        // whole into the format below.
                        foreach (var _Item in _AttachmentPoint.Result.Point_Qualities)
                        {
                            // Flags are joined with ", ", e.g. [true, false] gives
                            // "true, false"; an empty list gives "{  }".
                            if (qualities.Length > 0)
                                qualities.Append(", ");
                            qualities.Append(_Item ? "true" : "false");
                        }
                        // Doubled braces produce literal braces around argument {4}. For example,
                        // holder 2, fixation 1, tool 5, quality Q and flags [true, false] give
                        // "oToolHolders.LastItem().SetPointQuality({ true, false }) ; 2.1.5 Q". No
                        // line break follows, so the error note and the result coordinates
                        // continue on this line.
                        sb.AppendFormat("oToolHolders.LastItem().SetPointQuality({{ {4} }}) ; {0}.{1}.{2} {3}",
                            _ToolHolder.Number, _FixationPoint.Number, _AttachmentPoint.Tool,
                            _AttachmentPoint.Result.Quality, qualities.ToString());

                        if (_AttachmentPoint.Result.HasError)
                        {
                            // An ErrorIndex above 2 adds the index and the standard reference to
                            // the note; 2 or below reports only the holder number.
                            if (_AttachmentPoint.Result.ErrorIndex > 2)
                                sb.AppendFormat("; ### DNC erro - Tool Holder {0} at index {1} & standard - Consult P-105!!", _AttachmentPoint.Result.ToolHolderNumber, _AttachmentPoint.Result.ErrorIndex);
                            else
                            {
                                sb.AppendFormat("; ### DNC erro - Tool Holder {0}!!", _AttachmentPoint.Result.ToolHolderNumber);
                            }
                        }

                        // Result coordinates use the same decimal pattern as the input point.
                        sb.AppendFormat("; ToolHolder X:{0} C:{1} Z:{2}"
                            , _AttachmentPoint.Result.X.ToString(decimalFormat, culture)
                            , _AttachmentPoint.Result.C.ToString(decimalFormat, culture)
                            , _AttachmentPoint.Result.Z.ToString(decimalFormat, culture));

                        // Ends the combined quality, error and result line.
                        sb.AppendLine();

                        // The counterpart line is written only when the fixation point's
                        // counterpart is active. Its offsets use the decimal pattern, while N, D
                        // and L use default formatting.
                        if (_FixationPoint.Counterpart.IsActive)
                        {
                            sb.AppendFormat("; Counterpart {0}.{1}.{2} X:{3} C:{4} Z:{5} N:{6} D:{7} L:{8}",
                                _ToolHolder.Number, _FixationPoint.Number, _AttachmentPoint.Tool,
                                _AttachmentPoint.Result.OffsetX.ToString(decimalFormat, culture),
                                _AttachmentPoint.Result.OffsetC.ToString(decimalFormat, culture),
                                _AttachmentPoint.Result.OffsetZ.ToString(decimalFormat, culture),
                                _FixationPoint.Counterpart.Number,
                                _FixationPoint.Counterpart.Diameter,
                                _FixationPoint.Counterpart.Length);
                            sb.AppendLine();
                        }
                    }
                }
            }
            #endregion

            // Closing delimiter matching the opening "%".
            sb.AppendLine("%");
            return sb.ToString();
        }
        #endregion
    }
}
