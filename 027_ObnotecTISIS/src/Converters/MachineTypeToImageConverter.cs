/*
 * Turns a machine type into a BitmapImage for WPF bindings, choosing a picture through a switch
 * over the enum value. It accepts two distinct enum types: the one from the service data model's
 * MachineInfos and the one from Obnotec.DNCLib. Each type has its own mapping. Several machine
 * types share one picture, and any value that is not mapped falls back to the SIGMA_XL picture.
 * Every call builds a new BitmapImage and nothing is cached. Converting back is not supported, so
 * the converter only works one way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Converter de recuperation de l'image en fonction du type de machine  <see cref="EnumMachineType"/>
    /// </summary>
    public class MachineTypeToImageConverter : IValueConverter
    {
        /// <summary>
        /// Constructeur par defaut
        /// </summary>
        public MachineTypeToImageConverter()
        {
        }

        /// <summary>
        /// Conversion vers image 
        /// </summary>
        /// <param name="value">Type de machine</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>image generee</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A type test on the boxed value is false for null and for plain integers, so those
            // skip both switches. For example, a boxed int 3 is not read as an enum member and
            // reaches the final fallback.
            if (value is EnumMachineType)
            {
                EnumMachineType machineType = (EnumMachineType)value;
                // Left/right and D/M variants often share a picture: T12 and T13 use 32_T12_T13,
                // the four 025/08 models use bo_025, and each TR42, TR41 and TR21 D/M pair maps to
                // a single image.
                switch (machineType)
                {
                    // This path has no assembly prefix, so it is looked up in the application's
                    // own resources rather than in the TISIS.Machinebrd assembly that every other
                    // path names.
                    case EnumMachineType.T10: return new BitmapImage(new Uri("/Images/Machines/25_T10.png", UriKind.Relative));
                    case EnumMachineType.T12: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/32_T12_T13.png", UriKind.Relative));
                    case EnumMachineType.T13: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/32_T12_T13.png", UriKind.Relative));
                    case EnumMachineType.T15: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/32_T15.png", UriKind.Relative));
                    case EnumMachineType.T17: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/42_T17.png", UriKind.Relative));
                    case EnumMachineType.T176: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/42_T17_TW6CN.png", UriKind.Relative));
                    case EnumMachineType.Sigma25: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/25_SIGMA.png", UriKind.Relative));
                    case EnumMachineType.Major025: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/bo_025.png", UriKind.Relative));
                    case EnumMachineType.Micro025: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/bo_025.png", UriKind.Relative));
                    case EnumMachineType.Macro025: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/bo_025.png", UriKind.Relative));
                    case EnumMachineType.Micro08: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/bo_025.png", UriKind.Relative));
                    case EnumMachineType.TR3011708D: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/20_TR30.png", UriKind.Relative));
                    case EnumMachineType.TR3011708G: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/27_TR30G.png", UriKind.Relative));
                    case EnumMachineType.TR3021510D: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/30_TR30.png", UriKind.Relative));
                    case EnumMachineType.TR3021510G: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/31_TR30G.png", UriKind.Relative));
                    case EnumMachineType.TR4231021D: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/42_TR42ProD.png", UriKind.Relative));
                    case EnumMachineType.TR4231021M: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/42_TR42ProD.png", UriKind.Relative));
                    case EnumMachineType.TR4111021D: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/42_TR41D.png", UriKind.Relative));
                    case EnumMachineType.TR4111021M: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/42_TR41D.png", UriKind.Relative));
                    case EnumMachineType.TR2111021D: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/38_TR21G.png", UriKind.Relative));
                    case EnumMachineType.TR2111021M: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/38_TR21G.png", UriKind.Relative));
                    case EnumMachineType.TR2101021DG: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/38_TR21G.png", UriKind.Relative));
                    case EnumMachineType.TR2101021MG: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/38_TR21G.png", UriKind.Relative));
                    case EnumMachineType.M102021: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/20_M102021.png", UriKind.Relative));
                    // Any member not listed above, including a number cast to the enum that names
                    // no member, gets the SIGMA_XL picture.
                    default: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/32_SIGMA_XL.png", UriKind.Relative));
                }
            }
            else if (value is Obnotec.DNCLib.EnumMachineType)
            {
                // The DNCLib enum is mapped separately and has partly different members. Sigma25R
                // shares the Sigma picture, TR4210222D gets the 42_TR42ProG image and TR2121021M
                // gets 38_TR21_M, and neither of those two images is used by the first branch.
                Obnotec.DNCLib.EnumMachineType machineType = (Obnotec.DNCLib.EnumMachineType)value;
                switch (machineType)
                {
                    case Obnotec.DNCLib.EnumMachineType.T10: return new BitmapImage(new Uri("/Images/Machines/25_T10.png", UriKind.Relative));
                    case Obnotec.DNCLib.EnumMachineType.Sigma25: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/25_SIGMA.png", UriKind.Relative));
                    case Obnotec.DNCLib.EnumMachineType.Sigma25R: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/25_SIGMA.png", UriKind.Relative));
                    case Obnotec.DNCLib.EnumMachineType.TR4210421D: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/42_TR42ProD.png", UriKind.Relative));
                    case Obnotec.DNCLib.EnumMachineType.TR4210222D: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/42_TR42ProG.png", UriKind.Relative));
                    case Obnotec.DNCLib.EnumMachineType.TR2111021D: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/38_TR21G.png", UriKind.Relative));
                    case Obnotec.DNCLib.EnumMachineType.TR2121021M: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/38_TR21_M.png", UriKind.Relative));
                    case Obnotec.DNCLib.EnumMachineType.TR4111021D: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/42_TR41D.png", UriKind.Relative));
                    case Obnotec.DNCLib.EnumMachineType.M102021: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/20_M102021.png", UriKind.Relative));
                    // Like the first branch, any member not listed here gets the SIGMA_XL picture.
                    default: return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/32_SIGMA_XL.png", UriKind.Relative));
                }
            }
            else
            {
                // Null and every other type end here, so a binding always receives an image from
                // this converter and never null.
                return new BitmapImage(new Uri("/TISIS.Machinebrd;component/Resources/Images/Machines/32_SIGMA_XL.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Non supporte
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Bindings that use this converter must be OneWay or OneTime, because writing an image
            // back to a machine type throws.
            throw new NotSupportedException();
        }

    }
}
