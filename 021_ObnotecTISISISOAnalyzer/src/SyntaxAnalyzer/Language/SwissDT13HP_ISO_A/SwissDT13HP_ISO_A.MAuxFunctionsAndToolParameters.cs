/*
 * Builds this dialect's per-channel table of M-code handlers on top of the base ISO Fanuc type A
 * table, and builds the tool-set function for a tool word. GetLanguageSpecificMAuxFunctions
 * chooses the program-flow handler type from a feature flag and adds a fixed set of handlers. It
 * then copies or merges that set into every channel numbered 1 to _NbChannel. SetToolParameters
 * fills a ToolSetFunction from the block, the features and the code element's numeric value. It
 * then calls DecodeGeometryTool to settle the X geometry number before handing the function to the
 * auxiliary function list.
 */
using System.Collections.Generic;
using System.Linq;


using static Obnotec.ISIS.ISOAnalyzer.Data.Enumerations;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using static Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ISOFanucTypeA;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Utilities;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
	/// <summary>
	/// Librería de funciones sobre el lenguaje de programación ISO-Fanuc Tipo A
	/// </summary>
	public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
	{

        #region Functions

        protected  override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // The base table is the starting point, so base entries under names not set below
            // remain in every channel.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> language_Specific_M_Funtions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            Dictionary<string, IInterpretableFunction> specificSwiss_M_Functions = new Dictionary<string, IInterpretableFunction>();

            // With the large-bar-from-flash feature on, all five program-flow codes get
            // ProgramFlowMCommandFromPointerLargeBar, otherwise ProgramFlowMCommand. Each code
            // gets its own instance.
            if (_Features.BooleanFeature(EFunctionalityFeature.eLargeBarFromFlash_f))
            {
                specificSwiss_M_Functions.Add(CFunctionNames._MCode_End_Of_Program_, new ProgramFlowMCommandFromPointerLargeBar());
                specificSwiss_M_Functions.Add(CFunctionNames._MCode_Main_Program_Call_, new ProgramFlowMCommandFromPointerLargeBar());
                specificSwiss_M_Functions.Add(CFunctionNames._MCode_Main_Program_End_, new ProgramFlowMCommandFromPointerLargeBar());
                specificSwiss_M_Functions.Add(CFunctionNames._MCode_Sub_Program_Call_, new ProgramFlowMCommandFromPointerLargeBar());
                specificSwiss_M_Functions.Add(CFunctionNames._MCode_Sub_Program_End_, new ProgramFlowMCommandFromPointerLargeBar());
            }
            else
            {
                specificSwiss_M_Functions.Add(CFunctionNames._MCode_End_Of_Program_, new ProgramFlowMCommand());
                specificSwiss_M_Functions.Add(CFunctionNames._MCode_Main_Program_Call_, new ProgramFlowMCommand());
                specificSwiss_M_Functions.Add(CFunctionNames._MCode_Main_Program_End_, new ProgramFlowMCommand());
                specificSwiss_M_Functions.Add(CFunctionNames._MCode_Sub_Program_Call_, new ProgramFlowMCommand());
                specificSwiss_M_Functions.Add(CFunctionNames._MCode_Sub_Program_End_, new ProgramFlowMCommand());
            }

            // Dictionary.Add throws ArgumentException on a repeated key, so every CFunctionNames
            // constant added here must differ from the others, including the five program-flow
            // names above.
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_End_Of_Program_with_Rewind_, new M02EndOfProgramWithRewind());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Feed_Move_, new M30_34_35_AssignSpindleSpeedFeed());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Select_Spindle_TMS_, new M04_44_45_AssignSpindleRotationalDirection());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Select_Spindle_MS_, new M03_43_05_AssignSpindleRotationalDirection());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Select_Spindle_S_, new M07_42_09_AssignSpindleRotationalDirection());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Orient_, new MOrientFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Clamp_, new MClampFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Unclamp_, new MUnclampFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Tool_Length_, new MToolLengthFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Tool_Radius_, new MToolRadiusFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Work_Offset_, new MWorkOffsetFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Mirror_, new MMirrorFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Scale_, new MScaleFunction());
            // The five coolant slots are paired: each On code maps to MCoolantFunction and each
            // Off code to MAirFunction.
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Coolant_On_1_, new MCoolantFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Coolant_Off_1_, new MAirFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Coolant_On_2_, new MCoolantFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Coolant_Off_2_, new MAirFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Coolant_On_3_, new MCoolantFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Coolant_Off_3_, new MAirFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Coolant_On_4_, new MCoolantFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Coolant_Off_4_, new MAirFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Coolant_On_5_, new MCoolantFunction());
            specificSwiss_M_Functions.Add(CFunctionNames._MCode_Coolant_Off_5_, new MAirFunction());

            // Channels are numbered from 1. If _NbChannel is zero or negative, the loop does
            // nothing and the base table is returned unchanged.
            for (int i = 1; i <= _NbChannel; i += 1)
            {
                if (!language_Specific_M_Funtions.ContainsKey(i))
                {
                    // A channel missing from the base table gets its own copy of the dictionary,
                    // so later edits to one channel's table do not reach another. The handler
                    // instances themselves are shared by all channels.
                    language_Specific_M_Funtions.Add(i, new Dictionary<string, IInterpretableFunction>(specificSwiss_M_Functions));
                }
                else
                {
                    // For a channel the base already has, the indexer overwrites base entries with
                    // the same name and adds the rest. For example, a base handler for the
                    // sub-program call name in channel 2 is replaced by the one chosen above.
                    foreach (KeyValuePair<string, IInterpretableFunction> pair in specificSwiss_M_Functions)
                    {
                        language_Specific_M_Funtions[i][pair.Key] = pair.Value;
                    }
                }
            }

            return language_Specific_M_Funtions;
        }


        /// <summary>
        /// Builds one ToolSetFunction per tool code element. The offset number is the element's raw
        /// numeric value, and the geometry number comes from the GeometryNumber parameter mapping
        /// of that same value.
        /// </summary>
        public override void SetToolParameters( ProgramContext _ProgramContext, Block _Block, SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement, IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeElements, List<IInterpretableFunction> _AuxFunctions )
		{
            ToolSetFunction function = new ToolSetFunction();

            function.SetBlock( _Block );
            // The panel option follows the eTurret_Number_On_Right feature of the current program
            // context.
            function.SetPanelOption( _ProgramContext.Features.BooleanFeature(EFunctionalityFeature.eTurret_Number_On_Right) );
            function.SetOffsetNumber( base.GetSyntaxAnalyserCodeElementNumeric( _SyntaxAnalyserCodeElement ) );
            function.SetGeometryNumber( this.GetFunctionParameter<int>( CParameterNames.GeometryNumber, base.GetSyntaxAnalyserCodeElementNumeric( _SyntaxAnalyserCodeElement )));
            // Decoding the X geometry runs before insertion, so the function is complete when it
            // reaches _AuxFunctions.
            this.DecodeGeometryTool( function, _CodeElements, _ProgramContext );
            _AuxFunctions.Insert(EAuxFunction.eTool, function );
		}


        /// <summary>
        /// Sets the X geometry number of _Function from the "X" code element, if there is one, and
        /// falls back to the mapping of 0 otherwise.
        /// </summary>
        public void DecodeGeometryTool(ToolSetFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext )
        {

            foreach( KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _KeyOffsetDefinition in _SyntaxCodeElements )
            {
                if( ( _KeyOffsetDefinition.Key == "X" ) )
                {
                    // Only the first element in the X list is read, and First() throws if that
                    // list is empty. Its numeric value goes through the same GeometryNumber
                    // mapping as the main geometry number.
                    _Function.SetXGeometryNumber(this.GetFunctionParameter<int>(CParameterNames.GeometryNumber, base.GetSyntaxAnalyserCodeElementNumeric(_KeyOffsetDefinition.Value.First() )));
                    // WithX records whether that first X element carries a non-empty Adress, and
                    // the fallback below depends on it.
                    _Function.SetWithX(_KeyOffsetDefinition.Value.First().Adress != string.Empty);
                }
            }


            // When no X key was found, or its address was empty, the X geometry number is reset to
            // the mapping of 0. In the second case this overrides the value set from the element.
            if( !_Function.WithX() )
            {
                _Function.SetXGeometryNumber( this.GetFunctionParameter<int>( CParameterNames.GeometryNumber, 0 ) );
            }

        }

        #endregion

    }
}
