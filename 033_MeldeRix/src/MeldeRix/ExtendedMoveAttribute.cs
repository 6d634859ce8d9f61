namespace MeldeRix 
{
	/// <summary>
	/// Base type for all postedmove attributes.
	/// </summary>
	public abstract class ExtendedMoveAttribute
	{

		/// <summary>
		/// Each attribute builds its native counterpart under the given parent move object.
		/// </summary>
		unsafe internal abstract Native.NativeMoveBase * GetMWObjectInternal (Native.NativeMoveBase *parent);
	}

} // namespace MeldeRix
