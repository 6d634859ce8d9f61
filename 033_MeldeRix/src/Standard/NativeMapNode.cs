/*
 * Native map node whose Assign forwards both pointers to Module1.qhd.
 */
namespace Standard
{
	[Microsoft.VisualC.MiscellaneousBits(64)]
	[System.Runtime.CompilerServices.NativeCppClass]
	[Microsoft.VisualC.DebugInfoInPDB]
	internal struct NativeMapNode
	{
		public static unsafe void Assign(NativeMapNode* target, NativeMapNode* source)
		{
			global::Module1.qhd(target, source);
		}
	}
}
