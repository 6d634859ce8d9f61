/*
 * Eight-byte native value block whose Assign and Reset forward to Module1 functions qhm and qhn,
 * taking pointers.
 */
using System.Runtime.InteropServices;

namespace Native
{
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[System.Runtime.CompilerServices.NativeCppClass]
	[Microsoft.VisualC.MiscellaneousBits(64)]
	[Microsoft.VisualC.DebugInfoInPDB]
	internal struct NativeValueBlock
	{
		public static unsafe void Assign(NativeValueBlock* target, NativeValueBlock* source)
		{
			global::Module1.qhm(target, source);
		}
		
		public static unsafe void Reset(NativeValueBlock* target)
		{
			global::Module1.qhn(target);
		}
	}
}
