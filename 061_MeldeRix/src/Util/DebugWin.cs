using System.Diagnostics;


namespace MeldeRix.Util
{
	public static class DebugWin
  {
    public static void WriteLine(string message) {
#if DEBUG
      Debug.WriteLine(message);
#endif
    }
  }
}
