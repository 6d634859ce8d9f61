/*
 * Decodes three functions for the SwissDT13S_ISO_A dialect: a PositionCutting function (G911), an
 * InitialCutting function and a PartFeeding function, each passed in as an IInterpretableFunction
 * together with its parsed code elements grouped by parameter name. Each decoder casts the
 * function to its concrete type and stamps it with a value from EmbeddedDataReader. It then walks
 * the parameter dictionary, converts the first code element of each key that matches a string
 * resource, writes the result onto the function through a Singletons setter and flags that code
 * element. A closing pass writes defaults through the same setters, built from the same resource
 * keys.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A {
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA {

        #region ISO Functions
        /// <summary>
        /// Decodes the G911 function, which takes only one recognised parameter, converted as a
        /// double. Any other keys in the dictionary are passed over without effect.
        /// </summary>
        protected void DecodeG911Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
            #region Parameters
            // Throws InvalidCastException if the caller routes any function type other than
            // PositionCutting here.
            var positionCutting_Function = (PositionCutting)_Function;
            #endregion

            // Runs on every call, whatever parameters are present, so the function is stamped even
            // when the dictionary is empty.
            Singletons.InstanceHolder100.Set(positionCutting_Function, Singletons.EmbeddedDataReader.GetInt(56168));

            #region Decode syntax
            // Dictionary enumeration order decides the result if more than one key compares equal
            // to the resource name: the later entry overwrites the earlier one.
            foreach (var _Parameter in _SyntaxCodeElements) {
                if (Singletons.InstanceHolder992.AreEqual(_Parameter.Key, Singletons.StringResources.GetMessage(4852))) {
                    // Only the first code element of the list is read, and any further elements
                    // are ignored; an empty list makes First throw InvalidOperationException.
                    Singletons.InstanceHolder0896.Set(positionCutting_Function, this.GetFunctionParameter<double>(_Parameter.Key, Singletons.ParameterValueWrapper.Wrap(_Parameter.Value.First())));
                    // The flag goes onto the same code element that supplied the value, and its
                    // boolean comes from comparing an embedded integer with zero, giving a
                    // separate constant for each parameter branch.
                    Singletons.BothHolder63.SetFlag(_Parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56172) != 0);
                }
            }
            #endregion

            #region Pending parameters as default values
            // The value passed to Negate comes from a getter singleton other than the setter used
            // above. When Negate returns false, the value is replaced by a default from
            // InstanceHolder0745.CreateDefaultValue for the same resource key, even if the loop
            // already set one.
            if (!Singletons.SelfHolder0052.Negate(Singletons.InstanceHolder483.Get(positionCutting_Function)))
                Singletons.InstanceHolder0896.Set(positionCutting_Function, Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.GetMessage(4852)));
            #endregion
        }
        #endregion

        #region INITIAL CUTTING FUNCTION
        /// <summary>
        /// Initial cutting function
        /// </summary>
        private void DecodeInitialCutting(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
            // Throws InvalidCastException if _Function is not an InitialCutting.
            var initialCutting_Function = (TMCISOLanguageBase.InitialCutting)_Function;
            // Like the G911 stamp, this is set before any parameter is inspected and does not
            // depend on the input.
            Singletons.InstanceHolder0854.Set(initialCutting_Function, Singletons.EmbeddedDataReader.GetInt(56148));
            foreach (var _Parameter in _SyntaxCodeElements) {
                // The else-if chain lets each dictionary entry fill at most one parameter, tested
                // in the order shown; keys matching none of the four resources are ignored.
                if (Singletons.InstanceHolder992.AreEqual(_Parameter.Key, Singletons.StringResources.GetMessage(4852))) {
                    // All four parameters of this function are read as int, unlike the double
                    // values of G911.
                    Singletons.SelfInstanceHolder011.Set(initialCutting_Function, this.GetFunctionParameter<int>(_Parameter.Key, Singletons.ParameterValueWrapper.Wrap(_Parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(_Parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56152) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(_Parameter.Key, Singletons.StringResources.GetMessage(4855))) {
                    // The same pattern as above: the first element is converted, stored and
                    // flagged with its own embedded constant.
                    Singletons.Elder.Set(initialCutting_Function, this.GetFunctionParameter<int>(_Parameter.Key, Singletons.ParameterValueWrapper.Wrap(_Parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(_Parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56156) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(_Parameter.Key, Singletons.StringResources.GetMessage(2876))) {
                    Singletons.InstanceHolder146.Set(initialCutting_Function, this.GetFunctionParameter<int>(_Parameter.Key, Singletons.ParameterValueWrapper.Wrap(_Parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(_Parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56160) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(_Parameter.Key, Singletons.StringResources.GetMessage(9000))) {
                    Singletons.InstanceHolder1166.Set(initialCutting_Function, this.GetFunctionParameter<int>(_Parameter.Key, Singletons.ParameterValueWrapper.Wrap(_Parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(_Parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56164) != 0);
                }
            }
            #region Pending parameters as default values
            // Each of the four checks reads through its own getter and, when Negate returns false,
            // writes a default from InstanceHolder0774.CreateDefaultToolSet to the matching setter
            // from the loop. The int parameters in this file get their defaults from this factory,
            // not from CreateDefaultValue.
            if (!Singletons.SelfHolder0052.Negate(Singletons.StaticHolder075.Get(initialCutting_Function)))
                Singletons.SelfInstanceHolder011.Set(initialCutting_Function, Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.GetMessage(4852)));
            if (!Singletons.SelfHolder0052.Negate(Singletons.InstanceHolder107.Get(initialCutting_Function)))
                Singletons.Elder.Set(initialCutting_Function, Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.GetMessage(4855)));
            if (!Singletons.SelfHolder0052.Negate(Singletons.SingletonHolder88.Get(initialCutting_Function)))
                Singletons.InstanceHolder146.Set(initialCutting_Function, Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.GetMessage(2876)));
            if (!Singletons.SelfHolder0052.Negate(Singletons.Harbor2.Get(initialCutting_Function)))
                Singletons.InstanceHolder1166.Set(initialCutting_Function, Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.GetMessage(9000)));
            #endregion
        }
        #endregion
        #region PART FEEDING FUNCTION
        /// <summary>
        /// Part Feeding function
        /// </summary>
        private void DecodePartFeeding(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
            // Throws InvalidCastException if _Function is not a PartFeeding.
            var partFeeding_Function = (TMCISOLanguageBase.PartFeeding)_Function;
            Singletons.InstanceHolder0482.Set(partFeeding_Function, Singletons.EmbeddedDataReader.GetInt(56176));
            foreach (var _Parameter in _SyntaxCodeElements) {
                // Mixes types: the first, second and fourth keys convert to double, and the key
                // matching resource 2876 converts to int.
                if (Singletons.InstanceHolder992.AreEqual(_Parameter.Key, Singletons.StringResources.GetMessage(4852))) {
                    Singletons.InstanceHolder0718.Set(partFeeding_Function, this.GetFunctionParameter<double>(_Parameter.Key, Singletons.ParameterValueWrapper.Wrap(_Parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(_Parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56180) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(_Parameter.Key, Singletons.StringResources.GetMessage(4855))) {
                    // Shares resource key 4855 with the second InitialCutting parameter but stores
                    // a double here.
                    Singletons.PartFeedPositionSetter.Set(partFeeding_Function, this.GetFunctionParameter<double>(_Parameter.Key, Singletons.ParameterValueWrapper.Wrap(_Parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(_Parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56184) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(_Parameter.Key, Singletons.StringResources.GetMessage(2876))) {
                    // The single int parameter of this function, matching the int handling that
                    // resource 2876 also gets in InitialCutting.
                    Singletons.SingletonHolder0373.Set(partFeeding_Function, this.GetFunctionParameter<int>(_Parameter.Key, Singletons.ParameterValueWrapper.Wrap(_Parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(_Parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56188) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(_Parameter.Key, Singletons.StringResources.GetMessage(3165))) {
                    // Resource 3165 appears only in this decoder.
                    Singletons.SingletonHolder015.Set(partFeeding_Function, this.GetFunctionParameter<double>(_Parameter.Key, Singletons.ParameterValueWrapper.Wrap(_Parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(_Parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56192) != 0);
                }
            }
            #region Pending parameters as default values
            // The defaults follow the types chosen in the loop. The double parameters use
            // InstanceHolder0745.CreateDefaultValue and the int parameter uses
            // InstanceHolder0774.CreateDefaultToolSet.
            if (!Singletons.SelfHolder0052.Negate(Singletons.LoginForm.Get(partFeeding_Function)))
                Singletons.InstanceHolder0718.Set(partFeeding_Function, Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.GetMessage(4852)));
            if (!Singletons.SelfHolder0052.Negate(Singletons.InstanceHolder059.Get(partFeeding_Function)))
                Singletons.PartFeedPositionSetter.Set(partFeeding_Function, Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.GetMessage(4855)));
            // The int parameter, so its default comes from CreateDefaultToolSet, matching the int
            // conversion in the loop.
            if (!Singletons.SelfHolder0052.Negate(Singletons.InstanceHolder994.Get(partFeeding_Function)))
                Singletons.SingletonHolder0373.Set(partFeeding_Function, Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.GetMessage(2876)));
            // This last check covers the resource 3165 parameter; after it, every parameter of
            // this function has gone through both the loop and the default pass.
            if (!Singletons.SelfHolder0052.Negate(Singletons.SelfHolder0712.Get(partFeeding_Function)))
                Singletons.SingletonHolder015.Set(partFeeding_Function, Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.GetMessage(3165)));
            #endregion
        }
        #endregion
    }
}
