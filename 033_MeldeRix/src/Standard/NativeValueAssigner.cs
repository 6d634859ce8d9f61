/*
 * AssignFrom hands the target and source pointers unchanged to mbw. It does no null or alias
 * checks of its own.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace Standard {
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal unsafe struct NativeValueAssigner
	{
		[SpecialName]
		public static void AssignFrom(NativeValueAssigner* target, NativeValueAssigner* source)
		{
			global::Module1.mbw(target, source);
		}
	}
}
