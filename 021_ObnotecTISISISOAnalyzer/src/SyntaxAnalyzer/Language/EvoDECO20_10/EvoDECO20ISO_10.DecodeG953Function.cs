/*
 * Fills a thread milling cycle object from the syntax code elements of a G953 block, then supplies
 * defaults for any parameter still unset. The keys of the element dictionary are matched against
 * resource messages, one message for each of the eight cycle properties. A matching entry's first
 * element is parsed into the property and flagged as executable. Keys that match none of the
 * messages are left untouched. After the loop, each property still lacking a value gets a default
 * looked up with the same message that names its key.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Functions;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
    public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Decodes the specific G953 thread milling cycle.
        /// </summary>
        /// <param name="_Function">Thread milling cycle object.</param>
        /// <param name="_SyntaxCodeElements">List of syntax codes.</param>
        /// <param name="_ProgramContext">The program context object.</param>
        public override void DecodeG953Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            // A direct cast, so a function of any other type throws InvalidCastException instead
            // of being skipped.
            ThreadMillingMode threadMillingFunction = (ThreadMillingMode)_Function;
            // Dictionary keys are unique, so each property is assigned at most once by this loop.
            // The order of the entries does not change the result.
            foreach (var codeBlock in _SyntaxCodeElements)
            {
                // Only the first element of each list is read, and First() throws if a matched key
                // has an empty list. Any further elements in the list are neither parsed nor
                // flagged.
                var blockCodes = codeBlock.Value;
                if (codeBlock.Key == StringResources.GetMessage(4852))
                {
                    threadMillingFunction.ReferenceDiameter = GetFunctionParameter<int>(codeBlock.Key, blockCodes.First().CharacterStream);
                    // Only the element that was actually parsed is flagged. Elements whose keys
                    // matched nothing keep their previous state.
                    blockCodes.First().BlockExecutableState = true;
                }
                else if (codeBlock.Key == StringResources.GetMessage(7801))
                {
                    threadMillingFunction.NumberOfEntrances = GetFunctionParameter<int>(codeBlock.Key, blockCodes.First().CharacterStream);
                    blockCodes.First().BlockExecutableState = true;
                }
                else if (codeBlock.Key == StringResources.GetMessage(9003))
                {
                    // Pitch is parsed as a double, like the processing offset and tapping angle;
                    // the other five properties are parsed as ints.
                    threadMillingFunction.ThreadPitch = GetFunctionParameter<double>(codeBlock.Key, blockCodes.First().CharacterStream);
                    blockCodes.First().BlockExecutableState = true;
                }
                else if (codeBlock.Key == StringResources.GetMessage(9089))
                {
                    threadMillingFunction.OffsetNumber = GetFunctionParameter<int>(codeBlock.Key, blockCodes.First().CharacterStream);
                    blockCodes.First().BlockExecutableState = true;
                }
                else if (codeBlock.Key == StringResources.GetMessage(8338))
                {
                    threadMillingFunction.ProcessingOffsetNumber = GetFunctionParameter<double>(codeBlock.Key, blockCodes.First().CharacterStream);
                    blockCodes.First().BlockExecutableState = true;
                }
                else if (codeBlock.Key == StringResources.GetMessage(1480))
                {
                    threadMillingFunction.DirectionCode = GetFunctionParameter<int>(codeBlock.Key, blockCodes.First().CharacterStream);
                    blockCodes.First().BlockExecutableState = true;
                }
                else if (codeBlock.Key == StringResources.GetMessage(9000))
                {
                    threadMillingFunction.InternalThreadFlag = GetFunctionParameter<int>(codeBlock.Key, blockCodes.First().CharacterStream);
                    blockCodes.First().BlockExecutableState = true;
                }
                else if (codeBlock.Key == StringResources.GetMessage(9101))
                {
                    threadMillingFunction.TappingAngle = GetFunctionParameter<double>(codeBlock.Key, blockCodes.First().CharacterStream);
                    blockCodes.First().BlockExecutableState = true;
                }
            }
            // Runs after the loop, so a parsed value is never replaced. A value the object already
            // held before this call is also kept. For example, if the block supplies only the
            // pitch key, ThreadPitch comes from that element and the other seven properties
            // receive defaults.
            if (!threadMillingFunction.ReferenceDiameter.HasValue)
            {
                // The int-typed properties get their defaults from
                // InstanceHolder0774.CreateDefaultToolSet. The double-typed ones use
                // InstanceHolder0745.CreateDefaultValue instead.
                threadMillingFunction.ReferenceDiameter = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4852));
            }
            if (!threadMillingFunction.NumberOfEntrances.HasValue)
            {
                threadMillingFunction.NumberOfEntrances = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(7801));
            }
            if (!threadMillingFunction.ThreadPitch.HasValue)
            {
                threadMillingFunction.ThreadPitch = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9003));
            }
            if (!threadMillingFunction.OffsetNumber.HasValue)
            {
                threadMillingFunction.OffsetNumber = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9089));
            }
            if (!threadMillingFunction.ProcessingOffsetNumber.HasValue)
            {
                threadMillingFunction.ProcessingOffsetNumber = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(8338));
            }
            if (!threadMillingFunction.DirectionCode.HasValue)
            {
                threadMillingFunction.DirectionCode = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(1480));
            }
            if (!threadMillingFunction.InternalThreadFlag.HasValue)
            {
                threadMillingFunction.InternalThreadFlag = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9000));
            }
            if (!threadMillingFunction.TappingAngle.HasValue)
            {
                // Last of the eight fallbacks. Once it has run, every property the loop can set
                // has been given a value by the code shown.
                threadMillingFunction.TappingAngle = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9101));
            }
        }

    }
}
