/*
 * Native list node whose Assign forwards both pointers to Module1.qhc.
 */
namespace Standard
{
	[System.Runtime.CompilerServices.NativeCppClass]
	[Microsoft.VisualC.DebugInfoInPDB]
	[Microsoft.VisualC.MiscellaneousBits(64)]
	internal struct NativeListNode
	{
		public static unsafe void Assign(NativeListNode* target, NativeListNode* source)
		{
			global::Module1.qhc(target, source);
		}
	}
}
