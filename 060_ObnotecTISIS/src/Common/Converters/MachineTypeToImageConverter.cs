/*
 * Turns a machine type into one of three image resources for WPF data binding. The value may be an
 * instance of either of two machine-type enums, or any object whose ToString text parses as a
 * member name or number of one of them. The local SolroTro enum is tried first, and its switch
 * ends in a default, so a value it accepts is settled there. The DNCLib enum is tried only when
 * the first parse fails. Null input and values neither enum accepts both fall through to the first
 * image, and conversion runs one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SolroTro.ServiceInterface.DataModel.MachineInfos;
namespace Obnotec.TISIS.Common.Converters
{
    /// <summary>
    /// Holds no state, so one instance can be shared by many bindings as a static resource.
    /// </summary>
    public class MachineTypeToImageConverter : IValueConverter
    {
        /// <summary>
        /// Target type, parameter and culture are ignored; the result depends only on the value,
        /// and the result is always one of Machine_01, Machine_02 or Machine_03, never null.
        /// </summary>
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // A null value skips both enum checks and reaches the final return, so an unset
            // binding source still shows the first image.
            if (_Value != null)
            {
                // Enum.TryParse is case-sensitive here and also accepts numeric text, so a string
                // such as "3" parses into this enum even if no member has that number; that value
                // then hits the default case and returns Machine_01. A DNCLib enum value also
                // reaches this test through its ToString name, so a DNCLib member whose name
                // exists in this enum is mapped by this switch rather than the one below.
                if (_Value is EnumMachineType || Enum.TryParse(_Value.ToString(), out EnumMachineType machType))
                {
                    // The value is converted a second time instead of reusing the TryParse result;
                    // Enum.Parse cannot throw here because it applies the same rules as the
                    // TryParse that has just succeeded.
                    EnumMachineType mt = _Value is EnumMachineType ? (EnumMachineType)_Value : (EnumMachineType)Enum.Parse(typeof(EnumMachineType), _Value.ToString());
                    // Every branch of this switch returns, including the default, so once the test
                    // above passes, the DNCLib block below is never reached for this value.
                    switch (mt)
                    {
                        // All IA-prefixed members map to Machine_01, the same image the default
                        // gives, so removing any of these cases would not change the result; the
                        // explicit lines only matter if the default is changed.
                        case EnumMachineType.IA_30m: return ImageResource.Machine_01;
                        case EnumMachineType.IA_30mx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_20m: return ImageResource.Machine_01;
                        case EnumMachineType.IA_20c: return ImageResource.Machine_01;
                        case EnumMachineType.IA_20b: return ImageResource.Machine_01;
                        case EnumMachineType.IA_20: return ImageResource.Machine_01;
                        case EnumMachineType.IA_20bx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_15m: return ImageResource.Machine_01;
                        case EnumMachineType.IA_15b: return ImageResource.Machine_01;
                        case EnumMachineType.IA_15: return ImageResource.Machine_01;
                        case EnumMachineType.IA_15bx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_07b: return ImageResource.Machine_01;
                        case EnumMachineType.IA_07: return ImageResource.Machine_01;
                        case EnumMachineType.IA_07bx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_09: return ImageResource.Machine_01;
                        case EnumMachineType.IA_09b: return ImageResource.Machine_01;
                        case EnumMachineType.IA_09bx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_05m: return ImageResource.Machine_01;
                        case EnumMachineType.IA_05b: return ImageResource.Machine_01;
                        case EnumMachineType.IA_05: return ImageResource.Machine_01;
                        case EnumMachineType.IA_05bx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_17: return ImageResource.Machine_01;
                        case EnumMachineType.IA_17m: return ImageResource.Machine_01;
                        case EnumMachineType.IA_17b: return ImageResource.Machine_01;
                        case EnumMachineType.IA_17bx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_42m: return ImageResource.Machine_01;
                        case EnumMachineType.IA_42bx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_26m: return ImageResource.Machine_01;
                        case EnumMachineType.IA_26mx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_26b: return ImageResource.Machine_01;
                        case EnumMachineType.IA_32m: return ImageResource.Machine_01;
                        case EnumMachineType.IA_32b: return ImageResource.Machine_01;
                        case EnumMachineType.IA_32bx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_7Y: return ImageResource.Machine_01;
                        case EnumMachineType.IA_7Mx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_7M: return ImageResource.Machine_01;
                        case EnumMachineType.IA_7BYx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_7By: return ImageResource.Machine_01;
                        case EnumMachineType.IA_7Px: return ImageResource.Machine_01;
                        case EnumMachineType.IA_9Y: return ImageResource.Machine_01;
                        case EnumMachineType.IA_9Yx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_9B: return ImageResource.Machine_01;
                        case EnumMachineType.IA_9Bx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_9P: return ImageResource.Machine_01;
                        case EnumMachineType.IA_9Px: return ImageResource.Machine_01;
                        case EnumMachineType.IA_6BYx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_6By: return ImageResource.Machine_01;
                        case EnumMachineType.IA_6Bx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_6B: return ImageResource.Machine_01;
                        case EnumMachineType.IA_8Yx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_8Y: return ImageResource.Machine_01;
                        case EnumMachineType.IA_8By: return ImageResource.Machine_01;
                        case EnumMachineType.IA_8B: return ImageResource.Machine_01;
                        case EnumMachineType.IA_8Bx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_4B: return ImageResource.Machine_01;
                        case EnumMachineType.IA_4Bx: return ImageResource.Machine_01;
                        case EnumMachineType.IA_6Y: return ImageResource.Machine_01;
                        case EnumMachineType.IA_6Yx: return ImageResource.Machine_01;

                        // DECO-prefixed members, including the タイプ variants, map to Machine_02.
                        // For example, the string "DECO_105B" parses here and returns Machine_02.
                        // A DECO member not listed in this group would fall to the default and
                        // show Machine_01 instead.
                        case EnumMachineType.DECO_329Y: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_307Y: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_329Y_タイプ: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_107Y_タイプ: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_329P: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_307P: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_329PX: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_307PX: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_213B3x_タイプ: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_213B3: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_105BX: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_105B: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_105BX_タイプ: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_227_タイプ: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_109_タイプ: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_213Y_タイプ: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_213B2x_タイプ: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_213B2: return ImageResource.Machine_02;
                        case EnumMachineType.DECO_213Yx_タイプ: return ImageResource.Machine_02;

                        // Only these two REV members produce Machine_03; any other member of this
                        // enum, listed or not, ends up with Machine_01 or Machine_02.
                        case EnumMachineType.REV_26B: return ImageResource.Machine_03;
                        case EnumMachineType.REV_32B: return ImageResource.Machine_03;
                        // Catches members with no case above and out-of-range numeric values,
                        // mapping them all to Machine_01.
                        default: return ImageResource.Machine_01;
                    }
                }
                // Reached only when the value is not the local enum and its text did not parse
                // into the local enum. For example, a plain string naming a member that exists
                // only in DNCLib lands here.
                if (_Value is DNCLib.EnumMachineType || Enum.TryParse(_Value.ToString(), out DNCLib.EnumMachineType dncMachType))
                {
                    // As in the first block, Enum.Parse repeats a parse that TryParse has already
                    // proven valid, so it does not throw.
                    DNCLib.EnumMachineType mt = _Value is DNCLib.EnumMachineType ? (DNCLib.EnumMachineType)_Value : (DNCLib.EnumMachineType)Enum.Parse(typeof(DNCLib.EnumMachineType), _Value.ToString());
                    // Unlike the first switch, this one has no default. A DNCLib member without a
                    // case, or an undefined numeric value, leaves the switch and returns
                    // Machine_01 from the last line of the method.
                    switch (mt)
                    {
                        // IA-prefixed DNCLib members map to Machine_01, the same result an
                        // unmatched member gets from the fall-through, so these cases only make
                        // the mapping explicit.
                        case DNCLib.EnumMachineType.IA_30m: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_30mx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_20m: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_15m: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_20: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_20bx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_20b: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_15: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_15b: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_15bx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_07: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_07b: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_07bx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_09: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_09b: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_09bx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_05: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_05b: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_05bx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_17: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_17b: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_17bx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_42m: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_42bx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_26m: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_26b: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_32m: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_32b: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_32bx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_7Y: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_7Mx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_7BYx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_7By: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_7Px: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_9Y: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_9Yx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_9B: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_9Bx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_9P: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_9Px: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_6BYx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_6By: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_6Bx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_6B: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_8Yx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_8Y: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_8By: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_8B: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_8Bx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_4B: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_4Bx: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_6Y: return ImageResource.Machine_01;
                        case DNCLib.EnumMachineType.IA_6Yx: return ImageResource.Machine_01;

                        // DECO-prefixed DNCLib members map to Machine_02. This list differs from
                        // the local enum's list, for example DECO_213YX appears here, so a name
                        // may map differently depending on which enum accepts it. No REV case
                        // appears in this switch, so a DNCLib value reaching it never yields
                        // Machine_03.
                        case DNCLib.EnumMachineType.DECO_329Y: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_307Y: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_107Y_タイプ: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_329P: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_307P: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_329PX: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_307PX: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_213B3x_タイプ: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_213B3: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_105BX: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_105B: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_227_タイプ: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_109_タイプ: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_213Y_タイプ: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_213YX: return ImageResource.Machine_02;
                        case DNCLib.EnumMachineType.DECO_213B2: return ImageResource.Machine_02;
                    }
                }
            }
            // Shared fallback for three paths: a null value, a value neither enum can parse, and a
            // DNCLib member with no case in the second switch. Each returns Machine_01.
            return ImageResource.Machine_01;
        }
        /// <summary>
        /// Throws NotSupportedException whenever it is called. Bindings using this converter must
        /// therefore be OneWay or OneTime, because a TwoWay or OneWayToSource binding would call
        /// this method when the target changes.
        /// </summary>
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture) => throw new NotSupportedException();
    }
}
