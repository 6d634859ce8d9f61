namespace SolroTro.ServiceInterface.DataModel.ExternalCorrections
{
	/// <summary>
	/// Define an ExternalCorrectionInfos class.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class ExternalCorrectionInfos : System.IEquatable<ExternalCorrectionInfos>, System.ComponentModel.INotifyPropertyChanged, System.ICloneable
	{
		#region private attributes

		private bool finishedPartValue;

		private bool requestExternalCorrection;

		private bool externalDeviceIsPresent;

		private bool barrelRotation;

		private bool barChanging;

		private bool statusSynchro1;

		private bool statusSynchro2;

		private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

		#endregion

		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="ExternalCorrectionInfos" /> class.
		/// </summary>
		public ExternalCorrectionInfos()
		{
		}

		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets the finished part.
		/// </summary>
		/// <value>
		/// The finished part.
		/// </value>
		[System.Runtime.Serialization.DataMember]
		[SolroTro.ServiceInterface.Attributes.OPCUANode("FinishedPart")]
		public bool FinishedPart
		{
			get
			{
				return this.finishedPartValue;
			}

			set
			{
				// Unlike HistoryEntry, these setters notify on every assignment, even when the
				// value is unchanged.
				this.finishedPartValue = value; 
				this.OnPropertyChanged("FinishedPart");
			}
		}

		/// <summary>
		/// Gets or sets the request external correction.
		/// </summary>
		/// <value>
		/// The request external correction.
		/// </value>
		[System.Runtime.Serialization.DataMember]
		[SolroTro.ServiceInterface.Attributes.OPCUANode("RequestExternalCorrection")]
		public bool RequestExternalCorrection
		{
			get
			{
				return this.requestExternalCorrection;
			}

			set
			{
				this.requestExternalCorrection = value;
				this.OnPropertyChanged("RequestExternalCorrection");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [external device is present].
		/// </summary>
		/// <value>
		///   <c>true</c> if [external device is present]; otherwise, <c>false</c>.
		/// </value>
		[System.Runtime.Serialization.DataMember]
		[SolroTro.ServiceInterface.Attributes.OPCUANode("ExternalDeviceIsPresent")]
		public bool ExternalDeviceIsPresent
		{
			get
			{
				return this.externalDeviceIsPresent;
			}

			set
			{
				this.externalDeviceIsPresent = value;
				this.OnPropertyChanged("ExternalDeviceIsPresent");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [barrel rotation].
		/// </summary>
		/// <value>
		///   <c>true</c> if [barrel rotation]; otherwise, <c>false</c>.
		/// </value>
		[System.Runtime.Serialization.DataMember]
		[SolroTro.ServiceInterface.Attributes.OPCUANode("BarrelRotation")]
		public bool BarrelRotation
		{
			get
			{
				return this.barrelRotation;
			}

			set
			{
				this.barrelRotation = value;
				this.OnPropertyChanged("BarrelRotation");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [bar changing].
		/// </summary>
		/// <value>
		///   <c>true</c> if [bar changing]; otherwise, <c>false</c>.
		/// </value>
		[System.Runtime.Serialization.DataMember]
		[SolroTro.ServiceInterface.Attributes.OPCUANode("BarChanging")]
		public bool BarChanging
		{
			get
			{
				return this.barChanging;
			}

			set
			{
				this.barChanging = value;
				this.OnPropertyChanged("BarChanging");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [status synchro1].
		/// </summary>
		/// <value>
		///   <c>true</c> if [status synchro1]; otherwise, <c>false</c>.
		/// </value>
		[System.Runtime.Serialization.DataMember]
		[SolroTro.ServiceInterface.Attributes.OPCUANode("StatusSynchro1")]
		public bool StatusSynchro1
		{
			get
			{
				return this.statusSynchro1;
			}

			set
			{
				this.statusSynchro1 = value;
				this.OnPropertyChanged("StatusSynchro1");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [status synchro2].
		/// </summary>
		/// <value>
		///   <c>true</c> if [status synchro2]; otherwise, <c>false</c>.
		/// </value>
		[System.Runtime.Serialization.DataMember]
		[SolroTro.ServiceInterface.Attributes.OPCUANode("StatusSynchro2")]
		public bool StatusSynchro2
		{
			get
			{
				return this.statusSynchro2;
			}

			set
			{
				this.statusSynchro2 = value;
				this.OnPropertyChanged("StatusSynchro2");
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Shallow copy: the clone shares the PropertyChangedEvent delegate, so subscribers of
			// the original also receive the clone's notifications.
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="_Other">An object to compare with this object.</param>
		/// <returns>
		///   <c>true</c> if the current object is equal to the <paramref name="_Other" /> parameter; otherwise, <c>false</c>.
		/// </returns>
		public bool Equals(ExternalCorrectionInfos _Other)
		{
			// All seven flags must match. A null argument returns false, and there is no reference
			// shortcut, so every flag is compared even when the argument is this instance.
			if (_Other != null)
			{
				// Compares this instance's fields against the other instance's properties; the
				// values are the same because each getter returns its field directly.
				if (this.finishedPartValue == _Other.FinishedPart)
				{
					if (this.requestExternalCorrection == _Other.RequestExternalCorrection)
					{
						if (this.externalDeviceIsPresent == _Other.ExternalDeviceIsPresent)
						{
							if (this.barrelRotation == _Other.BarrelRotation)
							{
								if (this.barChanging == _Other.BarChanging)
								{
									if (this.statusSynchro1 == _Other.StatusSynchro1)
									{
										return this.statusSynchro2 == _Other.StatusSynchro2;
									}
								}
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Events whenever a property value changes.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			// Lock-free subscription: the CompareExchange loop retries whenever another thread
			// changed the handler list in between.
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
		/// Called when property changed.
		/// </summary>
		/// <param name="_PropertyName">Name of the property.</param>
		protected virtual void OnPropertyChanged(string _PropertyName)
		{
			// Copied to a local first so a handler removed on another thread cannot cause a null
			// call.
			System.ComponentModel.PropertyChangedEventHandler eventHandler = this.PropertyChangedEvent;
			if (eventHandler != null)
			{
				eventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
			}
		}
		#endregion
	}
}
