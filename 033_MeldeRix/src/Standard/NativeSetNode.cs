/*
 * Native set node whose Assign forwards both pointers to Module1.ufk.
 */
namespace Standard
{
	[System.Runtime.CompilerServices.NativeCppClass]
	[Microsoft.VisualC.MiscellaneousBits(64)]
	[Microsoft.VisualC.DebugInfoInPDB]
	internal struct NativeSetNode
	{
		public static unsafe void Assign(NativeSetNode* target, NativeSetNode* source)
		{
			global::Module1.ufk(target, source);
		}
	}
}
