// The constructor steps of the G974 alphabetical engraving assistant: each Add*Parameter puts the parameter the
// base constructor built from the function (found by its address, or by the function's property name) into the
// intermediate list; BuildDialogue orders the assistant's parameters after that list; Refresh re-raises them.
using System.Collections.ObjectModel;
using System.Linq;
using ISOTextEditor;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>How the assistant generates its code (set once in the constructor).</summary>
    public enum EnumGeneratingType
    {
        Single,
        Repetitive
    }

    /// <summary>The names of the assistants' pictures.</summary>
    public static class ISOAssistantsImageName
    {
        public const string G974 = "G974";
    }

    public partial class G974_AlphabeticalEngravingAssistant
    {
        private readonly ObservableCollection<AssistantParameter> mIntermediates = new ObservableCollection<AssistantParameter>();

        /// <summary>The parameters gathered by the constructor, in their display order.</summary>
        protected ObservableCollection<AssistantParameter> Intermediates
        {
            get { return mIntermediates; }
        }

        /// <summary>The way the code is generated.</summary>
        public EnumGeneratingType GeneratingType { get; private set; }

        /// <summary>Title shown by the dialogue.</summary>
        public string DialogueTitle { get; private set; }

        /// <summary>Picture shown by the dialogue.</summary>
        public string DialogueImageName { get; private set; }

        /// <summary>Machining time read from the function when the dialogue was built.</summary>
        public double MachiningTime { get; private set; }

        /// <summary>Backward time read from the function when the dialogue was built.</summary>
        public double BackwardTime { get; private set; }

        private void AddIntermediate(ObservableCollection<AssistantParameter> _List, params string[] _Names)
        {
            AssistantParameter parameter = this.Parameters.FirstOrDefault(p => _Names.Contains(p.ParaName) || _Names.Contains(p.LocalizableName));
            if (parameter != null && !_List.Contains(parameter))
            {
                _List.Add(parameter);
            }
        }

        protected void AddEngravingTypeParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "CONTYP", "EngravingType"); }
        protected void AddCHeightParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "CHeight", "C"); }
        protected void AddMachiningModeParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "COMPDGREL", "MachiningMode"); }
        protected void AddSpindleModeParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "SpindleMode"); }
        protected void Add_XParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "X"); }
        protected void Add_YParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "Y"); }
        protected void Add_FParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "F"); }
        protected void Add_RSpindle(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "R"); }
        protected void Add_SmaxParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "Smax", "S"); }
        protected void Add_SmaxContinuParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "SmaxContinu"); }
        protected void AddMirrorModeParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "MIRORM", "MirrorMode"); }
        protected void AddSensOfLetterParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "CONTSENS", "SensOfLetter"); }
        protected void Add_TTTXParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "TTTX"); }
        protected void Add_TTTYParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "TTTY"); }
        protected void Add_dDistParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "dDist"); }
        protected void Add_eDParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "eD"); }
        protected void Add_eGParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "eG"); }
        protected void Add_ProgParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "Prog"); }
        protected void Add_ProgLineZoneParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "ProgLineZone"); }
        protected void Add_BackWardTimeParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "BackWardTime", "BackwardTime"); }
        protected void Add_ForceOkParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "ForceOk"); }
        protected void Add_MachiningTimeParameter(ObservableCollection<AssistantParameter> _List) { AddIntermediate(_List, "MachiningTime"); }

        /// <summary>Registers how the code is generated.</summary>
        protected void AddGeneratingType(EnumGeneratingType _Type)
        {
            GeneratingType = _Type;
        }

        /// <summary>Orders the parameters after the intermediate list (the others keep their place after them) and keeps the dialogue's data.</summary>
        protected void BuildDialogue(string _Title, string _ImageName, ProgramEditor _ProgramEditor, double _MachiningTime, double _BackwardTime)
        {
            DialogueTitle = _Title;
            DialogueImageName = _ImageName;
            MachiningTime = _MachiningTime;
            BackwardTime = _BackwardTime;
            var ordered = new ObservableCollection<AssistantParameter>(Intermediates.Concat(this.Parameters.Where(p => !Intermediates.Contains(p))));
            this.Parameters = ordered;
        }

        /// <summary>Tells the dialogue the parameters changed.</summary>
        protected void Refresh()
        {
            OnPropertyChanged(nameof(Parameters));
        }
    }
}

namespace Obnotec.ISIS.Helpers
{
    /// <summary>Times the G974 function holds (its MachiningTime / BackwardTime parameters).</summary>
    public static class G974
    {
        public static double GetMachiningTime(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function)
        {
            return Obnotec.TISIS.ISOAssistant.FunctionHeldValues.HeldNumber(_Function, "MachiningTime");
        }

        public static double GetBackwardTime(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function)
        {
            return Obnotec.TISIS.ISOAssistant.FunctionHeldValues.HeldNumber(_Function, "BackwardTime");
        }
    }
}
