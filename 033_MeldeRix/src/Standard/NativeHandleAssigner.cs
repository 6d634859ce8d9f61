/*
 * AssignFrom hands the target and source pointers unchanged to mbx. It does no null or alias
 * checks of its own.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace Standard {
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal unsafe struct NativeHandleAssigner
	{
		[SpecialName]
		public static void AssignFrom(NativeHandleAssigner* target, NativeHandleAssigner* source)
		{
			global::Module1.mbx(target, source);
		}
	}
}
