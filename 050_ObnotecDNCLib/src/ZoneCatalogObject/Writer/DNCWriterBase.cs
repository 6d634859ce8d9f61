namespace Obnotec.DNCLib.ZoneCatalogObject.Writer
{
	/// <summary>
	/// Base of the zone catalog writers: a subclass supplies only its machine type. It writes
	/// nothing, since no caller writes a zone catalog and the zone file's layout is not in the
	/// source.
	/// </summary>
	public abstract class DNCWriterBase
	{
		/// <summary>
		/// Gets the machine type the writer is for.
		/// </summary>
		protected abstract EnumMachineType GetMachineType();
	}
}
