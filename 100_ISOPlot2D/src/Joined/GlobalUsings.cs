// The control imports both OxyPlot.Series and OxyPlot.Wpf, and both OxyPlot.Wpf and the analyzer's
// MachineStructure: the names below mean the plot-model series and the machine axis, as the
// control's code uses them (the XAML-element LineSeries and Axis of OxyPlot.Wpf are not used here).
global using LineSeries = OxyPlot.Series.LineSeries;
global using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;
