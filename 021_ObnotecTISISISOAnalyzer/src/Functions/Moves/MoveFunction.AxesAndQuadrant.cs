/*
 * Fills in axis values, assigns corrector numbers to axes and remaps quadrant numbers for a move,
 * all keyed on the interpretation data's current channel. AddMissingAxes writes into the
 * function's own computed axis values, adding a value for each axis of a ClaperWheel pair when
 * neither that axis nor its angular axis has one yet. InitCorrectorNumberUsualAxis builds one
 * corrector entry per qualifying axis of the channel and records it on both the movement and the
 * interpreter result. ChangeQuadrant translates a quadrant number according to which of two plane
 * axes the channel mirrors or inverts, without changing any state.
 */
#region

using System;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Data;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
   public abstract partial class MoveFunction : MoveFunctionBase
   {
      /// <summary>
      /// Does nothing unless the current channel's UniX flag is set. It reads the shared
      /// ComputedAxisValues only to build the UniRp argument and writes only to
      /// m_ComputedAxisValues, adding entries only for axes not already present there, so this
      /// method never overwrites an existing value.
      /// </summary>
      protected internal void AddMissingAxes(InterpretationDataGeneral _InterpretationData)
      {
         var lChannelDataCurrent = _InterpretationData.Channels[
            _InterpretationData.Channel];
         if (lChannelDataCurrent.UniX)
         {
            lChannelDataCurrent.UniRp(_InterpretationData.ComputedAxisValues
               .GetAxisValue(0) != -9999);

            Tuple<ClaperWheelAxis, ClaperWheelAxis> lAxisClaperWheel = null;

            // Short-circuit evaluation skips the pair lookup on machines without a ClaperWheel,
            // and then the whole block is skipped.
            if (_InterpretationData.Machine.HasClaperWheel &&
                GetClaperWheelAxisFromAngularAxisInC(_InterpretationData,
                   out lAxisClaperWheel))
            {
               // Each item of the pair is handled on its own, so one item can receive a value
               // while the other is skipped. If both items name the same axis, the second check
               // sees the value just added and leaves it alone.
               if (!m_ComputedAxisValues.ContainsAxis(lAxisClaperWheel.Item1.Axis))
               {
                  if (!m_ComputedAxisValues.ContainsAxis(lAxisClaperWheel.Item1
                     .AngularAxis))
                  {
                     var lAxisRegisterAngular = _InterpretationData.Axes
                        .GetAxis(lAxisClaperWheel.Item1.Axis,
                           lAxisClaperWheel.Item1.UNumber);

                     // The factor is DIAMETER when the item's UX flag is set, otherwise RADIUS;
                     // the stored value is the register's APRO times this factor, so an APRO of 4
                     // yields 4 times DIAMETER or 4 times RADIUS.
                     var lMultiplierPrimaryAxis =
                        lAxisClaperWheel.Item1.UX
                           ? ConfigConstants.DIAMETER
                           : ConfigConstants.RADIUS;

                     // With no register for this axis and UNumber, the axis stays absent and
                     // nothing is reported.
                     if (lAxisRegisterAngular != null)
                     {
                        m_ComputedAxisValues.AddOrReplace(
                           lAxisClaperWheel.Item1.Axis,
                           AxisValue.GetNewCompAxisValue(
                              lAxisClaperWheel.Item1.Axis,
                              lAxisRegisterAngular.APRO *
                              lMultiplierPrimaryAxis, null));
                     }
                  }
               }

               // Same steps as above for the second item of the pair.
               if (!m_ComputedAxisValues.ContainsAxis(lAxisClaperWheel.Item2
                  .Axis))
               {
                  if (!m_ComputedAxisValues.ContainsAxis(lAxisClaperWheel.Item2
                     .AngularAxis))
                  {
                     var lAxisRegisterAngular = _InterpretationData.Axes
                        .GetAxis(lAxisClaperWheel.Item2.Axis,
                           lAxisClaperWheel.Item2.UNumber);

                     var lMultiplierPrimaryAxis =
                        lAxisClaperWheel.Item2.UX
                           ? ConfigConstants.DIAMETER
                           : ConfigConstants.RADIUS;

                     if (lAxisRegisterAngular != null)
                     {
                        m_ComputedAxisValues.AddOrReplace(
                           lAxisClaperWheel.Item2.Axis,
                           AxisValue.GetNewCompAxisValue(
                              lAxisClaperWheel.Item2.Axis,
                              lAxisRegisterAngular.APRO *
                              lMultiplierPrimaryAxis, null));
                     }
                  }
               }
            }
         }
      }

      #region Protected Methods

      /// <summary>
      /// The current channel must be present in Channels and have an active tool, because its data
      /// is dereferenced without a check.
      /// </summary>
      public virtual void InitCorrectorNumberUsualAxis(
         InterpretationDataGeneral _InterpretationData,
         Movement                  _Movement,
         InterpreterResult         _Result)
      {
         var lKVPChannel = _InterpretationData.Channels.FirstOrDefault(
            _B => _B.Key == _InterpretationData.Channel);

         var lChannelData = lKVPChannel.Value;

         // Combines tool and shift into one index: tool 3 with shift 2 gives 3 times
         // LIMIT_OF_SHIFTS_VALUES_FOR_EVERY_ONE plus 2. As long as shift numbers stay below that
         // limit, each tool and shift pair maps to a distinct index.
         var lIndexShiftG = lChannelData.ActiveTool.Number * ConfigConstants
                               .LIMIT_OF_SHIFTS_VALUES_FOR_EVERY_ONE +
                            lChannelData.ActiveTool.NumberOfShift;

         // Only axes whose UX and UY both differ from NO_HAY get a corrector entry.
         foreach (var lKVP in
                  lChannelData.AxesWithCorrectorIndex
                     .Where(_B =>
                        _B.Value.Item2.UX != ConfigConstants.NO_HAY &&
                        _B.Value.Item2.UY != ConfigConstants.NO_HAY))
         {
            var lAxis = lKVP.Value.Item2;

            var lChannel = lAxis.Channel;

            // The index does not depend on the axis, so either every axis in the loop is skipped
            // here or none is.
            if (!_InterpretationData.CorrectorNumbersByShift.ContainsKey(
                   lIndexShiftG))
            {
               continue;
            }

            var lCorrectorNumbers =
               _InterpretationData.CorrectorNumbersByShift[lIndexShiftG];

            // There is one corrector number per channel per shift index. The first axis on a
            // channel draws a new number and stores it, and later axes on that channel reuse it.
            if (!lCorrectorNumbers.ContainsKey(lChannel))
            {
               var lNewCorrectorNumber =
                  _InterpretationData.GetNewCorrectorNumber(lChannel);
               lCorrectorNumbers.Add(lChannel, lNewCorrectorNumber);
            }

            var lAxisRegister = _InterpretationData.GetAxisRegister(lChannel,
               lAxis.IdAxis);

            // Falls back to the channel's register whose direction matches this axis's key in
            // AxesWithCorrectorIndex. One of the two lookups has to find a register, because its
            // ApplicativeInformation is read a few lines below.
            if (lAxisRegister == null)
            {
               lAxisRegister = _InterpretationData.Channels[lChannel]
                  .AxisRegisters
                  .FirstOrDefault(_R => _R.Key.AxisDirection == lKVP.Key)
                  .Value;
            }

            var lCorrectorNumberForAxis = new CorrectorNumberInformation();

            lCorrectorNumberForAxis.CorrectorNumber =
               lCorrectorNumbers[lChannel];

            lCorrectorNumberForAxis.ShiftIndex = lIndexShiftG;

            // Takes the register's ApplicativeInformation as it stands when this method runs.
            lCorrectorNumberForAxis
               .PreviousInformation = lAxisRegister.ApplicativeInformation;

            // The same entry is recorded on the movement and on the result, keyed by the axis.
            _Movement.UsualAxesOnMove.Add(lAxis,
               lCorrectorNumberForAxis);

            _Result.UsualAxesOnMove.Add(lAxis,
               lCorrectorNumberForAxis);
         }
      }

      /// <summary>
      /// Returns the quadrant unchanged in four cases: either direction has no axis on the current
      /// channel, neither axis is mirrored or inverted, or the value matches no case of the chosen
      /// branch.
      /// </summary>
      protected int ChangeQuadrant(
         InterpretationDataGeneral _InterpretationData,
         int                       _Quadrant,
         EnumAxisDirection         _FirstAxisDirection,
         EnumAxisDirection         _SecondAxisDirection)
      {
         var lKVPChannel = _InterpretationData.Channels.FirstOrDefault(
            _B => _B.Key == _InterpretationData.Channel);

         var lChannelData = lKVPChannel.Value;

         var lQuadrantResult = _Quadrant;

         var lFirstAxis =
            lChannelData.GetAxisByDirection(_FirstAxisDirection)?.Item2;

         if (lFirstAxis == null)
         {
            return lQuadrantResult;
         }

         var lSecondAxis =
            lChannelData.GetAxisByDirection(_SecondAxisDirection)?.Item2;

         if (lSecondAxis == null)
         {
            return lQuadrantResult;
         }

         // When both axes of the plane are mirrored or inverted, every quadrant maps to the one
         // opposite it: one and three swap, two and four swap, five and seven swap, six and eight
         // swap. An axis counts as flipped when it is mirrored or inverted, so one mirrored axis
         // plus one inverted axis also takes this branch.
         if ((lChannelData.MirroredAxes.Contains(lFirstAxis) ||
              lChannelData.InvertedAxes.Contains(lFirstAxis)) &&
             (lChannelData.MirroredAxes.Contains(lSecondAxis) ||
              lChannelData.InvertedAxes.Contains(lSecondAxis)))
         {
            switch (_Quadrant)
            {
               case ConfigConstants.QUADRANT_ONE:
                  lQuadrantResult = ConfigConstants.QUADRANT_THREE;
                  break;

               case ConfigConstants.QUADRANT_TWO:
                  lQuadrantResult = ConfigConstants.QUADRANT_FOUR;
                  break;

               case ConfigConstants.QUADRANT_THREE:
                  lQuadrantResult = ConfigConstants.QUADRANT_ONE;
                  break;

               case ConfigConstants.QUADRANT_FOUR:
                  lQuadrantResult = ConfigConstants.QUADRANT_TWO;
                  break;

               case ConfigConstants.QUADRANT_FIVE:
                  lQuadrantResult = ConfigConstants.QUADRANT_SEVEN;
                  break;

               case ConfigConstants.QUADRANT_SIX:
                  lQuadrantResult = ConfigConstants.QUADRANT_EIGHT;
                  break;

               case ConfigConstants.QUADRANT_SEVEN:
                  lQuadrantResult = ConfigConstants.QUADRANT_FIVE;
                  break;

               case ConfigConstants.QUADRANT_EIGHT:
                  lQuadrantResult = ConfigConstants.QUADRANT_SIX;
                  break;
            }
         }
         else if (lChannelData.MirroredAxes.Contains(lFirstAxis) ||
                  lChannelData.InvertedAxes.Contains(lFirstAxis))
         {
            // Only the first axis is flipped. One and two swap, three and four swap, and five and
            // seven swap, while six and eight pass through unchanged.
            switch (_Quadrant)
            {
               case ConfigConstants.QUADRANT_ONE:
                  lQuadrantResult = ConfigConstants.QUADRANT_TWO;
                  break;

               case ConfigConstants.QUADRANT_TWO:
                  lQuadrantResult = ConfigConstants.QUADRANT_ONE;
                  break;

               case ConfigConstants.QUADRANT_THREE:
                  lQuadrantResult = ConfigConstants.QUADRANT_FOUR;
                  break;

               case ConfigConstants.QUADRANT_FOUR:
                  lQuadrantResult = ConfigConstants.QUADRANT_THREE;
                  break;

               case ConfigConstants.QUADRANT_FIVE:
                  lQuadrantResult = ConfigConstants.QUADRANT_SEVEN;
                  break;

               case ConfigConstants.QUADRANT_SEVEN:
                  lQuadrantResult = ConfigConstants.QUADRANT_FIVE;
                  break;
            }
         }
         else if (lChannelData.MirroredAxes.Contains(lSecondAxis) ||
                  lChannelData.InvertedAxes.Contains(lSecondAxis))
         {
            // Only the second axis is flipped. One and four swap, two and three swap, and six and
            // eight swap, while five and seven pass through; for example, quadrant two becomes
            // three.
            switch (_Quadrant)
            {
               case ConfigConstants.QUADRANT_ONE:
                  lQuadrantResult = ConfigConstants.QUADRANT_FOUR;
                  break;

               case ConfigConstants.QUADRANT_TWO:
                  lQuadrantResult = ConfigConstants.QUADRANT_THREE;
                  break;

               case ConfigConstants.QUADRANT_THREE:
                  lQuadrantResult = ConfigConstants.QUADRANT_TWO;
                  break;

               case ConfigConstants.QUADRANT_FOUR:
                  lQuadrantResult = ConfigConstants.QUADRANT_ONE;
                  break;

               case ConfigConstants.QUADRANT_SIX:
                  lQuadrantResult = ConfigConstants.QUADRANT_EIGHT;
                  break;

               case ConfigConstants.QUADRANT_EIGHT:
                  lQuadrantResult = ConfigConstants.QUADRANT_SIX;
                  break;
            }
         }

         return lQuadrantResult;
      }

      #endregion

   }
}
