/*
 * Chooses a status icon for the NC mode reported in a MachineInfos object, building a BitmapImage
 * from a relative URI under /Images/MachineToolIcons/Icons. Its switch mirrors
 * MachineInfoToModeTextConverter: five modes get their own icon, and JOG shows the same jog icon
 * for each of its four handled increments. Unlike the text converter, it does not log unhandled
 * modes and increments. Those cases, and any value that is not MachineInfos, yield null, which
 * leaves the bound image empty.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Obnotec.TISIS.Package;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Converters
{
    public class MachineInfoToNCModeImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Stays null unless one of the explicit cases below assigns it.
            BitmapImage objBitmapImage = null;
            if (value is MachineInfos)
            {
                MachineInfos.EnumNCMode mode = ((MachineInfos)value).NCMode;
                // Read for the JOG branch only.
                EnumHandleInc inc = ((MachineInfos)value).HandleInc;
                switch (mode)
                {
                    case MachineInfos.EnumNCMode.EMERGENCY:
                        {
                            // A new BitmapImage is created on every conversion, and nothing is
                            // cached between calls.
                            objBitmapImage = new BitmapImage(new Uri(@"/Images/MachineToolIcons/Icons/emergency.png", UriKind.RelativeOrAbsolute));
                            break;
                        }
                    case MachineInfos.EnumNCMode.MANUAL:
                        {
                            objBitmapImage = new BitmapImage(new Uri(@"/Images/MachineToolIcons/Icons/manual.png", UriKind.RelativeOrAbsolute));
                            break;
                        }
                    case MachineInfos.EnumNCMode.REFERENCE:
                        {
                            objBitmapImage = new BitmapImage(new Uri(@"/Images/MachineToolIcons/Icons/reference.png", UriKind.RelativeOrAbsolute));
                            break;
                        }
                    case MachineInfos.EnumNCMode.EDITCONTROL:
                        {
                            objBitmapImage = new BitmapImage(new Uri(@"/Images/MachineToolIcons/Icons/editcontrol.png", UriKind.RelativeOrAbsolute));
                            break;
                        }
                    case MachineInfos.EnumNCMode.HANDLE:
                        {
                            objBitmapImage = new BitmapImage(new Uri(@"/Images/MachineToolIcons/Icons/handle.png", UriKind.RelativeOrAbsolute));
                            break;
                        }
                    case MachineInfos.EnumNCMode.JOG:
                        {
                            // All four increment cases load the same jog.png, so this inner switch
                            // only decides whether any icon is shown. JOG with any other increment
                            // returns null.
                            switch (inc)
                            {
                                case EnumHandleInc.HANDLEINC6:
                                    {
                                        objBitmapImage = new BitmapImage(new Uri(@"/Images/MachineToolIcons/Icons/jog.png", UriKind.RelativeOrAbsolute));
                                        break;
                                    }
                                case EnumHandleInc.HANDLEINC7:
                                    {
                                        objBitmapImage = new BitmapImage(new Uri(@"/Images/MachineToolIcons/Icons/jog.png", UriKind.RelativeOrAbsolute));
                                        break;
                                    }
                                case EnumHandleInc.HANDLEINC8:
                                    {
                                        objBitmapImage = new BitmapImage(new Uri(@"/Images/MachineToolIcons/Icons/jog.png", UriKind.RelativeOrAbsolute));
                                        break;
                                    }
                                case EnumHandleInc.HANDLEINC9:
                                    {
                                        objBitmapImage = new BitmapImage(new Uri(@"/Images/MachineToolIcons/Icons/jog.png", UriKind.RelativeOrAbsolute));
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            return objBitmapImage;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
