namespace Obnotec.TISIS.ISOAnalyzer
{
    // The main program's document analyzer (027 DocumentAnalyzer.TestLimitUsedSpeedMaximal,
    // CreateISOAnalyser) creates the analyzer for a machine, by its name, without part variables.
    public partial class ISOAnalyzer
    {
        public ISOAnalyzer(Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig _Config, string _MachineName, Obnotec.TISIS.ISOAnalyzer.Data.ProgramDefinition _ProgramDefinition, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _StartState = null)
            : this(_Config, new System.Collections.ObjectModel.ObservableCollection<Obnotec.DNCLib.Part.Data.PartVariableValue>(), _ProgramDefinition, _StartState)
        {
            this.MachineName = _MachineName;
        }

        /// <summary>Name of the machine the analyzer was created for (null when not given).</summary>
        public string MachineName { get; private set; }
    }
}
