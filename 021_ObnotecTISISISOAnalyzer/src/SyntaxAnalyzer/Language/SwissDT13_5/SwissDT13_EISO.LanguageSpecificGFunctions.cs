using System.Collections.Generic;

using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions; 
// F00..F04 are the functions their table comments name (fast positioning, linear and circular interpolation, dwell),
// registered under these codes by the base tables (ISOLanguageBase.Constructor.cs G00..G03, ISOFanucTypeA.cs G04).
using F00 = Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.RapidMoveFunction;
using F01 = Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.NormalLinearMove;
using F02 = Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CWCircularMoveFunction;
using F03 = Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CCWCircularMoveFunction;
using F04 = Obnotec.TISIS.ISOAnalyzer.Functions.Pause.PauseFunctionIsoA;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    /// <summary>
    /// Fanuc type A dialect extended with channel-specific G functions; each override starts from
    /// the base tables and only adds entries.
    /// </summary>
    public partial class SwissDT13_EISO : ISOFanucTypeA
    {
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // The base result must already hold an entry for every channel index used below;
            // indexing a missing channel throws KeyNotFoundException.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> d = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // One table per placement: the first and second go to one fixed channel each, the
            // third to a series of channels.
            Dictionary<string, IInterpretableFunction> table = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> table2 = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> table3 = new Dictionary<string, IInterpretableFunction>();

            table.Add(StringResources.ReadString(12211), new F00()); // G 12.211	- fast positionning
            table.Add(StringResources.ReadString(11851), new F01()); // G 11.851	- linear interpolation
            table.Add(StringResources.ReadString(11858), new F02()); // G 11.858	- circular interpolation - clockwise
            table.Add(StringResources.ReadString(11865), new F03()); // G 11.865	- circular interpolation - counter-clockwise
            table.Add(StringResources.ReadString(12584), new F04()); // G 12.584	- dwell
            table.Add(StringResources.ReadString(8450), new F06()); // G 8.450  - chamfer surface transition
            table.Add(StringResources.ReadString(8457), new F07()); // G 8.457  - circle surface transition
            table.Add(StringResources.ReadString(8464), new F08()); // G 8.464  - calculated edge surface transition
            table.Add(StringResources.ReadString(8471), new F09()); // G 8.471  - tangential surface transition
            table.Add(StringResources.ReadString(8478), new F10()); // G 8.478  - angled surface transition
            table.Add(StringResources.ReadString(8492), new F13()); // G 8.492  - Cf control
            table.Add(StringResources.ReadString(8499), new F15()); // G 8.499  - Cf control during interpolation

            table.Add(StringResources.ReadString(12591), new F30()); // G12.591 - infeed, first clamping pipe
            table.Add(StringResources.ReadString(12598), new F31()); // G12.598 - infeed until touch
            table.Add(StringResources.ReadString(12605), new F32()); // G12.605 - touch counter-spindle
            table.Add(StringResources.ReadString(12577), new F33()); // G12.577 - return until left end position (main spindle)

            // The second table reuses several keys of the first with different functions; this is
            // valid only while both tables land on different channels.
            table2.Add(StringResources.ReadString(8450), new F40()); // G8.450 - First Pipe Clamping Closed
            table2.Add(StringResources.ReadString(12563), new F41()); // G12.563 - Gripper to pipe
            table2.Add(StringResources.ReadString(11900), new F42()); // G11.900 - Machining position
            table2.Add(StringResources.ReadString(11893), new F43()); // G11.893 - Rapid positioning for cut-off
            table2.Add(StringResources.ReadString(12591), new F44()); // G12.591 - Infeed First Clamping Pipe 
            table2.Add(StringResources.ReadString(12598), new F45()); // G12.598 - Infeed Until Touch   
            table2.Add(StringResources.ReadString(12605), new F46()); // G12.605 - Touch Counter-Spindle 
            table2.Add(StringResources.ReadString(12577), new F33()); // G12.577 - Return Until Left End Position  

            // Each function instance in this table is shared by every channel it is added to, not
            // copied per channel.
            table3.Add(StringResources.ReadString(8558), new F53()); // G8.558 - Enable tool data change in NC; can be programmed only in the left valid range of cut-off spindle.

            table3.Add(StringResources.ReadString(12225), new F57()); // G12.225	- Coordinated travel (countertool)
            table3.Add(StringResources.ReadString(12232), new F64()); // G12.232	- imin gripper spoon to neutral position
            table3.Add(StringResources.ReadString(8607), new F71()); // G8.607	- single clamping pipe right closed
            table3.Add(StringResources.ReadString(8614), new F73()); // G8.614	- single clamping pipe right open
            table3.Add(StringResources.ReadString(8621), new F75()); // G8.621	- single clamping pipe left closed
            table3.Add(StringResources.ReadString(11872), new F76()); // G11.872 - X left roller clamping closed (G74* COM)
            table3.Add(StringResources.ReadString(12246), new F77()); // G12.246 - Return along Z axis from dynamic area to X dynamic safety point (return to cutting point)
            table3.Add(StringResources.ReadString(8670), new F83()); // G8.670 - Pipe stop fixture closed
            table3.Add(StringResources.ReadString(8684), new F85()); // G8.684 - Gripper spoon to neutral position
            table3.Add(StringResources.ReadString(8705), new F87()); // G8.705 - Swivel both fixed rest - end functions
            table3.Add(StringResources.ReadString(8579), new F96()); // G8.579 - Move Pipe Stop End
            table3.Add(StringResources.ReadString(8761), new F98()); // G8.761 - Stop Spindle 2

            // Dictionary.Add throws ArgumentException on a key the channel already holds, so a key
            // also defined by the base class for the same channel stops the whole build.
            foreach (var kvp in table)
            {
                d[EmbeddedDataReader.ReadInt32(69780)].Add(kvp.Key, kvp.Value);
            }
            foreach (var kvp in table2)
            {
                d[EmbeddedDataReader.ReadInt32(69784)].Add(kvp.Key, kvp.Value);
            }
            // Channels run from the start index up to and including _NbChannel; with fewer
            // channels than the start index, no channel gets the third table. If this series
            // reaches a channel filled above, a shared key such as G12.577 makes Add throw.
            for (int _ndx = EmbeddedDataReader.ReadInt32(69788); _ndx <= _NbChannel; _ndx += EmbeddedDataReader.ReadInt32(69792))
            {
                foreach (var kvp in table3)
                {
                    d[_ndx].Add(kvp.Key, kvp.Value);
                }
            }

            return d;
        }

        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            // Same placement scheme as the main functions, applied to the auxiliary tables.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> d = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

            // The first and second auxiliary tables stay empty, so their loops add nothing; they
            // keep the layout parallel to the main functions.
            Dictionary<string, IInterpretableFunction> table = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> table2 = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> table3 = new Dictionary<string, IInterpretableFunction>();

            table3.Add(StringResources.ReadString(8392), new AuxF01());
            table3.Add(StringResources.ReadString(8397), new AuxF02());

            foreach (KeyValuePair<string, IInterpretableFunction> kvp in table)
            {
                d[EmbeddedDataReader.ReadInt32(69796)].Add(kvp.Key, kvp.Value);
            }
            foreach (KeyValuePair<string, IInterpretableFunction> kvp in table2)
            {
                d[EmbeddedDataReader.ReadInt32(69800)].Add(kvp.Key, kvp.Value);
            }
            // Channel range and duplicate-key rules are the same as for the main functions.
            for (int _ndx = EmbeddedDataReader.ReadInt32(69804); _ndx <= _NbChannel; _ndx += EmbeddedDataReader.ReadInt32(69808))
            {
                foreach (KeyValuePair<string, IInterpretableFunction> kvp in table3)
                {
                    // Adding the pair through the IDictionary interface still rejects a duplicate
                    // key with ArgumentException.
                    d[_ndx].Add(kvp);
                }
            }

            return d;
        }

    }
}
