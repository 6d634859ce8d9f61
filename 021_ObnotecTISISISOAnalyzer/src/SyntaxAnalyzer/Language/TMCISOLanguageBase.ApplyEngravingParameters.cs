/*
 * Copies the values of an engraving cycle's arguments from syntax-analysed code into the cycle and
 * marks the code elements they came from. The one method walks a dictionary of element lists keyed
 * by argument name and tests each key against forty names fetched from StringResources. On a match
 * it reads the value through GetFunctionParameter as an int or a double, hands it to
 * ParameterSetter under that same name, and sets a flag on the group's first element from an
 * EmbeddedDataReader entry. Keys that match none of the names are passed over.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    using System.Collections.Generic;
    using System.Linq;
    using Singletons;
    using Obnotec.TISIS.ISOAnalyzer.Cycles;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;


    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        /// <summary>
        ///   Passes the parameters of an alphabetical engraving cycle found in the
        ///   grouped code elements on to the cycle and flags the elements they came from.
        /// </summary>
        private void ApplyEngravingParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> groupedSyntaxAnalyserCodeElements, ProgramContext programContext)
        {
            // The direct cast assumes the caller only sends G974_PP_AlphabeticalEngraving
            // functions here. Any other IInterpretableFunction makes it throw InvalidCastException
            // before a single parameter is set.
            var alphabeticalCycle = (G974_PP_AlphabeticalEngraving)function;
            // Each key occurs once in the dictionary, so no group is visited twice within one
            // call, and each visit reaches at most one branch below.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> syntaxAnalyserCodeElement in groupedSyntaxAnalyserCodeElements)
            {
                // The whole list goes to GetFunctionParameter, while only its first entry is
                // wrapped and flagged. Each group must therefore hold at least one element, or
                // First throws InvalidOperationException in whichever branch matches.
                var elements = syntaxAnalyserCodeElement.Value;
                // Keys are compared with C# string equality, which is ordinal and case-sensitive.
                // A key that differs from the resource text only in case or spacing falls through
                // every branch and is ignored.
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(4852))
                {
                    // The resource text serves both as the dictionary key matched above and as the
                    // parameter name passed to ParameterSetter, so the key and the cycle parameter
                    // it feeds share one spelling. Here the value is read as int.
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(4852), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    // Only the first element of the group is flagged. The flag is true when the
                    // EmbeddedDataReader entry read here is nonzero and false when it is zero, so
                    // the entry decides it and the parsed value plays no part.
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23192) != 0);
                    // continue skips the remaining comparisons once a key has matched. Without it
                    // the later tests would still run, and only a repeated resource text could
                    // make a second branch match and set a parameter twice.
                    continue;
                }
                // From here through the branch testing 9742, the message ids rise by five and the
                // reader entries by four from one branch to the next, and every value is read as
                // int. When inserting or removing a branch, keep each name paired with its own
                // reader entry inside the same block.
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9617))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9617), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23196) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9622))
                {
                    // Like every branch, this one fetches the same message id in two places. Both
                    // must stay on the same id, or the key test and the parameter name written to
                    // the cycle would disagree.
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9622), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23200) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9627))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9627), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23204) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9632))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9632), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    // The flag comes from a fixed reader entry and not from the parsed number. A
                    // parameter value of zero still leaves the flag however that entry sets it.
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23208) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9637))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9637), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23212) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9642))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9642), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23216) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9647))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9647), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23220) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9652))
                {
                    // Elements after the first in this group take part only through the list given
                    // to GetFunctionParameter. None of them is wrapped or flagged here.
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9652), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23224) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9657))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9657), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23228) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9662))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9662), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23232) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9667))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9667), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23236) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9672))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9672), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23240) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9677))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9677), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    // GetFunctionParameter is called on this instance, so it can draw on state
                    // from the language class, while ParameterSetter and BothHolder63 are reached
                    // statically.
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23244) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9682))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9682), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23248) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9687))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9687), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23252) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9692))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9692), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23256) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9697))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9697), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23260) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9702))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9702), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23264) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9707))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9707), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    // The wrapper is built from the first element on each call. A group whose
                    // first element differs from the one holding the value still passes that first
                    // element as the wrapped argument.
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23268) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9712))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9712), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23272) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9717))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9717), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23276) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9722))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9722), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23280) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9727))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9727), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23284) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9732))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9732), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23288) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9737))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9737), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23292) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9742))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9742), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23296) != 0);
                    // This is the last branch of the consecutive int-valued run. The tests that
                    // follow use scattered message ids and switch between int and double per name.
                    continue;
                }
                // The name comes from outside the consecutive id run, but the handling is the
                // same: an int value and the next reader entry in sequence.
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(4855), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23300) != 0);
                    continue;
                }
                // This is the first name whose value is read as a double. The type argument of
                // GetFunctionParameter is chosen per name, so moving a name between the int and
                // double forms changes the type the cycle receives.
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(2876))
                {
                    // Example: a key equal to message 2876 holding two elements passes the
                    // two-element list plus a wrapper of its first element. A double comes back
                    // and is stored under that name. The next statement flags only the first
                    // element from entry 23304, and the second element is neither wrapped nor
                    // flagged.
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(2876), this.GetFunctionParameter<double>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23304) != 0);
                    continue;
                }
                // This name reads an int although it sits among double-valued names. The type is
                // fixed per name, not by position in the chain.
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9000))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9000), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23308) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9089))
                {
                    // The value is read as a double, as with the name two branches up. Its flag
                    // entry continues the same step of four as the int branches.
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9089), this.GetFunctionParameter<double>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23312) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(8338))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(8338), this.GetFunctionParameter<double>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23316) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9074))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9074), this.GetFunctionParameter<double>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23320) != 0);
                    continue;
                }
                // This is another int-valued name between double-valued ones. Check the type
                // argument, not the neighbouring branches, when editing this stretch.
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9080))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9080), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23324) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9086))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9086), this.GetFunctionParameter<double>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23328) != 0);
                    continue;
                }
                // The value is read as int. The three branches that follow all read doubles.
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(7801))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(7801), this.GetFunctionParameter<int>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23332) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(9614))
                {
                    // The value is read as a double. The two-call pattern is the same as
                    // everywhere else, so its reader entry alone separates its flag from its
                    // neighbours'.
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(9614), this.GetFunctionParameter<double>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23336) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(2879))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(2879), this.GetFunctionParameter<double>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23340) != 0);
                    continue;
                }
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(2873))
                {
                    // This double-valued name has a message id just below the one tested at the
                    // first double branch. Id order and test order differ, so search by id rather
                    // than by position.
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(2873), this.GetFunctionParameter<double>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23344) != 0);
                    continue;
                }
                // This is the last name tested. A key that also fails here leaves the loop body
                // with no parameter set on the cycle and no flag changed on its elements.
                if (syntaxAnalyserCodeElement.Key == StringResources.GetMessage(3165))
                {
                    // As in every branch, the parameter is written before the flag is set. The
                    // flag for this name comes from entry 23348, the last in the sequence of
                    // reader entries used here.
                    ParameterSetter.SetParameter(DateRange.AsCycle(alphabeticalCycle), StringResources.GetMessage(3165), this.GetFunctionParameter<double>(elements, ParameterValueWrapper.Wrap(elements.First())));
                    BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(23348) != 0);
                    continue;
                }
            }
        }
    }
}
