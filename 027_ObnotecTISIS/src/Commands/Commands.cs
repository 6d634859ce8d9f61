using System.Windows.Input;

namespace Obnotec.TISIS.Commands
{
	/// <summary>
	/// Class for custom commands
	/// </summary>
	public static class Commands
	{
		// Ok Command
		public static readonly RoutedUICommand Ok = new RoutedUICommand("Ok", "Ok", typeof(Commands), new InputGestureCollection { new KeyGesture(Key.F11) });
		// Command for Previous Operation
		public static readonly RoutedUICommand PreviousOperation = new RoutedUICommand("Previous Operation", "Previous Operation", typeof(Commands), new InputGestureCollection { new KeyGesture(Key.F6) });
		// Command for Next Operation
		public static readonly RoutedUICommand NextOperation = new RoutedUICommand("Next Operation", "Next Operation", typeof(Commands), new InputGestureCollection { new KeyGesture(Key.F7) });
	}
}
