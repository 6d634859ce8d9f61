/*
 * Native tree node whose Assign forwards both pointers to Module1.qnp.
 */
namespace Standard
{
	[Microsoft.VisualC.DebugInfoInPDB]
	[Microsoft.VisualC.MiscellaneousBits(64)]
	[System.Runtime.CompilerServices.NativeCppClass]
	internal struct NativeTreeNode
	{
		public static unsafe void Assign(NativeTreeNode* target, NativeTreeNode* source)
		{
			global::Module1.qnp(target, source);
		}
	}
}
