/*
 * Native queue node whose Assign forwards both pointers to Module1.qmh.
 */
namespace Standard
{
	[Microsoft.VisualC.MiscellaneousBits(64)]
	[System.Runtime.CompilerServices.NativeCppClass]
	[Microsoft.VisualC.DebugInfoInPDB]
	internal struct NativeQueueNode
	{
		public static unsafe void Assign(NativeQueueNode* target, NativeQueueNode* source)
		{
			global::Module1.qmh(target, source);
		}
	}
}
