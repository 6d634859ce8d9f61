namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History
{
	/// <summary>
	/// The parts of HistoryEntry that read its text forms.
	/// </summary>
	public partial class HistoryEntry
	{
		private string commentaryValue;

		/// <summary>
		/// Gets or sets the commentary of the entry (the message given when the operation was reset).
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public string Commentary
		{
			get { return this.commentaryValue; }
			set { if (value != this.commentaryValue) { this.commentaryValue = value; this.OnPropertyChanged("Commentary"); } }
		}

		/// <summary>
		/// Reads a date in the layout StringDate writes, "dd/MM/yyyy HH:mm:ss".
		/// </summary>
		private System.DateTime toDate(string _Value)
		{
			return System.DateTime.ParseExact(_Value, "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
