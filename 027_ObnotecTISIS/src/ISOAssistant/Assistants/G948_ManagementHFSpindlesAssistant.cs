/*
 * Gives four parameters of this assistant their selectable value lists. The constructor passes its
 * arguments to ISOAssistantBase and then calls the four SetStateHF methods. Each of those methods
 * looks up one entry of AssistantParameterList by comparing its FieldByte with an L.G key. If it
 * finds one, it gives that parameter a fresh three-entry list whose first entry has empty texts.
 * InitializationAddAndRemoveRules is called only after all four have run.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using System.Linq;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// The four SetStateHF methods differ only in the L.G key used to find the parameter; the
    /// display texts and the order of the entries are the same in all four.
    /// </summary>
    public class G948_ManagementHFSpindlesAssistant : ISOAssistantBase
    {
        public G948_ManagementHFSpindlesAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // All four calls build lists with identical contents, so swapping their order gives
            // the same result; all of them finish before InitializationAddAndRemoveRules, so the
            // lists are already set when it runs.
            SetStateHF1();
            SetStateHF2();
            SetStateHF3();
            SetStateHF4();
            InitializationAddAndRemoveRules(_Function, _ProgramEditor);
        }

        /// <summary>
        /// Finds the parameter whose FieldByte equals L.G(138191) and replaces its ListValues with
        /// a blank entry, then the L.G(69256)/L.G(68746) pair, then the L.G(69303)/L.G(68743) pair.
        /// </summary>
        protected void SetStateHF1()
        {
            // FirstOrDefault takes only the first match, so if several parameters share this
            // FieldByte the others keep their lists; with no match it yields null.
            AssistantParameter ListParameterSpindle = AssistantParameterList.FirstOrDefault(o => o.FieldByte == L.G(138191));
            // With no matching parameter the method returns without changing anything.
            if (ListParameterSpindle != null)
            {
                // TopSpindle refers to the found parameter, so setting its ListValues changes the
                // entry held in AssistantParameterList.
                AssistantParameter TopSpindle = ListParameterSpindle;
                List<AssistantParameterValue> LstValuesSpindle = new List<AssistantParameterValue>();

                // Added first despite its name, so paramSpindle3 with empty texts sits at index 0,
                // paramSpindle1 at index 1 and paramSpindle2 at index 2.
                AssistantParameterValue paramSpindle3 = new AssistantParameterValue();
                paramSpindle3.ShortDisplay = "";
                paramSpindle3.LongDisplay = "";
                LstValuesSpindle.Add(paramSpindle3);

                AssistantParameterValue paramSpindle1 = new AssistantParameterValue();
                paramSpindle1.ShortDisplay = L.G(69256);
                paramSpindle1.LongDisplay = L.G(68746);
                LstValuesSpindle.Add(paramSpindle1);

                AssistantParameterValue paramSpindle2 = new AssistantParameterValue();
                paramSpindle2.ShortDisplay = L.G(69303);
                paramSpindle2.LongDisplay = L.G(68743);
                LstValuesSpindle.Add(paramSpindle2);

                // A new list is made on each call, so no two parameters share a list instance, and
                // calling this again swaps in a fresh list rather than appending to the old one.
                TopSpindle.ListValues = LstValuesSpindle;
            }
        }

        /// <summary>
        /// Same steps as SetStateHF1, but for the parameter keyed by L.G(138228).
        /// </summary>
        protected void SetStateHF2()
        {
            AssistantParameter ListParameterSpindle = AssistantParameterList.FirstOrDefault(o => o.FieldByte == L.G(138228));
            if (ListParameterSpindle != null)
            {
                AssistantParameter TopSpindle = ListParameterSpindle;
                List<AssistantParameterValue> LstValuesSpindle = new List<AssistantParameterValue>();

                AssistantParameterValue paramSpindle3 = new AssistantParameterValue();
                paramSpindle3.ShortDisplay = "";
                paramSpindle3.LongDisplay = "";
                LstValuesSpindle.Add(paramSpindle3);

                AssistantParameterValue paramSpindle1 = new AssistantParameterValue();
                paramSpindle1.ShortDisplay = L.G(69256);
                paramSpindle1.LongDisplay = L.G(68746);
                LstValuesSpindle.Add(paramSpindle1);

                AssistantParameterValue paramSpindle2 = new AssistantParameterValue();
                paramSpindle2.ShortDisplay = L.G(69303);
                paramSpindle2.LongDisplay = L.G(68743);
                LstValuesSpindle.Add(paramSpindle2);

                TopSpindle.ListValues = LstValuesSpindle;
            }
        }

        /// <summary>
        /// Same steps as SetStateHF1, but for the parameter keyed by L.G(138265).
        /// </summary>
        protected void SetStateHF3()
        {
            AssistantParameter ListParameterSpindle = AssistantParameterList.FirstOrDefault(o => o.FieldByte == L.G(138265));
            if (ListParameterSpindle != null)
            {
                AssistantParameter TopSpindle = ListParameterSpindle;
                List<AssistantParameterValue> LstValuesSpindle = new List<AssistantParameterValue>();

                AssistantParameterValue paramSpindle3 = new AssistantParameterValue();
                paramSpindle3.ShortDisplay = "";
                paramSpindle3.LongDisplay = "";
                LstValuesSpindle.Add(paramSpindle3);

                AssistantParameterValue paramSpindle1 = new AssistantParameterValue();
                paramSpindle1.ShortDisplay = L.G(69256);
                paramSpindle1.LongDisplay = L.G(68746);
                LstValuesSpindle.Add(paramSpindle1);

                AssistantParameterValue paramSpindle2 = new AssistantParameterValue();
                paramSpindle2.ShortDisplay = L.G(69303);
                paramSpindle2.LongDisplay = L.G(68743);
                LstValuesSpindle.Add(paramSpindle2);

                TopSpindle.ListValues = LstValuesSpindle;
            }
        }

        /// <summary>
        /// Same steps as SetStateHF1, but for the parameter keyed by L.G(138302).
        /// </summary>
        protected void SetStateHF4()
        {
            AssistantParameter ListParameterSpindle = AssistantParameterList.FirstOrDefault(o => o.FieldByte == L.G(138302));
            if (ListParameterSpindle != null)
            {
                AssistantParameter TopSpindle = ListParameterSpindle;
                List<AssistantParameterValue> LstValuesSpindle = new List<AssistantParameterValue>();

                AssistantParameterValue paramSpindle3 = new AssistantParameterValue();
                paramSpindle3.ShortDisplay = "";
                paramSpindle3.LongDisplay = "";
                LstValuesSpindle.Add(paramSpindle3);

                AssistantParameterValue paramSpindle1 = new AssistantParameterValue();
                paramSpindle1.ShortDisplay = L.G(69256);
                paramSpindle1.LongDisplay = L.G(68746);
                LstValuesSpindle.Add(paramSpindle1);

                AssistantParameterValue paramSpindle2 = new AssistantParameterValue();
                paramSpindle2.ShortDisplay = L.G(69303);
                paramSpindle2.LongDisplay = L.G(68743);
                LstValuesSpindle.Add(paramSpindle2);

                TopSpindle.ListValues = LstValuesSpindle;
            }
        }
    }
}
