/*
 * Loads the parameters of this engraving cycle into fields of the partial class and checks them,
 * reporting problems through Holder53.Report. It first checks that axes in two directions read
 * from embedded data exist on the selected machine and spindle, plus a third direction when the
 * parameter under message 3165 is given. Most numeric fields are then read either from the call
 * parameter through InstanceHolder1198.Invoke or, for three of them when the parameter is absent,
 * from the current position of a matching axis register. Integer-style mode fields go through
 * ParameterReader.Apply. The method ends by reporting when both or neither of two alternative
 * parameters are given, and derives unitScale from whichever one is present.
 */
using System.Collections.Generic;
using System.Windows;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
   #region  Function
   /// <summary> 
   /// Post-processor function class for: G973_PP_NumericalEngraving
   /// </summary>
   /// 
   public partial class G973_PP_NumericalEngraving : TISIS.ISOAnalyzer.Macros.MacroFunctionBase
   {
      #region Function blocks

      /// <summary>
      /// Fields set here feed the rest of the cycle, so this runs before code that reads
      /// numberHeight, the feed and depth values, the mode fields, LabelText, MachiningModeValue or
      /// unitScale. Several steps depend on fields set earlier in this same method, so the order of
      /// reads below cannot be freely rearranged.
      /// </summary>
      private void LoadEngravingParameters()
      {
         // The returned value is not kept. The machine and the spindle are each picked from this
         // function's context and combined into a channel before the active tool is looked up on
         // it.
         ServiceLocator.InstanceHolder11312.GetActiveTool(ServiceLocator.SingletonHolder0733.CreateChannel(ServiceLocator.SingletonHolder0163.SelectMachine(ServiceLocator.InstanceHolder0392.GetContext(this)), ServiceLocator.Sentinel5.SelectSpindle(ServiceLocator.InstanceHolder0392.GetContext(this))));

         // FindAxis looks for an axis on the selected spindle in a direction taken from embedded
         // data. A null result means there is no such axis, and an error is reported with the name
         // under message 2879 as its only argument.
         if(ServiceLocator.SingletonHolder0945.FindAxis(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(ServiceLocator.InstanceHolder0392.GetContext(this)), (EnumAxisDirection)ServiceLocator.EmbeddedDataReader.GetInt(146592)) == null)
         {
            // A new list is built for each report so that each message carries only its own
            // argument and none left over from a previous report.
            List<object> paramErr = ServiceLocator.InstanceHolder1006.CreateList();
            ServiceLocator.MapperHolder.Add(paramErr, ServiceLocator.StringResources.GetMessage(2879));
            ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.GetMessage(13921), paramErr);
         }

         // Same check for a second embedded direction. Here the argument is the name under message
         // 2876, the parameter later read into both CharacterSpacing and StartPointYValue.
         if(ServiceLocator.SingletonHolder0945.FindAxis(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(ServiceLocator.InstanceHolder0392.GetContext(this)), (EnumAxisDirection)ServiceLocator.EmbeddedDataReader.GetInt(146596)) == null)
         {
            List<object> paramErr1 = ServiceLocator.InstanceHolder1006.CreateList();
            ServiceLocator.MapperHolder.Add(paramErr1, ServiceLocator.StringResources.GetMessage(2876));
            ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.GetMessage(13921), paramErr1);
         }

         // This third axis is only required when the call supplies the parameter under message
         // 3165. Without that parameter, no error is raised for a missing axis in that direction.
         if(ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.GetMessage(3165)))
         {
            if(ServiceLocator.SingletonHolder0945.FindAxis(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(ServiceLocator.InstanceHolder0392.GetContext(this)), (EnumAxisDirection)ServiceLocator.EmbeddedDataReader.GetInt(146600)) == null)
            {
               List<object> paramErr2 = ServiceLocator.InstanceHolder1006.CreateList();
               ServiceLocator.MapperHolder.Add(paramErr2, ServiceLocator.StringResources.GetMessage(3165));
               ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.GetMessage(13921), paramErr2);
            }
         }

         // CharacterSpacing must be read here, before the StartPointYValue read further down,
         // because it is passed there as the fifth argument where most other reads pass null.
         EngravingTypeCode = ServiceLocator.StaticHolder026.ReadCode(this);
         CharacterSpacing = ServiceLocator.InstanceHolder36.ReadParameter(this, ServiceLocator.StringResources.GetMessage(2876));

         //Setting parameter values
         if(ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.GetMessage(2879)))
         {
            // When the parameter is given, Invoke writes it into numberHeight through ref. The
            // four flags and two doubles come from embedded data and are passed as they are.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref numberHeight, ServiceLocator.StringResources.GetMessage(2879),
               ServiceLocator.EmbeddedDataReader.GetInt(146604) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146608) != 0,
               ServiceLocator.EmbeddedDataReader.GetInt(146612) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146616) != 0,
               null, ServiceLocator.EmbeddedDataReader.GetDouble(146620), ServiceLocator.EmbeddedDataReader.GetDouble(146628));
         }
         else if(ServiceLocator.SingletonHolder0945.FindAxis(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(ServiceLocator.InstanceHolder0392.GetContext(this)), (EnumAxisDirection)ServiceLocator.EmbeddedDataReader.GetInt(146636)) != null)
         {
            // Otherwise, if an axis exists in another embedded direction, numberHeight is taken
            // from that axis register's current position. The register's name is resolved from the
            // parameter name and the current axis index. If neither branch applies, numberHeight
            // keeps whatever value it already had.
            string axisName = ServiceLocator.SingletonHolder093.ResolveAxisName(this, ServiceLocator.StringResources.GetMessage(2879), ServiceLocator.TokenHolder92.GetAxisIndex(this));
            AxisRegister axisRegister = ServiceLocator.InstanceHolder0574.FindAxisRegister(this, axisName);
            numberHeight = ServiceLocator.ToolHolder.ReadAxisPosition(this, axisRegister);
         }

         // FeedForPenetrationValue follows the same two-step pattern: the call parameter first,
         // then the current axis position as a fallback.
         if(ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.GetMessage(2873)))
         {
            ServiceLocator.InstanceHolder1198.Invoke(this, ref FeedForPenetrationValue, ServiceLocator.StringResources.GetMessage(2873),
               ServiceLocator.EmbeddedDataReader.GetInt(146640) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146644) != 0,
               ServiceLocator.EmbeddedDataReader.GetInt(146648) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146652) != 0,
               null, ServiceLocator.EmbeddedDataReader.GetDouble(146656), ServiceLocator.EmbeddedDataReader.GetDouble(146664));
         }
         else if(ServiceLocator.SingletonHolder0945.FindAxis(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(ServiceLocator.InstanceHolder0392.GetContext(this)), (EnumAxisDirection)ServiceLocator.EmbeddedDataReader.GetInt(146672)) != null)
         {
            string axisName = ServiceLocator.SingletonHolder093.ResolveAxisName(this, ServiceLocator.StringResources.GetMessage(2873), ServiceLocator.TokenHolder92.GetAxisIndex(this));
            AxisRegister axisRegister = ServiceLocator.InstanceHolder0574.FindAxisRegister(this, axisName);
            FeedForPenetrationValue = ServiceLocator.ToolHolder.ReadAxisPosition(this, axisRegister);
         }

         // PenetrationFeed uses the same pattern. Its value is tested again below when PrimaryMode
         // is non-zero.
         if(ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.GetMessage(3165)))
         {
            ServiceLocator.InstanceHolder1198.Invoke(this, ref PenetrationFeed, ServiceLocator.StringResources.GetMessage(3165),
               ServiceLocator.EmbeddedDataReader.GetInt(146676) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146680) != 0,
               ServiceLocator.EmbeddedDataReader.GetInt(146684) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146688) != 0,
               null, ServiceLocator.EmbeddedDataReader.GetDouble(146692), ServiceLocator.EmbeddedDataReader.GetDouble(146700));
         }
         else if(ServiceLocator.SingletonHolder0945.FindAxis(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(ServiceLocator.InstanceHolder0392.GetContext(this)), (EnumAxisDirection)ServiceLocator.EmbeddedDataReader.GetInt(146708)) != null)
         {
            string axisName = ServiceLocator.SingletonHolder093.ResolveAxisName(this, ServiceLocator.StringResources.GetMessage(3165), ServiceLocator.TokenHolder92.GetAxisIndex(this));
            AxisRegister axisRegister = ServiceLocator.InstanceHolder0574.FindAxisRegister(this, axisName);
            PenetrationFeed = ServiceLocator.ToolHolder.ReadAxisPosition(this, axisRegister);
         }

         // PrimaryMode decides which of two further fields is read: SensOfNumber when PrimaryMode
         // is 0, SubMode for any other value. The field that is not chosen is left untouched.
         ServiceLocator.ParameterReader.Apply(this, ref PrimaryMode, ServiceLocator.StringResources.GetMessage(4855),
            ServiceLocator.EmbeddedDataReader.GetInt(146712) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146716) != 0,
            null, ServiceLocator.EmbeddedDataReader.GetDouble(146720), ServiceLocator.EmbeddedDataReader.GetInt(146728));
         if(PrimaryMode == 0)
         {
            ServiceLocator.ParameterReader.Apply(this, ref SensOfNumber, ServiceLocator.StringResources.GetMessage(7801),
               ServiceLocator.EmbeddedDataReader.GetInt(146732) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146736) != 0,
               ServiceLocator.EmbeddedDataReader.GetInt(146740), ServiceLocator.EmbeddedDataReader.GetInt(146744), ServiceLocator.EmbeddedDataReader.GetInt(146748));
         }
         else
         {
            ServiceLocator.ParameterReader.Apply(this, ref SubMode, ServiceLocator.StringResources.GetMessage(9000),
               ServiceLocator.EmbeddedDataReader.GetInt(146752) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146756) != 0,
               ServiceLocator.EmbeddedDataReader.GetInt(146760), ServiceLocator.EmbeddedDataReader.GetInt(146764), ServiceLocator.EmbeddedDataReader.GetInt(146768));
            // In the non-zero mode, a PenetrationFeed above a limit from embedded data is reported
            // with no argument list. The value itself is not clamped or changed.
            if(PenetrationFeed > ServiceLocator.EmbeddedDataReader.GetDouble(146772))
            {
               ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.GetMessage(37393), null);
            }
         }
         // engravingType is read in every mode. Further down it selects which constant goes into
         // numberHeight2.
         ServiceLocator.ParameterReader.Apply(this, ref engravingType, ServiceLocator.StringResources.GetMessage(9080),
            ServiceLocator.EmbeddedDataReader.GetInt(146780) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146784) != 0,
            ServiceLocator.EmbeddedDataReader.GetInt(146788), ServiceLocator.EmbeddedDataReader.GetInt(146792), ServiceLocator.EmbeddedDataReader.GetInt(146796));

         // Unlike the three fields above, these reads run unconditionally, with no axis fallback.
         // Whether a field changes when its parameter is absent is decided inside Invoke.
         ServiceLocator.InstanceHolder1198.Invoke(this, ref NumberValue, ServiceLocator.StringResources.GetMessage(9092),
            ServiceLocator.EmbeddedDataReader.GetInt(146800) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146804) != 0,
            ServiceLocator.EmbeddedDataReader.GetInt(146808) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146812) != 0,
            null, ServiceLocator.EmbeddedDataReader.GetDouble(146816), ServiceLocator.EmbeddedDataReader.GetDouble(146824));
         // StartPointYValue reads the same parameter name as CharacterSpacing, and
         // CharacterSpacing is passed in as the fifth argument. Moving the CharacterSpacing read
         // below this call would change what is passed.
         ServiceLocator.InstanceHolder1198.Invoke(this, ref StartPointYValue, ServiceLocator.StringResources.GetMessage(2876),
            ServiceLocator.EmbeddedDataReader.GetInt(146832) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146836) != 0,
            ServiceLocator.EmbeddedDataReader.GetInt(146856) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146860) != 0,
            CharacterSpacing, ServiceLocator.EmbeddedDataReader.GetDouble(146840), ServiceLocator.EmbeddedDataReader.GetDouble(146848));
         ServiceLocator.InstanceHolder1198.Invoke(this, ref feedForPenetration, ServiceLocator.StringResources.GetMessage(8338),
            ServiceLocator.EmbeddedDataReader.GetInt(146864) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146868) != 0,
            ServiceLocator.EmbeddedDataReader.GetInt(146880) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146884) != 0,
            null, ServiceLocator.EmbeddedDataReader.GetDouble(146872), ServiceLocator.EmbeddedDataReader.GetDouble(146888));
         // feedForPenetration has to be read before BaseHeight, because its freshly read value is
         // the fifth argument of this call.
         ServiceLocator.InstanceHolder1198.Invoke(this, ref BaseHeight, ServiceLocator.StringResources.GetMessage(9089),
            ServiceLocator.EmbeddedDataReader.GetInt(146896) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146900) != 0,
            ServiceLocator.EmbeddedDataReader.GetInt(146912) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146916) != 0,
            feedForPenetration, ServiceLocator.EmbeddedDataReader.GetDouble(146904), ServiceLocator.EmbeddedDataReader.GetDouble(146920));
         ServiceLocator.InstanceHolder1198.Invoke(this, ref Depth, ServiceLocator.StringResources.GetMessage(9614),
            ServiceLocator.EmbeddedDataReader.GetInt(146928) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146932) != 0,
            ServiceLocator.EmbeddedDataReader.GetInt(146936) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146940) != 0,
            null, ServiceLocator.EmbeddedDataReader.GetDouble(146944), ServiceLocator.EmbeddedDataReader.GetDouble(146952));
         ServiceLocator.InstanceHolder1198.Invoke(this, ref FeedValue, ServiceLocator.StringResources.GetMessage(9074),
            ServiceLocator.EmbeddedDataReader.GetInt(146960) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146964) != 0,
            ServiceLocator.EmbeddedDataReader.GetInt(146976) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146980) != 0,
            null, ServiceLocator.EmbeddedDataReader.GetDouble(146968), ServiceLocator.EmbeddedDataReader.GetDouble(146984));
         ServiceLocator.InstanceHolder1198.Invoke(this, ref DepthValue, ServiceLocator.StringResources.GetMessage(9086),
            ServiceLocator.EmbeddedDataReader.GetInt(146992) != 0, ServiceLocator.EmbeddedDataReader.GetInt(146996) != 0,
            ServiceLocator.EmbeddedDataReader.GetInt(147008) != 0, ServiceLocator.EmbeddedDataReader.GetInt(147012) != 0,
            null, ServiceLocator.EmbeddedDataReader.GetDouble(147000), ServiceLocator.EmbeddedDataReader.GetDouble(147016));

         // numberHeight2 becomes one of two embedded constants. The first is used when
         // engravingType equals an embedded code, and the second for any other value.
         if(engravingType == ServiceLocator.EmbeddedDataReader.GetInt(147024))
         {
            numberHeight2 = ServiceLocator.EmbeddedDataReader.GetDouble(147028);
         }
         else
         {
            numberHeight2 = ServiceLocator.EmbeddedDataReader.GetDouble(147036);
         }
         // NumberValue is boxed and converted to LabelText, which is then parsed into
         // MachiningModeValue. The parse reads LabelText, so these two lines must stay in this
         // order.
         LabelText = ServiceLocator.SingletonHolder1002.Box(ref NumberValue);
         MachiningModeValue = ServiceLocator.SingletonHolder0212.Parse(LabelText);

         // FeedValue and DepthValue are alternatives. If both parameters are given, a warning is
         // reported whose single argument is one formatted string holding both names and both
         // values.
         if(ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.GetMessage(9074)))
         {
            if(ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.GetMessage(9086)))
            {
               List<object> paramWarn = ServiceLocator.InstanceHolder1006.CreateList();
               ServiceLocator.MapperHolder.Add(paramWarn, ServiceLocator.SingletonHolder0822.Format(ServiceLocator.StringResources.GetMessage(9074), ServiceLocator.SingletonHolder1002.Box(ref FeedValue), ServiceLocator.StringResources.GetMessage(36222), ServiceLocator.SingletonHolder1002.Box(ref DepthValue)));
               ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.GetMessage(13810), paramWarn);
            }
         }
         // If neither parameter is given, a different report is raised, with a fixed message as
         // its argument.
         if(!ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.GetMessage(9074)))
         {
            if(!ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.GetMessage(9086)))
            {
               List<object> paramMissing = ServiceLocator.InstanceHolder1006.CreateList();
               ServiceLocator.MapperHolder.Add(paramMissing, ServiceLocator.StringResources.GetMessage(37494));
               ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.GetMessage(13587), paramMissing);
            }
         }

         // When the FeedValue parameter is present, unitScale is FeedValue divided by ReferenceY.
         // For example, FeedValue 6 and ReferenceY 3 give unitScale 2. The early return means the
         // DepthValue path is skipped even when both parameters were given and warned about above.
         if(ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.GetMessage(9074)))
         {
            unitScale = FeedValue / ReferenceY;
            return;
         }
         // This point is only reached without the FeedValue parameter. If DepthValue is given,
         // unitScale comes from ComputeScaleFactor; if neither parameter is given, unitScale is
         // not assigned here and keeps its earlier value.
         if(ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.GetMessage(9086)))
         {
            unitScale = ComputeScaleFactor();
         }
      }

      #endregion
   }
   #endregion
}
