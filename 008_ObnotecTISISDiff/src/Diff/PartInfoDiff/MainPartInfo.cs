/*
 * Builds a side-by-side comparison of two part lists and lets values be copied from one side to
 * the other. Parts are added with AddPartInfo, then InitMainInfo pairs their entries by label into
 * PartInfoDiff objects, adding placeholder entries wherever a label exists on only one side.
 * ChangeInfo copies one label's text from the named part to the others and keeps their part
 * variables in step, while ReplaceAll runs it for every label of one side inside a single command
 * group. The IsDiff flag is recomputed from the pairs after each of these and reported through
 * property-change notification with old and new values.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISISDiff.Helpers;
using Obnotec.TISIS.Localization.Localizer;

namespace Obnotec.TISISDiff.Diff.PartInfoDiff
{
    /// <summary>
    /// Regroupe les différences de nomenclature pour deux ISO.
    /// </summary>
    public class MainPartInfo : TrackableBase
    {
        /// <summary>
        /// Indique qu'une différence est présente dans cette ISO.
        /// </summary>
        private bool _IsDiff = false;
        /// <summary>
        /// Indique qu'une différence est présente dans cette ISO.
        /// </summary>
        public bool IsDiff
        {
            get { return _IsDiff; }
            set
            {
                // The change is reported with both old and new values on every set, even when the
                // value is unchanged; the name passed is the localized string for the property's
                // key.
                var oldIsDiff = _IsDiff;
                _IsDiff = value;
                OnPropertyChanged(Localizer.GetString(Obnotec.TISISDiff.Files.Promise.Translations.Keys.promise_IsDiff), oldIsDiff, value);
            }
        }

        /// <summary>
        /// Contient la liste des différences dont la liste
        /// </summary>
        private ObservableTrackableCollection<PartInfoDiff> _PartInfos;
        /// <summary>
        /// Contient la liste des différences dont la liste
        /// </summary>
        public ObservableTrackableCollection<PartInfoDiff> PartInfos
        {
            get { return _PartInfos; }
            set
            {
                var oldPInfos = _PartInfos;
                _PartInfos = value;
                // The new collection is attached to the current command manager on every
                // assignment, so a replacement list is tracked as well.
                _PartInfos.InitializeTrackable(CommandManager);
                OnPropertyChanged(Localizer.GetString(Obnotec.TISISDiff.Files.Promise.Translations.Keys.promise_PartInfos), oldPInfos, value);
            }
        }

        /// <summary>
        /// Liste des nomenclatures
        /// </summary>
        private ObservableTrackableCollection<PartInfo> _ListPartInfos;
        /// <summary>
        /// Liste des nomenclatures
        /// </summary>
        public ObservableTrackableCollection<PartInfo> ListPartInfos
        {
            get { return _ListPartInfos; }
            set
            {
                var oldListP = _ListPartInfos;
                _ListPartInfos = value;
                // Unlike PartInfos, assigning this list does not attach it to the command manager;
                // the constructor does that separately.
                OnPropertyChanged(Localizer.GetString(Obnotec.TISISDiff.Files.Promise.Translations.Keys.promise_ListPartInfos), oldListP, value);
            }
        }

        /// <summary>
        /// Construit la nomenclature principale avec les différences
        /// </summary>
        public MainPartInfo()
        {
            // PartInfos is attached to the command manager by its own setter, while ListPartInfos
            // needs the explicit call below.
            PartInfos = new ObservableTrackableCollection<PartInfoDiff>();
            ListPartInfos = new ObservableTrackableCollection<PartInfo>();
            ListPartInfos.InitializeTrackable(CommandManager);
        }

        /// <summary>
        /// Attaches this object and its diff pairs to the given command manager; the part list
        /// keeps the manager given in the constructor, and each part keeps the one given in
        /// AddPartInfo.
        /// </summary>
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            PartInfos.InitializeTrackable(_CommandManager);
        }

        /// <summary>
        /// Initialise la nomenclature
        /// </summary>
        public void InitMainInfo()
        {
            // Pairing only happens with exactly two parts; with fewer or more, nothing is paired
            // and IsDiff keeps its value.
            if (ListPartInfos.Count == 2)
            {
                // The whole pairing runs between Suspend and Resume, unlike ChangeInfo, which
                // wraps its changes in BeginGroup and EndGroup.
                CommandManager.Suspend();
                var first = ListPartInfos.ElementAt(0);
                var second = ListPartInfos.ElementAt(1);
                // Example: left labels A and B, right labels B and C; this loop pairs A with a new
                // right placeholder for A, and B with B, leaving C for the next loop.
                foreach (PartInfoInformation leftInfo in first.Informations) //Possible modif interne d'une case
                {
                    leftInfo.IsVisible = true;
                    leftInfo.IsLeft = true;
                    PartInfoInformation rightInfo = second.Informations.FirstOrDefault(e => e.Label == leftInfo.Label);
                    if (rightInfo == null)
                    {
                        rightInfo = new PartInfoInformation("", leftInfo.Label, second.Name, true);
                        // Flagged as not real, so ChangeInfo treats it as a placeholder rather
                        // than a value read from the part.
                        rightInfo.IsRealPartInfo = false;
                        second.Informations.Add(rightInfo);
                    }
                    rightInfo.IsLeft = false;
                    rightInfo.IsVisible = false;
                    PartInfos.Add(new PartInfoDiff() { LeftInfo = leftInfo, RightInfo = rightInfo, Label = leftInfo.Label });
                }

                // Right entries whose label got no pair above, such as C in the example, get a
                // left placeholder, giving three pairs: A, B and C.
                foreach (PartInfoInformation rightInfo in second.Informations) //Possible modif interne d'une case
                {
                    if (PartInfos.FirstOrDefault(e => e.Label == rightInfo.Label) == null)
                    {
                        PartInfoInformation leftInfo = new PartInfoInformation("", rightInfo.Label, first.Name, true);
                        leftInfo.IsVisible = true;
                        leftInfo.IsLeft = true;
                        leftInfo.IsRealPartInfo = false;
                        first.Informations.Add(leftInfo);
                        PartInfos.Add(new PartInfoDiff() { LeftInfo = leftInfo, RightInfo = rightInfo, Label = leftInfo.Label });
                    }
                }
                IsDiff = CheckIsDiff();
                CommandManager.Resume();
            }
        }

        /// <summary>
        /// Sinon vérifie si une première différence est trouvée
        /// </summary>
        private bool CheckIsDiff()
        {
            bool isDifferent = false;
            // The loop does not stop at the first difference, so CheckDiff is called on every
            // pair.
            foreach (var partInfo in PartInfos)//Possible modif interne d'une case
            {
                if (partInfo.CheckDiff())
                {
                    if (!isDifferent)
                        isDifferent = true;
                }
            }
            return isDifferent;
        }

        /// <summary>
        /// Retourne le texte à partir d'un label et d'un partInfo
        /// </summary>
        public string GetText(string _Label, string _FileName)
        {
            // Looks in every part whose Name equals the file name and returns the text of the
            // first entry with the label, or null when no part or entry matches.
            return ListPartInfos.Where(e => e.Name.Equals(_FileName)).SelectMany(e => e.Informations, (e, s) =>
            new { p = e, infos = s }).Where(e => e.infos.Label == _Label).Select(e => e.infos.Text).FirstOrDefault();
        }

        /// <summary>
        /// Modifie les cases d'un info à partir d'un label ainsi que les cases des PartInfoDiff
        /// </summary>
        public void ChangeInfo(string _Label, string _FileName)
        {
            // Inside ReplaceAll the group is already open, so a nested call neither opens its own
            // group nor recomputes IsDiff; a standalone call makes its changes one group.
            if (!IsBeginGroup)
            {
                CommandManager.BeginGroup();
            }
            // The source part is the one named by the file name; if none matches, the loop below
            // changes nothing.
            var oldP = ListPartInfos.FirstOrDefault(e => e.Name.Equals(_FileName));
            string text = GetText(_Label, _FileName);
            foreach (PartInfo info in ListPartInfos)
            {
                // Every other part receives the source text, and the source part itself is
                // skipped.
                if (!info.Name.Equals(_FileName) && oldP != null) //On évite les différences cyclotypes
                {
                    PartInfoInformation oldRightInfo = oldP.Informations.FirstOrDefault(e => e.Label == _Label);
                    PartInfoInformation rightInfoInPart = info.Informations.FirstOrDefault(e => e.Label == _Label);

                    // A real source value is copied as a real value.
                    if (oldRightInfo != null && oldRightInfo.IsRealPartInfo) //On ne génère pas de remplacement virtuel
                    {
                        if (rightInfoInPart != null && rightInfoInPart.IsRealPartInfo)
                        {
                            rightInfoInPart.Text = text;
                        }
                        else
                        {
                            // A target that was a placeholder becomes real. When the target is the
                            // left or right side of this label's pair, the source part's variable
                            // whose value string equals the copied text is cloned into the
                            // target's part file.
                            if (rightInfoInPart != null)
                            {
                                rightInfoInPart.Text = text;
                                rightInfoInPart.IsRealPartInfo = true;

                                var diff = PartInfos.FirstOrDefault(e => e.Label == _Label);
                                if (diff != null)
                                {
                                    if (diff.LeftInfo == rightInfoInPart)
                                    {
                                        var oldRValue = oldP.PartFile.PartVariables.FirstOrDefault(e => e.ValueString == text);
                                        if (oldRValue != null)
                                            info.PartFile.PartVariables.Add((PartVariableValue)oldRValue.Clone());
                                    }
                                    else if (diff.RightInfo == rightInfoInPart)
                                    {
                                        var oldLValue = oldP.PartFile.PartVariables.FirstOrDefault(e => e.ValueString == text);
                                        if (oldLValue != null)
                                            info.PartFile.PartVariables.Add((PartVariableValue)oldLValue.Clone());
                                    }

                                }
                            }
                        }
                    }
                    else
                    {
                        // Copying from a placeholder: the target's variable that matches its old
                        // text is removed before the text is overwritten, and the target becomes a
                        // placeholder too. Example: a source placeholder with text T and a target
                        // holding X; the variable with value X is removed and the target text
                        // becomes T.
                        if (oldRightInfo != null && rightInfoInPart != null)
                        {
                            var diff = PartInfos.FirstOrDefault(e => e.Label == _Label);
                            if (diff != null && diff.LeftInfo == rightInfoInPart)
                            {
                                var variablesOldL = info.PartFile.PartVariables.FirstOrDefault(e => e.ValueString == rightInfoInPart.Text);
                                if (variablesOldL != null)
                                    info.PartFile.PartVariables.Remove(variablesOldL);
                            }
                            else if (diff != null && diff.RightInfo == rightInfoInPart)
                            {
                                var variablesOldR = info.PartFile.PartVariables.FirstOrDefault(e => e.ValueString == rightInfoInPart.Text);
                                if (variablesOldR != null)
                                    info.PartFile.PartVariables.Remove(variablesOldR);
                            }

                            rightInfoInPart.Text = text;
                            rightInfoInPart.IsRealPartInfo = false;
                        }
                    }
                }
            }
            // IsDiff is recomputed and the group closed only for standalone calls; ReplaceAll does
            // both once at the end.
            if (!IsBeginGroup)
            {
                IsDiff = CheckIsDiff();
                CommandManager.EndGroup();
            }
        }

        /// <summary>
        /// Change tous les PartInfo d'une même ISO
        /// </summary>
        public void ReplaceAll(bool _IsLeft)
        {
            // Needs at least two parts; index 0 is the left side and index 1 the right, and any
            // further parts only receive copies.
            if (ListPartInfos.Count >= 2)
            {
                CommandManager.BeginGroup();
                // Set after opening the group so each ChangeInfo call joins it instead of opening
                // its own; it is reset only after EndGroup.
                IsBeginGroup = true;
                foreach (var info in ListPartInfos.ElementAt(_IsLeft ? 0 : 1).Informations)//Possible modif interne d'une case
                {
                    // Each entry supplies its own label and file name; if that file name matches
                    // no part's Name, this call changes nothing.
                    ChangeInfo(info.Label, info.FileName);
                }
                IsDiff = CheckIsDiff();
                CommandManager.EndGroup();
                IsBeginGroup = false;
            }
        }

        /// <summary>
        /// Indique si une liste complète a été traitée
        /// </summary>
        private bool _IsBeginGroup = false;
        /// <summary>
        /// Indique si une liste complète a été traitée
        /// </summary>
        private bool IsBeginGroup
        {
            get
            {
                return _IsBeginGroup;
            }
            set
            {
                _IsBeginGroup = value;
            }
        }

        /// <summary>
        /// Ajoute la nomenclature spécifiée à la liste des nomenclatures
        /// </summary>
        public void AddPartInfo(PartInfo _PartInfo)
        {
            // The part is attached to this object's command manager before it joins the list; its
            // entries are paired only when InitMainInfo runs.
            _PartInfo.InitializeTrackable(CommandManager);
            ListPartInfos.Add(_PartInfo);
        }
    }
}
