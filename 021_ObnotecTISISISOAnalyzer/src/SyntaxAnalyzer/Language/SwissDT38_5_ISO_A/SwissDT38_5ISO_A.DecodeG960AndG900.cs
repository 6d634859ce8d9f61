/*
 * Decodes the parameters of three cycle calls for this language. The G960 decoder reads the P, R,
 * F, Q, I, B and A addresses into an InclinedThreadMilling function and then fills in defaults for
 * any values it did not get. The two G900 decoders first set an angular format on their own
 * function types. The C2 variant also reads P into MainSpindleType, or falls back to its default.
 * Every decoder casts the incoming function to one concrete type, so the caller must pair each
 * decoder with the matching function object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
  public partial class SwissDT38_5ISO_A : ISOFanucTypeA
  {
    /// <summary>
    /// Each dictionary entry is classified only by the ByGroupIdentifier of its first element, and
    /// any group not listed below is skipped. If two entries share a group, the one enumerated last
    /// overwrites the earlier value.
    /// </summary>
    protected void DecodeG960Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
    {
      // A cast to the wrong type throws InvalidCastException before any parameter is read.
      InclinedThreadMilling thisFunction = (InclinedThreadMilling)_Function;

      #region Lectura de Codikos en el diccionario
      foreach (var element in _SyntaxCodeElements)
      {
        // First() throws InvalidOperationException on an empty list, so every value list must hold
        // at least one element.
        SyntaxAnalyserCodeElement syntaxAnalyserCodeElement = element.Value.First();
        if (syntaxAnalyserCodeElement.ByGroupIdentifier.Equals(AddressIdentifier.P))
        {
          thisFunction.StartRelativePosition = GetFunctionParameter<int>(element.Key, element.Value.First().MatchedText);
          // Flags the element as consumed by this function. The same assignment follows each
          // recognised address.
          syntaxAnalyserCodeElement.ProgramModalOptionSet = true;
        }
        else if (syntaxAnalyserCodeElement.ByGroupIdentifier.Equals(AddressIdentifier.R))
        {
          thisFunction.RulletRadius = GetFunctionParameter<double>(element.Key, element.Value.First().MatchedText);
          syntaxAnalyserCodeElement.ProgramModalOptionSet = true;
        }
        else if (syntaxAnalyserCodeElement.ByGroupIdentifier.Equals(AddressIdentifier.F))
        {
          thisFunction.Pitch = GetFunctionParameter<double>(element.Key, element.Value.First().MatchedText);
          syntaxAnalyserCodeElement.ProgramModalOptionSet = true;
        }
        else if (syntaxAnalyserCodeElement.ByGroupIdentifier.Equals(AddressIdentifier.Q))
        {
          thisFunction.TilltAngle = GetFunctionParameter<int>(element.Key, element.Value.First().MatchedText);
          syntaxAnalyserCodeElement.ProgramModalOptionSet = true;
        }
        else if (syntaxAnalyserCodeElement.ByGroupIdentifier.Equals(AddressIdentifier.I))
        {
          thisFunction.InternalExternalType = GetFunctionParameter<int>(element.Key, element.Value.First().MatchedText);
          syntaxAnalyserCodeElement.ProgramModalOptionSet = true;
        }
        else if (syntaxAnalyserCodeElement.ByGroupIdentifier.Equals(AddressIdentifier.B))
        {
          thisFunction.ReturnInitialPosition = GetFunctionParameter<double>(element.Key, element.Value.First().MatchedText);
          syntaxAnalyserCodeElement.ProgramModalOptionSet = true;
        }
        else if (syntaxAnalyserCodeElement.ByGroupIdentifier.Equals(AddressIdentifier.A))
        {
          thisFunction.StartPositionAngle = GetFunctionParameter<double>(element.Key, element.Value.First().MatchedText);
          syntaxAnalyserCodeElement.ProgramModalOptionSet = true;
        }
      }
      #endregion
      #region Colocamos codigos por defecto en las variables que no se hayan pasado.
      // Defaults depend on the function's CommandSet flags rather than on the values themselves.
      // Each default is written only when its flag is still false after the loop.
      if (!thisFunction.StartRelativePositionCommandSet)
      {
        thisFunction.StartRelativePosition = DefaultCodes.Codes[AddressIdentifier.P];
      }
      if (!thisFunction.RulletRadiusCommandSet)
      {
        thisFunction.RulletRadius = DefaultCodes.Codes[AddressIdentifier.R];
      }
      if (!thisFunction.PitchCommandSet)
      {
        thisFunction.Pitch = DefaultCodes.Codes[AddressIdentifier.F];
      }
      if (!thisFunction.TilltAngleCommandSet)
      {
        thisFunction.TilltAngle = DefaultCodes.Codes[AddressIdentifier.Q];
      }
      if (!thisFunction.InternalExternalTypeCommandSet)
      {
        thisFunction.InternalExternalType = DefaultCodes.Codes[AddressIdentifier.I];
      }
      if (!thisFunction.ReturnInitialPositionCommandSet)
      {
        thisFunction.ReturnInitialPosition = DefaultCodes.Codes[AddressIdentifier.B];
      }
      if (!thisFunction.StartPositionAngleCommandSet)
      {
        thisFunction.StartPositionAngle = DefaultCodes.Codes[AddressIdentifier.A];
      }
      #endregion
    }

    /// <summary>
    /// Sets only the angular format on a ProgramInitialisationCuttingC1 and reads no addresses.
    /// </summary>
    public void DecodeG900C1Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
    {
      ProgramInitialisationCuttingC1 thisFunction = (ProgramInitialisationCuttingC1)_Function;
      thisFunction.SetAngularFormat(49404);
    }

    public void DecodeG900C2Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
    {
      ProgramInitialisationCounterSpindleChannel thisFunction = (ProgramInitialisationCounterSpindleChannel)_Function;
      // The format is set before parsing, so it applies even when the dictionary holds no P entry.
      thisFunction.SetAngularFormat(49408);

      #region Lectura de Codikos en el diccionario
      foreach (var element in _SyntaxCodeElements)
      {
        SyntaxAnalyserCodeElement syntaxAnalyserCodeElement = element.Value.First();
        // P is the only address this decoder reads. For example, if the entries contain only an F
        // group, nothing is assigned here, MainSpindleType stays null, and the default for P is
        // used below.
        if (syntaxAnalyserCodeElement.ByGroupIdentifier.Equals(AddressIdentifier.P))
        {
          thisFunction.MainSpindleType = GetFunctionParameter<int>(element.Key, element.Value.First().MatchedText);
          syntaxAnalyserCodeElement.ProgramModalOptionSet = true;
        }
      }
      #endregion
      #region Colocamos codigos por defecto en las variables que no se hayan pasado.
      // The default is written only when the loop read no P. Otherwise the P value read above is
      // kept.
      if (thisFunction.MainSpindleType == null)
      {
        thisFunction.MainSpindleType = DefaultCodes.Codes[AddressIdentifier.P];
      }
      #endregion
    }
  }
}
