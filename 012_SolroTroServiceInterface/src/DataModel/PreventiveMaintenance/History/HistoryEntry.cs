namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History
{
	/// <summary>
	/// Defines an HistoryEntry class.
	/// </summary>
	public partial class HistoryEntry : System.ComponentModel.INotifyPropertyChanged, System.ICloneable, System.IEquatable<HistoryEntry>
	{
		#region private attributes

		private string authorValue;

		private System.DateTime dateValue;

		private EnumAuthorType authorType;

		private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

		#endregion

		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="HistoryEntry"/> class.
		/// </summary>
		public HistoryEntry()
		{
			// Routed through the property so the default is set the same way as any later change;
			// no subscriber can exist yet, so no notification reaches anyone.
			this.AuthorType = EnumAuthorType.Unknown;
		}

		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets the author type.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		[SolroTro.ServiceInterface.Attributes.OPCUANode("AuthorType")]
		public EnumAuthorType AuthorType
		{
			get { return this.authorType; }
			set { if (value != this.authorType) { this.authorType = value; this.OnPropertyChanged("AuthorType"); } }
		}

		/// <summary>
		/// Gets or sets the author.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		[SolroTro.ServiceInterface.Attributes.OPCUANode("Author")]
		public string Author
		{
			get { return this.authorValue; }
			set { if (value != this.authorValue) { this.authorValue = value; this.OnPropertyChanged("Author"); } }
		}

		/// <summary>
		/// Gets or sets the date.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember]
		public System.DateTime Date
		{
			get { return this.dateValue; }
			set { if (value != this.dateValue) { this.dateValue = value; this.OnPropertyChanged("Date"); } }
		}

		/// <summary>
		/// Gets or sets the string date.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		[SolroTro.ServiceInterface.Attributes.OPCUANode("StringDate")]
		public string StringDate
		{
			get
			{
				System.DateTime dateTime = this.Date;
				// Seconds precision only: fractional seconds and the DateTime kind are lost, so a
				// round trip through StringDate can change Date.
				return dateTime.ToString("dd/MM/yyyy HH:mm:ss");
			}
			// toDate is not shown here; the getter always formats as "dd/MM/yyyy HH:mm:ss", so a
			// value read from StringDate is in that layout.
			set { this.Date = this.toDate(value); }
		}

		#endregion

		#region public methods

		/// <summary>
		/// Determines whether hisoty entry is empty.
		/// </summary>
		/// <returns></returns>
		public bool IsEmpty()
		{
			// An entry counts as empty only when both the date is the default and the author is
			// null, empty or whitespace; either one set makes it non-empty.
			if (this.Date == default(System.DateTime))
			{
				return string.IsNullOrWhiteSpace(this.Author);
			}

			return false;
		}

		/// <summary>
		/// Copies HistoryEntry to.
		/// </summary>
		/// <param name="_HistoryEntry">The history entry.</param>
		public void CopyTo(HistoryEntry _HistoryEntry)
		{
			_HistoryEntry.Author = this.Author;
			// The date is copied through the formatted string, so the target loses sub-second
			// ticks and may not compare Equal to this entry afterwards.
			_HistoryEntry.StringDate = this.StringDate;
			_HistoryEntry.AuthorType = this.AuthorType;
		}

		/// <summary>
		/// Convert to byte arry.
		/// </summary>
		/// <returns></returns>
		public byte[] ToBytes()
		{
			byte[] result = new byte[40];

			// Side effect: a blank author is replaced on this instance with "Not Defined" and
			// raises a change notification, even though only bytes are requested.
			string author = this.Author;
			if (string.IsNullOrWhiteSpace(author))
			{
				this.Author = "Not Defined";
				author = this.Author;
			}

			// get the author and decided to write up to 15 characters only.
			if (author.Length != 15)
			{
				author = author.PadRight(15, ' ');
			}

			if (author.Length > 15)
			{
				author = author.Substring(0, 15);
			}

			// convert into bytes
			System.Text.ASCIIEncoding.ASCII.GetBytes(System.Text.ASCIIEncoding.ASCII.GetString(System.Text.ASCIIEncoding.ASCII.GetBytes(author)), 0, 15, result, 0);

			var date = this.Date;
			long ticks = date.Ticks;

			date = new System.DateTime(1, 1, 1, 0, 0, 0);

			// Ticks are 100 ns, so dividing by 1,000,000 gives units of 0.1 s since 0001-01-01;
			// the cast to int keeps only the low 32 bits of that count. The bytes are reversed,
			// giving big-endian order on a little-endian machine.
			byte[] dateBytes = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Reverse(System.BitConverter.GetBytes((int)((ticks - date.Ticks) / 1000000))));

			// The date occupies bytes 15 to 18 of the 40-byte record.
			System.Buffer.BlockCopy(dateBytes, 0, result, 15, 4);

			System.Collections.BitArray bitArray = new System.Collections.BitArray(8);

			// Bit 5 is always set; bit 4 marks the default author type and bit 6 any other,
			// written into byte 19. Bytes 20 to 39 stay zero.
			bitArray.Set(5, true);

			if (this.AuthorType == default(EnumAuthorType))
			{
				bitArray.Set(4, true);
			}
			else
			{
				bitArray.Set(6, true);
			}

			bitArray.CopyTo(result, 19);

			return result;
		}

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Shallow copy: the clone shares the PropertyChangedEvent delegate, so handlers
			// subscribed to this instance also receive the clone's notifications.
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Determines whether the specified object instances are considered equal.
		/// </summary>
		/// <param name="_Other">The other object to compare.</param>
		/// <returns>
		///   <c>true</c> if the specified object instances are considered equal; otherwise, <c>false</c>.
		/// </returns>
		public bool Equals(HistoryEntry _Other)
		{
			if (_Other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, _Other))
			{
				return true;
			}

			if (this.authorValue == _Other.authorValue)
			{
				if (this.dateValue == _Other.dateValue)
				{
					return this.authorType == _Other.authorType;
				}
			}

			return false;
		}

		/// <summary>
		/// Determines whether the specified object instances are considered equal.
		/// </summary>
		/// <param name="_Obj">The other object to compare.</param>
		/// <returns>
		///   <c>true</c> if the specified object instances are considered equal; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object _Obj)
		{
			if (_Obj == null)
			{
				return false;
			}

			if (ReferenceEquals(this, _Obj))
			{
				return true;
			}

			if (_Obj.GetType() != this.GetType())
			{
				return false;
			}

			return this.Equals((HistoryEntry)_Obj);
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hash uses author and date but not author type; this is consistent with Equals, since
			// equal entries also share those two fields.
			return (this.authorValue != null ? this.authorValue.GetHashCode() : 0) * 397 ^ this.dateValue.GetHashCode();
		}

		/// <summary>
		/// Fires when the value of an item changes.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			// Lock-free add: retries the CompareExchange until no other thread has replaced the
			// delegate between read and write.
			add
			{
				System.ComponentModel.PropertyChangedEventHandler @event = this.PropertyChangedEvent;
				System.ComponentModel.PropertyChangedEventHandler comparison;
				do
				{
					comparison = @event;
					System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(comparison, value);
					@event = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, value2, comparison);
				}
				while ((object)@event != comparison);
			}
			// Same retry loop as add, so concurrent unsubscribes do not lose one another's
			// changes.
			remove
			{
				System.ComponentModel.PropertyChangedEventHandler @event = this.PropertyChangedEvent;
				System.ComponentModel.PropertyChangedEventHandler comparison;
				do
				{
					comparison = @event;
					System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(comparison, value);
					@event = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, value2, comparison);
				}
				while ((object)@event != comparison);
			}
		}

		#endregion

		#region private methods

		/// <summary>
		/// Called when [property changed].
		/// </summary>
		/// <param name="_PropertyName">Name of the property.</param>
		protected virtual void OnPropertyChanged(string _PropertyName)
		{
			// Copied to a local first so a concurrent unsubscribe cannot null the field between
			// the check and the call.
			System.ComponentModel.PropertyChangedEventHandler eventHandler = this.PropertyChangedEvent;
			if (eventHandler == null)
			{
				return;
			}

			eventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
		}
		#endregion
	}
}
