/*
 * Extends the TMC Asia machine language with Swiss GT26 defaults for numbered global variables and
 * a set of per-channel M auxiliary functions. Each override first calls the base implementation
 * and then adds to what the base produced. The base's output is kept rather than replaced.
 * InitGlobalVariables seeds the variable settings. GetLanguageSpecificMAuxFunctions builds one
 * shared table of five M functions and merges it into the table of each channel. The Features
 * spindle-indexing flag decides whether those five names run spindle indexing or a not-implemented
 * placeholder.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions.NotImplemented;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCMachineLanguage;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class SwissGt26_6ISOBase : TMCISOLanguageAsiaMachine
    {
        #region Constructors
        protected SwissGt26_6ISOBase(int _NbChannel,
			FeaturesManagementBase _Features, MachineDefinition _MachineDefinition)
            : base(_NbChannel, _Features,_MachineDefinition)
        {
        }
        #endregion
        #region public methods
        /// <summary>
        /// The base call runs first, so the assignments below are applied after the base's own and
        /// take effect last for any key both set.
        /// </summary>
        public override void InitGlobalVariables(VariableSettings _Variables)
        {
            base.InitGlobalVariables(_Variables);
            // Each entry is keyed by a variable number and stores a one-element list holding that
            // same number plus its default value. The numbers are not contiguous: 707, 708, 711,
            // 712, 736, 737, 740, 741, 744, 745 and 748 to 766 are left as the base set them.
            _Variables.SettingGlobalVariables[700] = new VariableSettingValue(new List<int>() { 700 }, 0.5);
            _Variables.SettingGlobalVariables[701] = new VariableSettingValue(new List<int>() { 701 }, 0.5);
            _Variables.SettingGlobalVariables[702] = new VariableSettingValue(new List<int>() { 702 }, 0.5);
            _Variables.SettingGlobalVariables[703] = new VariableSettingValue(new List<int>() { 703 }, 0.5);
            _Variables.SettingGlobalVariables[704] = new VariableSettingValue(new List<int>() { 704 }, 1);
            _Variables.SettingGlobalVariables[705] = new VariableSettingValue(new List<int>() { 705 }, 0.5);
            _Variables.SettingGlobalVariables[706] = new VariableSettingValue(new List<int>() { 706 }, 30);
            _Variables.SettingGlobalVariables[709] = new VariableSettingValue(new List<int>() { 709 }, 119);
            _Variables.SettingGlobalVariables[710] = new VariableSettingValue(new List<int>() { 710 }, -18);
            _Variables.SettingGlobalVariables[713] = new VariableSettingValue(new List<int>() { 713 }, 0.2);
            _Variables.SettingGlobalVariables[714] = new VariableSettingValue(new List<int>() { 714 }, -1);
            _Variables.SettingGlobalVariables[715] = new VariableSettingValue(new List<int>() { 715 }, 0.5);
            _Variables.SettingGlobalVariables[716] = new VariableSettingValue(new List<int>() { 716 }, 0.5);
            _Variables.SettingGlobalVariables[717] = new VariableSettingValue(new List<int>() { 717 }, 300);
            _Variables.SettingGlobalVariables[718] = new VariableSettingValue(new List<int>() { 718 }, 22);
            _Variables.SettingGlobalVariables[719] = new VariableSettingValue(new List<int>() { 719 }, 45);
            _Variables.SettingGlobalVariables[720] = new VariableSettingValue(new List<int>() { 720 }, -21);
            _Variables.SettingGlobalVariables[721] = new VariableSettingValue(new List<int>() { 721 }, 2);
            _Variables.SettingGlobalVariables[722] = new VariableSettingValue(new List<int>() { 722 }, 4000);
            _Variables.SettingGlobalVariables[723] = new VariableSettingValue(new List<int>() { 723 }, 4000);
            _Variables.SettingGlobalVariables[724] = new VariableSettingValue(new List<int>() { 724 }, 0);
            _Variables.SettingGlobalVariables[725] = new VariableSettingValue(new List<int>() { 725 }, 0);
            _Variables.SettingGlobalVariables[726] = new VariableSettingValue(new List<int>() { 726 }, 0);
            _Variables.SettingGlobalVariables[727] = new VariableSettingValue(new List<int>() { 727 }, 0);
            _Variables.SettingGlobalVariables[728] = new VariableSettingValue(new List<int>() { 728 }, 97);
            _Variables.SettingGlobalVariables[729] = new VariableSettingValue(new List<int>() { 729 }, 0);
            _Variables.SettingGlobalVariables[730] = new VariableSettingValue(new List<int>() { 730 }, 0);
            _Variables.SettingGlobalVariables[731] = new VariableSettingValue(new List<int>() { 731 }, 25.4);
            _Variables.SettingGlobalVariables[732] = new VariableSettingValue(new List<int>() { 732 }, 3.28084);
            _Variables.SettingGlobalVariables[733] = new VariableSettingValue(new List<int>() { 733 }, 1);
            _Variables.SettingGlobalVariables[734] = new VariableSettingValue(new List<int>() { 734 }, 1);
            _Variables.SettingGlobalVariables[735] = new VariableSettingValue(new List<int>() { 735 }, 2);
            _Variables.SettingGlobalVariables[738] = new VariableSettingValue(new List<int>() { 738 }, -1);
            _Variables.SettingGlobalVariables[739] = new VariableSettingValue(new List<int>() { 739 }, 3);
            _Variables.SettingGlobalVariables[742] = new VariableSettingValue(new List<int>() { 742 }, 349);
            _Variables.SettingGlobalVariables[743] = new VariableSettingValue(new List<int>() { 743 }, 30.5);
            _Variables.SettingGlobalVariables[746] = new VariableSettingValue(new List<int>() { 746 }, 0.5);
            _Variables.SettingGlobalVariables[747] = new VariableSettingValue(new List<int>() { 747 }, 25);
			// After the gap from 748 to 766, only 767 and 768 receive defaults here.
			_Variables.SettingGlobalVariables[767] = new VariableSettingValue(new List<int>() { 767 }, 1);
			_Variables.SettingGlobalVariables[768] = new VariableSettingValue(new List<int>() { 768 }, 1.5);
        }
        #endregion
        /// <summary>
        /// Returns the base's map from channel number to function-name table, with five extra M
        /// functions added to channels 1 through _NbChannel.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> _Outputs = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            // This table is filled once and then copied or merged into every channel.
            Dictionary<string, IInterpretableFunction> _GlobalMFunctions = new Dictionary<string, IInterpretableFunction>();
            
            //Spindle indexing
            if (_Features.SpindleIndexingActive)
            {
                // Each name gets its own SpindleIndexing instance, but each instance is then
                // shared by all channels.
                _GlobalMFunctions.Add(GetFunctionName(665),new Functions.Spindle.SpindleIndexing());
                _GlobalMFunctions.Add(GetFunctionName(672),new Functions.Spindle.SpindleIndexing());
                _GlobalMFunctions.Add(GetFunctionName(679), new Functions.Spindle.SpindleIndexing());
                _GlobalMFunctions.Add(GetFunctionName(688), new Functions.Spindle.SpindleIndexing());
                _GlobalMFunctions.Add(GetFunctionName(697), new Functions.Spindle.SpindleIndexing());

            }
            else
            {
                _GlobalMFunctions.Add(GetFunctionName(665), new NotImplementedFunction());
                _GlobalMFunctions.Add(GetFunctionName(672), new NotImplementedFunction());
                _GlobalMFunctions.Add(GetFunctionName(679), new NotImplementedFunction());
                _GlobalMFunctions.Add(GetFunctionName(688), new NotImplementedFunction());
                _GlobalMFunctions.Add(GetFunctionName(697), new NotImplementedFunction());
            }
            // Channels are numbered from 1 up to and including _NbChannel. A count of zero or less
            // skips the loop and returns the base output unchanged.
            for (int i = 1; i <= _NbChannel; i++)
            {
                if (!_Outputs.ContainsKey(i))
                { 
                    // A channel the base did not provide gets a new dictionary copied from the
                    // shared table. Adding to one channel later does not affect the others,
                    // although the function objects themselves are shared references.
                    _Outputs.Add(i, new Dictionary<string, IInterpretableFunction>(_GlobalMFunctions));
                }
                else
                {
                    // For a channel the base already filled, entries are appended with Add, which
                    // never replaces an existing name. For a standard Dictionary, a name the base
                    // already registered for that channel throws instead of being overwritten.
                    foreach (KeyValuePair<string, IInterpretableFunction> _Function in _GlobalMFunctions)
                    {
                        _Outputs[i].Add(_Function.Key, _Function.Value);
                    }
                }
            }
            // Channels above _NbChannel that the base returned are passed through untouched.
            return _Outputs;
        }
    }
}
