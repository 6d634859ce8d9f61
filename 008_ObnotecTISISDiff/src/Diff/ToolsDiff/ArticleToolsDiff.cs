/*
 * Reports which named fields differ between the left and right sides of a compare item. GetDiff
 * chooses a branch by the item's exact runtime type: CompareArticle, CompareTools or
 * CompareGeometry. Each helper turns every field pair into strings, runs the inherited DiffLine on
 * them and adds a display label when the result contains an insertion or deletion. A null item, or
 * an item of any other type, gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISISDiff.Compare;
using Obnotec.TISISDiff.Diff.ToolsDiff.CompareItem;
using Obnotec.TISISDiff.Diff.ToolsDiff.Items;
using Obnotec.TISIS.Common.Utils;

namespace Obnotec.TISISDiff.Diff.ToolsDiff
{
    public class ArticleToolsDiff : Compare.Diff
    {
        #region Members
        private CompareItem.CompareItem mCompareItem;
        #endregion
        #region Properties
        private CompareItem.CompareItem CompareItem { get => mCompareItem; set => mCompareItem = value; }
        #endregion
        #region Methods
        /// <summary>
        /// A null item is accepted here; GetDiff then returns an empty list.
        /// </summary>
        public ArticleToolsDiff(CompareItem.CompareItem _CompareItem)
        {
            this.CompareItem = _CompareItem;
        }
        public IEnumerable<string> GetDiff()
        {
            List<string> lDiff = new List<string>();

            if (this.CompareItem == null)
            {
                return lDiff;
            }
            // The check compares exact types, so a subclass of one of these compare types matches
            // no branch and gives an empty result.
            if (this.CompareItem.GetType() == typeof(CompareArticle))
            {
                lDiff = new List<string>(PreviewGetDiff());
            }
            else if (this.CompareItem.GetType() == typeof(CompareTools))
            {
                lDiff = new List<string>(ToolGetDiff());
            }
            else if (this.CompareItem.GetType() == typeof(CompareGeometry))
            {
                lDiff = new List<string>(GeometryGetDiff());
            }
            return lDiff;
        }
        private IEnumerable<string> PreviewGetDiff()
        {
            List<string> lDiff = new List<string>();
            // The cast cannot fail because GetDiff calls this only after the type check, but both
            // articles must be non-null since their members are read directly.
            Obnotec.TISISDiff.Diff.ToolsDiff.Items.Article lLeftArticle = (CompareItem as CompareArticle).LeftArticle;
            Obnotec.TISISDiff.Diff.ToolsDiff.Items.Article lRightArticle = (CompareItem as CompareArticle).RightArticle;

            // Labels are added in the order of these checks, so the result always lists
            // Description first and Position last among those that differ.
            if (this.HaveDifferences(DiffLine(lLeftArticle.Description, lRightArticle.Description)))
            {
                lDiff.Add("Description");
            }

            if (this.HaveDifferences(DiffLine(lLeftArticle.PositionDescription, lRightArticle.PositionDescription)))
            {
                lDiff.Add("Additional Description");
            }

            // Numeric fields are compared through their ToString text, so two equal values give
            // equal text and produce no label.
            if (this.HaveDifferences(DiffLine(lLeftArticle.ArticleNumber.ToString(), lRightArticle.ArticleNumber.ToString())))
            {
                lDiff.Add("Nº Article");
            }

            if (this.HaveDifferences(DiffLine(lLeftArticle.PathNumber.ToString(), lRightArticle.PathNumber.ToString())))
            {
                lDiff.Add("Path");
            }

            if (this.HaveDifferences(DiffLine(lLeftArticle.PositionArticle.ToString(), lRightArticle.PositionArticle.ToString())))
            {
                lDiff.Add("Position");
            }
            return lDiff;
        }

        private IEnumerable<string> ToolGetDiff()
        {
            List<string> lDiff = new List<string>();

            // Both tools must be non-null, since their members are read without a check.
            Obnotec.TISISDiff.Diff.ToolsDiff.Items.Tool lLeftTool = (CompareItem as CompareTools).LeftTool;
            Obnotec.TISISDiff.Diff.ToolsDiff.Items.Tool lRightTool = (CompareItem as CompareTools).RightTool;

            if (this.HaveDifferences(DiffLine(lLeftTool.ToolNumber.ToString(), lRightTool.ToolNumber.ToString())))
            {
                lDiff.Add("Nº Tool");
            }

            if (this.HaveDifferences(DiffLine(lLeftTool.ToolPosition.ToString(), lRightTool.ToolPosition.ToString())))
            {
                lDiff.Add("Tool Position");
            }

            if (this.HaveDifferences(DiffLine(lLeftTool.ToolType.ToString(), lRightTool.ToolType.ToString())))
            {
                lDiff.Add("Tool Type");
            }

            return lDiff;
        }
        private IEnumerable<string> GeometryGetDiff()
        {
            List<string> lDiff = new List<string>();

            // Both geometries must be non-null; the comment and the seven numeric fields are each
            // compared as text.
            Obnotec.TISISDiff.Diff.ToolsDiff.Items.Geometry lLeftGeometry = (CompareItem as CompareGeometry).LeftGeometry;
            Obnotec.TISISDiff.Diff.ToolsDiff.Items.Geometry lRightGeometry = (CompareItem as CompareGeometry).RightGeometry;

            if (this.HaveDifferences(DiffLine(lLeftGeometry.Comment, lRightGeometry.Comment)))
            {
                lDiff.Add("Comment");
            }

            if (this.HaveDifferences(DiffLine(lLeftGeometry.FourthGeometry.ToString(), lRightGeometry.FourthGeometry.ToString())))
            {
                lDiff.Add("Fourth Geometry");
            }

            if (this.HaveDifferences(DiffLine(lLeftGeometry.GeometryNumber.ToString(), lRightGeometry.GeometryNumber.ToString())))
            {
                lDiff.Add("Nº Geometry");
            }

            if (this.HaveDifferences(DiffLine(lLeftGeometry.Quadrant.ToString(), lRightGeometry.Quadrant.ToString())))
            {
                lDiff.Add("Quadrant");
            }

            // The radius is reported under the short label "R", to match the X, Y and Z labels.
            if (this.HaveDifferences(DiffLine(lLeftGeometry.Radius.ToString(), lRightGeometry.Radius.ToString())))
            {
                lDiff.Add("R");
            }
            if (this.HaveDifferences(DiffLine(lLeftGeometry.X.ToString(), lRightGeometry.X.ToString())))
            {
                lDiff.Add("X");
            }
            if (this.HaveDifferences(DiffLine(lLeftGeometry.Y.ToString(), lRightGeometry.Y.ToString())))
            {
                lDiff.Add("Y");
            }
            if (this.HaveDifferences(DiffLine(lLeftGeometry.Z.ToString(), lRightGeometry.Z.ToString())))
            {
                lDiff.Add("Z");
            }

            return lDiff;
        }

        /// <summary>
        /// Entries marked EQUAL are ignored, so a field counts as changed only when at least one
        /// insertion or deletion appears; an empty diff list gives false.
        /// </summary>
        private bool HaveDifferences(IEnumerable<Obnotec.TISIS.Common.Utils.Diff> _Diffs)
        {
            return _Diffs.Any(e => e.operation == Operation.DELETE || e.operation == Operation.INSERT);
        }
        #endregion
    }
}
