/*
 * Code-behind for a WPF context menu whose items and layout come entirely from its XAML markup;
 * the constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;
using ISOTracer.Windows;
using ISOTracer.Data;
using ISOTracer.Data.System;
using ISOTracer.Functions.Common;
using ISOTracer.Functions.Cycles;

namespace ISOTracer.ContextMenu
{
    /// <summary>
    /// Interaction logic for FunctionContextMenu.xaml
    /// </summary>
    public partial class FunctionContextMenu : System.Windows.Controls.ContextMenu
    {
        public FunctionContextMenu()
        {
            this.InitializeComponent();
        }
    }
}
