/*
 * Extends the Swiss-machine language with the function tables used by a two-channel setup. Each
 * table override first takes the dictionaries built by the base method, then adds entries keyed by
 * strings from StringResources.GetMessage. Entries already registered by the base are kept, and a
 * repeated key in the same dictionary makes Dictionary.Add throw an ArgumentException. G aux and M
 * aux entries go into each channel from 1 to _NbChannel, while G main entries go into the
 * OneChannel and TwoChannels buckets. M70xTreatment maps a three-code M70/M71 group onto the same
 * M function types that the M aux table registers, or returns null.
 */
using System;
using System.Collections.Generic;

using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCMachineLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage
{
    public partial class TMCISOLanguageSwissMachine2Channel : TMCISOLanguageSwissMachine
    {
        #region Constructors

        /// <summary>
        /// Adds no state of its own; both arguments go straight to the base constructor.
        /// </summary>
        public TMCISOLanguageSwissMachine2Channel(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Appends the spindle-channel initialisation entry to every channel from 1 to _NbChannel
        /// in the dictionaries the base returned.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> oFunctionsSinglePerChannel = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

            Dictionary<string, IInterpretableFunction> oFunctionsSingle = new Dictionary<string, IInterpretableFunction>();
            // This instance is created once, so every channel's dictionary ends up referring to
            // the same function object.
            oFunctionsSingle.Add(StringResources.GetMessage(8397), new ProgramInitialisationCounterSpindleChannel());
           
            for (int i = 1; i <= _NbChannel; i++)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> oKeyValue in oFunctionsSingle)
                {
                    // The indexer needs the base result to already hold key i, or it throws
                    // KeyNotFoundException; unlike the M aux method, no channel entry is created
                    // here when one is missing.
                    oFunctionsSinglePerChannel[i].Add(oKeyValue);
                }


            }

            return oFunctionsSinglePerChannel;
        }

        /// <summary>
        /// Here the outer key is a FunctionsPerChannel value rather than a channel number, so the
        /// entries go into two buckets and are not repeated per channel.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            Dictionary<int, Dictionary<string, IInterpretableFunction>> oFunctionsPerChannel = base.GetLanguageSpecificGMainFunctions(_NbChannel);

       
            // The two maps reuse some keys, such as messages 8450 and 12605, with different
            // function types. This does not clash because each map fills a different bucket.
            Dictionary<string, IInterpretableFunction> oFunctions = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> oFunctionsSingle = new Dictionary<string, IInterpretableFunction>();

            oFunctions.Add(StringResources.GetMessage(12584), new G600C2Function());
            oFunctions.Add(StringResources.GetMessage(8450), new G12C2Function());
            oFunctions.Add(StringResources.GetMessage(8492), new G23C2Function());
            oFunctions.Add(StringResources.GetMessage(12591), new G966C2Function());
            oFunctions.Add(StringResources.GetMessage(12598), new G983C2Function());
            oFunctions.Add(StringResources.GetMessage(12605), new G610C2Function());
            oFunctions.Add(StringResources.GetMessage(12577), new G1C2Function());

            oFunctionsSingle.Add(StringResources.GetMessage(8450), new G12Function());
            oFunctionsSingle.Add(StringResources.GetMessage(11900), new G321Function());
            oFunctionsSingle.Add(StringResources.GetMessage(12605), new G610C2FunctionSingle());
            oFunctionsSingle.Add(StringResources.GetMessage(12577), new G1C2Function());
            oFunctionsSingle.Add(StringResources.GetMessage(12563), new G1C2SpindleFunctionSingle());

            // Although it is added after the second map is filled, this entry still belongs to the
            // OneChannel bucket.
            oFunctions.Add(StringResources.GetMessage(8649), new G48C2Function());



            foreach (KeyValuePair<string, IInterpretableFunction> oKeyValue in oFunctions)
            {
                // Needs the base to have created the OneChannel bucket, and throws if the base
                // already put one of these keys there.
                oFunctionsPerChannel[(int)FunctionsPerChannel.OneChannel].Add(oKeyValue.Key, oKeyValue.Value);
            }

            foreach (KeyValuePair<string, IInterpretableFunction> oKeyValue in oFunctionsSingle)
            {                
                   // The TwoChannels bucket follows the same rules as the OneChannel bucket: it
                   // must exist, and its keys must not repeat.
                   oFunctionsPerChannel[(int)FunctionsPerChannel.TwoChannels].Add(oKeyValue.Key, oKeyValue.Value);                
            }

            return oFunctionsPerChannel;
        }

        /// <summary>
        /// Registers the six M functions that M70xTreatment can also return, for every channel from
        /// 1 to _NbChannel.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> oFunctionsSinglePerChannel = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            Dictionary<string, IInterpretableFunction> oFunctionsSingle = new Dictionary<string, IInterpretableFunction>();
            oFunctionsSingle.Add(StringResources.GetMessage(12612), new M451Function());
            oFunctionsSingle.Add(StringResources.GetMessage(8349), new M18Function());
            oFunctionsSingle.Add(StringResources.GetMessage(12619), new M152Function());
            oFunctionsSingle.Add(StringResources.GetMessage(12626), new M159Function());
            oFunctionsSingle.Add(StringResources.GetMessage(12633), new M166Function());
            oFunctionsSingle.Add(StringResources.GetMessage(12640), new M173Function());
            
            for (int i = 1; i <= _NbChannel; i++)
            {
                // A channel the base already filled has the six pairs appended to its own
                // dictionary.
                if (oFunctionsSinglePerChannel.ContainsKey(i))
                {
                    foreach (KeyValuePair<string, IInterpretableFunction> oKeyValue in oFunctionsSingle)
                    {
                        oFunctionsSinglePerChannel[i].Add(oKeyValue);
                    }
                }
                else
                {
                    // A missing channel receives the local dictionary object itself, so all such
                    // channels share one instance. For example, with base entries only for channel
                    // 1 and _NbChannel equal to 2, channel 1 gets six appended pairs and channel 2
                    // gets oFunctionsSingle.
                    oFunctionsSinglePerChannel.Add(i, oFunctionsSingle);
                }
            }

            return oFunctionsSinglePerChannel;
        }

        /// <summary>
        /// Links function types to the delegates that decode them. The spindle-channel type
        /// registered in the G aux table is decoded by DecodeG900C2Function.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, FunctionDecoder> oFunctionDecoders = base.GetLanguageSpecificFunctionDecoders();

            oFunctionDecoders.Add(typeof(ProgramInitialisationCounterSpindleChannel), DecodeG900C2Function);
            oFunctionDecoders.Add(typeof(InputOutputStateReading), DecodeG990Function);

            return oFunctionDecoders;
        }

        /// <summary>
        /// Expects exactly three codes, read in order as output type, number and statement. Any
        /// other count, or any argument that does not convert to an integer, returns null at once.
        /// </summary>
        protected override IInterpretableFunction M70xTreatment(List<CodeElement> _MCodes, int _Channel)
        {
            int _OutputType;
            int _No;
            int _Statement;
            IInterpretableFunction oMFunction = null;
            if (_MCodes.Count == 3)
            {
                if (!ConversionMethods.ToInteger(_MCodes[0].Argument, out _OutputType))
                    return null;

                if (!ConversionMethods.ToInteger(_MCodes[1].Argument, out _No))
                    return null;

                if (!ConversionMethods.ToInteger(_MCodes[2].Argument, out _Statement))
                    return null;

                // Only output types 70 and 71 go further. The number must fall between 1 and 27
                // inclusive.
                if (_OutputType == 70 || _OutputType == 71)
                {
                    if (_No >= 1 && _No <= 27)
                    {
                        // This filter lets only states 0, 1 and 2 reach the switch, so a branch below
                        // is taken only when its state is 0, 1 or 2.
                        if (_Statement == 0 || _Statement == 1 || _Statement == 2)
                        {
                            switch(_OutputType)
                            {
                                case 70:
                                    {
                                        // With output 70, the number and statement pick one M
                                        // function. For example, arguments 70, 2, 1 give
                                        // M152Function and 70, 1, 2 give M451Function, while 70,
                                        // 10, 0 matches no branch and leaves null.
                                        if (_No == 1 && _Statement == 2)
                                        {
                                            oMFunction = new M451Function();                                           
                                        }
                                        else if (_No == 1 && _Statement == 0)
                                        {
                                            oMFunction = new M18Function();                                        
                                        }

                                        else if (_No == 2 && _Statement == 1)
                                        {
                                            oMFunction = new M152Function();
                                        }

                                        else if (_No == 3 && _Statement == 0)
                                        {
                                            oMFunction = new M159Function();                                        
                                        }

                                        else if (_No == 4 && _Statement == 1)
                                        {
                                            oMFunction = new M166Function();                                        
                                        }

                                        else if (_No == 5 && _Statement == 0)
                                        {
                                            oMFunction = new M173Function();                                        
                                        }

                                        break;
                                    }


                                case 71:
                                    {
                                        // Output 71 reacts only to number 27. Statements 2 and 0
                                        // get their functions from factory methods instead of from
                                        // a constructor.
                                        if (_No == 27 && _Statement == 2)
                                        {
                                            oMFunction = SelfHolder049.CreateToolRadiusFunction();
                                        }
                                        else if (_No == 27 && _Statement == 0)
                                        {
                                            oMFunction = InstanceHolder1014.CreateWorkOffsetFunction();
                                        }
                                                    
                                        break;
                                    }


                            }
                        }
                    }
                }
            }
            // Null here means the group matched no supported combination, even when every argument
            // was a valid integer.
            return oMFunction;
        }

        #endregion
    }
}
