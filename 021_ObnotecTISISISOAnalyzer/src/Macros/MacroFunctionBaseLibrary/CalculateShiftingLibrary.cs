/*
 * Static macro functions that compute Z positions, Z excesses and a per-part material quantity for
 * one interpretation context. Each method reads constants from EmbeddedDataReader at fixed offsets
 * and passes them, with _InterpretationData, to QueueHolder.Evaluate. It then combines the results
 * by plain sums or by choosing a branch on an evaluated selector. The class holds no fields and no
 * method here calls another, so the methods can be called in any order. Several of them share the
 * Holder59 and Holder109 terms. ZGeometryCutterSideBarloader instead resolves a tool entry and a Z
 * axis register for the selected machine's channel.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBaseLibrary
{
    using ISIS.ISOAnalyzer.Data.MachineStructure;
    using Interpreter.Data;
    using Singletons;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    public static class CalculateShiftingLibrary
    {
        /// <summary>
        /// Returns Holder59 plus a feeding excess. Which terms are added depends on the evaluated
        /// TransferType, and one more term is added when a second evaluated flag matches.
        /// </summary>
        public static Double PositionZ1AfterLastFeeding(InterpretationDataGeneral _InterpretationData)
        {
            Double returnValue;
            // Every QueueHolder.Evaluate call takes the context, an int, a double and two
            // booleans, where each boolean is true when its embedded int is nonzero. In the nested
            // calls, the inner Evaluate result becomes the double argument of the outer call.
            Double additionnalFeedingExcess = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83088), EmbeddedDataReader.GetDouble(83092), EmbeddedDataReader.GetInt(83100) != 0, EmbeddedDataReader.GetInt(83104) != 0);
            Double additionnalFeedingExcessStart = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83108), QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83112), EmbeddedDataReader.GetDouble(83116), EmbeddedDataReader.GetInt(83124) != 0, EmbeddedDataReader.GetInt(83128) != 0), EmbeddedDataReader.GetInt(83132) != 0, EmbeddedDataReader.GetInt(83136) != 0);
            Double ZShiftIfGripper2Sorting = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83140), QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83144), EmbeddedDataReader.GetDouble(83148), EmbeddedDataReader.GetInt(83156) != 0, EmbeddedDataReader.GetInt(83160) != 0), EmbeddedDataReader.GetInt(83164) != 0, EmbeddedDataReader.GetInt(83168) != 0);
            Double ZShiftIfGripper2SortingStart = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83172), QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83176), EmbeddedDataReader.GetDouble(83180), EmbeddedDataReader.GetInt(83188) != 0, EmbeddedDataReader.GetInt(83192) != 0), EmbeddedDataReader.GetInt(83196) != 0, EmbeddedDataReader.GetInt(83200) != 0);
            QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83204), QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83208), EmbeddedDataReader.GetDouble(83212), EmbeddedDataReader.GetInt(83220) != 0, EmbeddedDataReader.GetInt(83224) != 0), EmbeddedDataReader.GetInt(83228) != 0, EmbeddedDataReader.GetInt(83232) != 0);
            // Unlike the other terms, feedingFactor is read directly from embedded data and is not
            // evaluated against the context.
            Int32 feedingFactor = EmbeddedDataReader.GetInt(83236);
            // Casting to Int32 drops the fraction toward zero before the comparison, so an
            // evaluated 2.9 is compared as 2.
            Int32 TransferType = ((Int32)QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83240), EmbeddedDataReader.GetDouble(83244), EmbeddedDataReader.GetInt(83252) != 0, EmbeddedDataReader.GetInt(83256) != 0));
            Double ZDeviationOfTailStock = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83260), EmbeddedDataReader.GetDouble(83264), EmbeddedDataReader.GetInt(83272) != 0, EmbeddedDataReader.GetInt(83276) != 0);
            if( TransferType == EmbeddedDataReader.GetInt(83280) )
            {
                // In the matching transfer type, the result scales Holder109 by feedingFactor and
                // ignores the gripper-2 shifts, the tailstock deviation and
                // additionnalFeedingExcess. For example, with Holder59 10, start excess 1,
                // Holder109 5 and factor 3, the result is 10 + 1 + 15 = 26.
                returnValue = Holder59.Invoke(_InterpretationData) + additionnalFeedingExcessStart + Holder109.Invoke(_InterpretationData) * feedingFactor;
            }
            else
            {
                // In every other transfer type, the result adds both feeding excesses, both
                // gripper-2 sorting shifts and the tailstock deviation to Holder59.
                returnValue = Holder59.Invoke(_InterpretationData) + additionnalFeedingExcessStart + additionnalFeedingExcess + ZShiftIfGripper2Sorting + ZShiftIfGripper2SortingStart + ZDeviationOfTailStock;
            }
            if( ((Int32)QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83284), EmbeddedDataReader.GetDouble(83288), EmbeddedDataReader.GetInt(83296) != 0, EmbeddedDataReader.GetInt(83300) != 0)) == EmbeddedDataReader.GetInt(83304) )
            {
                // FieldHolder is added on top of whichever branch was taken above.
                returnValue += FieldHolder.Invoke(_InterpretationData);
            }
            return returnValue;
        }
        /// <summary>
        /// Returns the value evaluated for the guidebush type. If no branch matches, it returns the
        /// embedded default read first.
        /// </summary>
        public static Double MiniPositionZ1AccordingToGuidebush(InterpretationDataGeneral _InterpretationData)
        {
            Double returnValue = EmbeddedDataReader.GetDouble(83308);
            Int32 _TypeOfGuidebush = ((Int32)QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83316), EmbeddedDataReader.GetDouble(83320), EmbeddedDataReader.GetInt(83328) != 0, EmbeddedDataReader.GetInt(83332) != 0));
            // The first branch compares against the literal 0, and the others compare against
            // embedded ints. Branches are tested in order, so if two embedded values are equal,
            // only the earlier branch can ever be taken.
            if( _TypeOfGuidebush == 0 )
            {
                returnValue = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83336), EmbeddedDataReader.GetDouble(83340), EmbeddedDataReader.GetInt(83348) != 0, EmbeddedDataReader.GetInt(83352) != 0);
            }
            else if( _TypeOfGuidebush == EmbeddedDataReader.GetInt(83356) )
            {
                returnValue = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83360), EmbeddedDataReader.GetDouble(83364), EmbeddedDataReader.GetInt(83372) != 0, EmbeddedDataReader.GetInt(83376) != 0);
            }
            else if( _TypeOfGuidebush == EmbeddedDataReader.GetInt(83380) )
            {
                returnValue = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83384), EmbeddedDataReader.GetDouble(83388), EmbeddedDataReader.GetInt(83396) != 0, EmbeddedDataReader.GetInt(83400) != 0);
            }
            else if( _TypeOfGuidebush == EmbeddedDataReader.GetInt(83404) )
            {
                // This test compares two doubles for exact equality. An evaluated value that
                // differs only by a rounding error therefore falls to the else branch.
                if( QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83408), EmbeddedDataReader.GetDouble(83412), EmbeddedDataReader.GetInt(83420) != 0, EmbeddedDataReader.GetInt(83424) != 0) == EmbeddedDataReader.GetDouble(83428) )
                {
                    returnValue = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83436), EmbeddedDataReader.GetDouble(83440), EmbeddedDataReader.GetInt(83448) != 0, EmbeddedDataReader.GetInt(83452) != 0);
                }
                else
                {
                    returnValue = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83456), EmbeddedDataReader.GetDouble(83460), EmbeddedDataReader.GetInt(83468) != 0, EmbeddedDataReader.GetInt(83472) != 0);
                }
            }
            else if( _TypeOfGuidebush == EmbeddedDataReader.GetInt(83476) )
            {
                returnValue = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83480), EmbeddedDataReader.GetDouble(83484), EmbeddedDataReader.GetInt(83492) != 0, EmbeddedDataReader.GetInt(83496) != 0);
            }
            else if( _TypeOfGuidebush == EmbeddedDataReader.GetInt(83500) )
            {
                returnValue = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83504), EmbeddedDataReader.GetDouble(83508), EmbeddedDataReader.GetInt(83516) != 0, EmbeddedDataReader.GetInt(83520) != 0);
            }
            return returnValue;
        }
        /// <summary>
        /// Returns the sum of four evaluated terms. No branch is involved, so the result is always
        /// this sum.
        /// </summary>
        public static Double QuantityMaterialByPart(InterpretationDataGeneral _InterpretationData)
        {
            Double gSPLC = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83528), EmbeddedDataReader.GetDouble(83532), EmbeddedDataReader.GetInt(83540) != 0, EmbeddedDataReader.GetInt(83544) != 0);
            Double zsPLC = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83548), QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83552), EmbeddedDataReader.GetDouble(83556), EmbeddedDataReader.GetInt(83564) != 0, EmbeddedDataReader.GetInt(83568) != 0), EmbeddedDataReader.GetInt(83572) != 0, EmbeddedDataReader.GetInt(83576) != 0);
            Double currentGripper1FormulaExcess = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83580), QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83584), EmbeddedDataReader.GetDouble(83588), EmbeddedDataReader.GetInt(83596) != 0, EmbeddedDataReader.GetInt(83600) != 0), EmbeddedDataReader.GetInt(83604) != 0, EmbeddedDataReader.GetInt(83608) != 0);
            Double currentGripper2FormulaExcess = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83612), EmbeddedDataReader.GetDouble(83616), EmbeddedDataReader.GetInt(83624) != 0, EmbeddedDataReader.GetInt(83628) != 0);
            return gSPLC + zsPLC + currentGripper1FormulaExcess + currentGripper2FormulaExcess;
        }
        /// <summary>
        /// Returns Holder59 plus fingerExcess plus Holder109 times (_MachineSubType minus 1).
        /// currentGripper1FormulaExcess is added only when the evaluated flag matches.
        /// </summary>
        public static Double MaxiPositionZ1AfterFeeding(InterpretationDataGeneral _InterpretationData)
        {
            Double returnValue;
            Double fingerExcess = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83632), QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83636), EmbeddedDataReader.GetDouble(83640), EmbeddedDataReader.GetInt(83648) != 0, EmbeddedDataReader.GetInt(83652) != 0), EmbeddedDataReader.GetInt(83656) != 0, EmbeddedDataReader.GetInt(83660) != 0);
            Double currentGripper1FormulaExcess = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83664), QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83668), EmbeddedDataReader.GetDouble(83672), EmbeddedDataReader.GetInt(83680) != 0, EmbeddedDataReader.GetInt(83684) != 0), EmbeddedDataReader.GetInt(83688) != 0, EmbeddedDataReader.GetInt(83692) != 0);
            // _MachineSubType comes from embedded data rather than from the interpretation
            // context.
            int _MachineSubType = EmbeddedDataReader.GetInt(83696);
            if( ((Int32)QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83700), EmbeddedDataReader.GetDouble(83704), EmbeddedDataReader.GetInt(83712) != 0, EmbeddedDataReader.GetInt(83716) != 0)) == EmbeddedDataReader.GetInt(83720) )
            {
                // Adding Holder109 times _MachineSubType and then subtracting Holder109 once
                // leaves Holder109 times (_MachineSubType minus 1). With Holder59 10, fingerExcess
                // 2, Holder109 5 and subtype 3, the result is 10 + 2 + 15 − 5 = 22, before
                // currentGripper1FormulaExcess is added.
                returnValue = Holder59.Invoke(_InterpretationData) + fingerExcess + Holder109.Invoke(_InterpretationData) * _MachineSubType - Holder109.Invoke(_InterpretationData) + currentGripper1FormulaExcess;
            }
            else
            {
                // This branch is the same sum as the one above, without
                // currentGripper1FormulaExcess.
                returnValue = Holder59.Invoke(_InterpretationData) + fingerExcess + Holder109.Invoke(_InterpretationData) * _MachineSubType - Holder109.Invoke(_InterpretationData);
            }
            return returnValue;
        }
        /// <summary>
        /// Starts from an embedded default and replaces it only when the evaluated flag matches.
        /// Whatever value survives is passed through PenRack.Abs on return.
        /// </summary>
        public static Double AdditionnalFeedingExcessForWorkWithoutGB(InterpretationDataGeneral _InterpretationData)
        {
            Double returnValue = EmbeddedDataReader.GetDouble(83724);
            // The nested Evaluate result feeds the outer call, the same pattern used in the other
            // methods.
            Double ZPositionAfterFeeding = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83732), QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83736), EmbeddedDataReader.GetDouble(83740), EmbeddedDataReader.GetInt(83748) != 0, EmbeddedDataReader.GetInt(83752) != 0), EmbeddedDataReader.GetInt(83756) != 0, EmbeddedDataReader.GetInt(83760) != 0);
            Double additionnalFeedingExcess = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83764), EmbeddedDataReader.GetDouble(83768), EmbeddedDataReader.GetInt(83776) != 0, EmbeddedDataReader.GetInt(83780) != 0);
            if( ((Int32)QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83784), EmbeddedDataReader.GetDouble(83788), EmbeddedDataReader.GetInt(83796) != 0, EmbeddedDataReader.GetInt(83800) != 0)) == EmbeddedDataReader.GetInt(83804) )
            {
                // The branch compares PenRack.Abs of TokenHolder99 against PenRack.Abs of the gap
                // between Holder59 and ZPositionAfterFeeding. When the first does not exceed the
                // second, the result is PenRack.Abs of their difference, plus the excess and
                // ZPositionAfterFeeding.
                if( PenRack.Abs(TokenHolder99.Invoke(_InterpretationData)) <= PenRack.Abs(Holder59.Invoke(_InterpretationData) - ZPositionAfterFeeding) )
                {
                    returnValue = PenRack.Abs(PenRack.Abs(TokenHolder99.Invoke(_InterpretationData)) - PenRack.Abs(Holder59.Invoke(_InterpretationData) - ZPositionAfterFeeding)) + additionnalFeedingExcess + ZPositionAfterFeeding;
                }
                else if( PenRack.Abs(Holder59.Invoke(_InterpretationData) - ZPositionAfterFeeding) - PenRack.Abs(TokenHolder99.Invoke(_InterpretationData)) < additionnalFeedingExcess )
                {
                    returnValue = additionnalFeedingExcess + ZPositionAfterFeeding;
                }
                // This check runs after the branches above. When its flag matches, it overwrites
                // any value they produced with the excess plus ZPositionAfterFeeding.
                if( ((Int32)QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83808), EmbeddedDataReader.GetDouble(83812), EmbeddedDataReader.GetInt(83820) != 0, EmbeddedDataReader.GetInt(83824) != 0)) == EmbeddedDataReader.GetInt(83828) )
                {
                    returnValue = additionnalFeedingExcess + ZPositionAfterFeeding;
                }
            }
            return PenRack.Abs(returnValue);
        }
        /// <summary>
        /// Returns a safety value plus the evaluated geometry value, but only when both the tool
        /// entry and the Z axis register are found. Otherwise it returns the embedded default.
        /// </summary>
        public static Double ZGeometryCutterSideBarloader(InterpretationDataGeneral _InterpretationData)
        {
            Double geometryValue = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83832), EmbeddedDataReader.GetDouble(83836), EmbeddedDataReader.GetInt(83844) != 0, EmbeddedDataReader.GetInt(83848) != 0);
            Double returnValue = EmbeddedDataReader.GetDouble(83852);
            Int32 TPosition = ((Int32)QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(83860), EmbeddedDataReader.GetDouble(83864), EmbeddedDataReader.GetInt(83872) != 0, EmbeddedDataReader.GetInt(83876) != 0));
            // C# integer division and remainder both truncate toward zero. If the embedded divisor
            // is 0, these lines throw DivideByZeroException. For example, with a divisor of 100, a
            // TPosition of 1203 gives TIndex 12 and TOffset 3.
            Int32 TIndex = TPosition / EmbeddedDataReader.GetInt(83880);
            Int32 TOffset = TPosition % EmbeddedDataReader.GetInt(83884);
            IDictionary<Int32, ToolInformation> ToolInformationCollec = ToolDictionarySource.Invoke(InstanceHolder0515.GetChannelMap(_InterpretationData));
            // The key is rebuilt from TIndex and TOffset. The dictionary lookup on the next line
            // runs only when SingletonHolder102 returns true for that same key.
            if( SingletonHolder102.Invoke(ToolInformationCollec, TIndex * EmbeddedDataReader.GetInt(83888) + TOffset) )
            {
                ToolInformation _ToolInformation = ToolDictionaryLookup.Invoke(ToolInformationCollec, TIndex * EmbeddedDataReader.GetInt(83892) + TOffset);
                AxisRegister ZAxisRegister;
                // The channel is created from the machine selected for this context.
                // FirstOrDefault returns a default KeyValuePair when no axis entry matches, so the
                // register taken from it is checked for null before it is used.
                KeyValuePair<Axis, AxisRegister> ZAxisEntry = InstanceHolder0224.Invoke(SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(_InterpretationData), EmbeddedDataReader.GetInt(83896))).FirstOrDefault(item1 => (Int32)Steppe.Invoke(TopicRouter.Invoke(ref item1)) == EmbeddedDataReader.GetInt(273880));
                ZAxisRegister = SingletonHolder1184.Invoke(ref ZAxisEntry);
                if( ZAxisRegister != null )
                {
                    // The register value is turned into the string key that is used to look up the
                    // tool's offset.
                    String _ArborisationOffset = SingletonHolder0084.GetKey(SelfHolder023.GetRegisterValue(ZAxisRegister));
                    Double _SafetyValue = EmbeddedDataReader.GetDouble(83900);
                    // The embedded safety default is replaced only when InstanceHolder496 returns
                    // true for the tool's InstanceHolder156 data and this key.
                    if( InstanceHolder496.Invoke(InstanceHolder156.Invoke(_ToolInformation), _ArborisationOffset) )
                    {
                        _SafetyValue = DefaultHolder87.Invoke(AxisOffsetLookup.Invoke(InstanceHolder156.Invoke(_ToolInformation), _ArborisationOffset));
                    }
                    // The result is set only on this path. A missing tool entry or a missing Z
                    // register leaves the embedded default in place.
                    returnValue = _SafetyValue + geometryValue;
                }
            }
            return returnValue;
        }
    }
}
