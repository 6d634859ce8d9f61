/*
 * Records tool-corrector data into the document's program model. MemorizeActiveToolCorrectors
 * merges per-axis corrector numbers into the shared _CorrectorsHistory, then copies the whole
 * history into the program's ToolsCorrectors list, creating a ToolCorrector for each axis that has
 * none yet. MemorizeCorrectorNumber runs only for the Mx500 control type: it splits each key into
 * two numbers and adds missing corrector values to the first matching geometry in the tool
 * catalog. Two private helpers test whether a document view's ContentHeader is this document.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase : DocumentBase
    {
        #region Methods

        public void MemorizeActiveToolCorrectors(Dictionary<Axis, CorrectorNumberInformation> _CorrectorsNumbers)
        {
            foreach(KeyValuePair<Axis, CorrectorNumberInformation> aAxisCorrectorNumber in _CorrectorsNumbers)
            {
                Axis aAxis = aAxisCorrectorNumber.Key;
                // An axis seen for the first time gets an empty history list, so the lookup below
                // never fails.
                if(!this._CorrectorsHistory.ContainsKey(aAxis))
                {
                    this._CorrectorsHistory.Add(aAxis, new List<CorrectorNumberInformation>());
                }
                List<CorrectorNumberInformation> aCorrectorNumberInformations = this._CorrectorsHistory[aAxis];
                // Entries are deduplicated by CorrectorValue. On an empty list All returns true,
                // so the first entry for an axis is always recorded.
                if(aCorrectorNumberInformations.All(ca => ca.CorrectorValue != aAxisCorrectorNumber.Value.CorrectorValue))
                {
                    aCorrectorNumberInformations.Add(aAxisCorrectorNumber.Value);
                }
            }
            // The history is updated even when Program is null, so a later call made once a
            // program exists also pushes these earlier entries.
            if(this.Program != null)
            {
                foreach(KeyValuePair<Axis, List<CorrectorNumberInformation>> aAxisCorrectorsNumbers in this._CorrectorsHistory)
                {
                    Axis aAxis = aAxisCorrectorsNumbers.Key;
                    ToolCorrector aCorrectorValue = this.Program.ToolsCorrectors.FirstOrDefault(x => x.ContainingAxisInfo.ReferedAxisIdentifier == aAxis);
                    if(aCorrectorValue == null)
                    {
                        List<ToolCorrector> aProgramToolCorrectors = this.Program.ToolsCorrectors;
                        ToolCorrector aToolCorrector = new ToolCorrector();
                        aToolCorrector.ContainingAxisInfo = aAxis.AxisInfo;
                        // The new corrector's Values is assigned the axis's history list.
                        aToolCorrector.Values = aAxisCorrectorsNumbers.Value;
                        aProgramToolCorrectors.Add(aToolCorrector);
                    }
                    else
                    {
                        foreach(CorrectorNumberInformation aCorrectorNumberInfo in aAxisCorrectorsNumbers.Value)
                        {
                            // Here entries are matched on Value, and only those not yet present
                            // are appended.
                            if(!aCorrectorValue.Values.Any(ca => ca.Value == aCorrectorNumberInfo.Value))
                            {
                                aCorrectorValue.Values.Add(aCorrectorNumberInfo);
                            }
                        }
                    }
                }
            }
        }

        public void MemorizeCorrectorNumber(Dictionary<int, Dictionary<int, int>> _CorrectorNumbers)
        {
            // For any other control type the method does nothing.
            if(this.ControlType == ControlTypes.Mx500)
            {
                foreach(KeyValuePair<int, Dictionary<int, int>> aCorrectorNumber in _CorrectorNumbers)
                {
                    bool aFound = false;
                    // The key is split by its last two decimal digits. For example, 1203 gives 12,
                    // which is matched against a tool's Number, and 3, which is matched against a
                    // geometry's Geometry.
                    int aToolArticleNumber = aCorrectorNumber.Key / 100;
                    int aToolNumber = aCorrectorNumber.Key % 100;
                    foreach(ToolCatalog aToolCatalog in this.Program.ToolsCatalog.ToolsCatalogs)
                    {
                        foreach(ToolArticle aToolArticle in aToolCatalog.ToolsArticles)
                        {
                            Geometry aGeometry = aToolArticle.Tools.FirstOrDefault(x => x.Number == aToolArticleNumber)
                                ?.Geometries.FirstOrDefault(x => x.Geometry == aToolNumber);
                            if(aGeometry != null)
                            {
                                foreach(KeyValuePair<int, int> aCorrectorValue in aCorrectorNumber.Value)
                                {
                                    // Only corrector numbers missing from the geometry are added,
                                    // so an existing value for the same number is never
                                    // overwritten.
                                    if(aGeometry.Values.FirstOrDefault(x => x.CorrectorNumber == aCorrectorValue.Key) == null)
                                    {
                                        aGeometry.Values.Add(new CorrectorValue()
                                        {
                                            Value = aCorrectorValue.Value,
                                            CorrectorNumber = aCorrectorValue.Key,
                                            IsPriority1 = false,
                                            IsPriority2 = false,
                                        });
                                    }
                                }
                                // Only the first matching geometry is updated. The break leaves
                                // the article loop, and the flag then stops the catalog loop.
                                aFound = true;
                                break;
                            }
                        }
                        if(aFound)
                        {
                            break;
                        }
                    }
                }
            }
        }

        #endregion Methods

        #region Event Handlers

        private bool IsViewOfDocument(Views.DocumentView.DocumentView Document)
        {
            // True only when the view's ContentHeader is this same document instance.
            return Document.ContentHeader == this;
        }

        private bool IsDocumentViewOwnedBy(Views.DocumentView.DocumentView aDocumentView)
        {
            return aDocumentView.ContentHeader == this;
        }
        #endregion Event Handlers
    }
}
