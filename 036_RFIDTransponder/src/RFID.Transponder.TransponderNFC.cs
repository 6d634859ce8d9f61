using RFID.RS232.TransponderMiddleware;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.RS232.TransponderMiddleware.Enums;
using RFID.RS232.TransponderMiddleware.Messages.InventoryResponseMessage;
using RFID.RS232.TransponderMiddleware.EventArgs;

using RFID.Transponder.Errors;
using RFID.Transponder.ResultMessages;
using RFID.Transponder.Tags;
using RFID.Transponder.Tags.ISO.ISO15693;
using RFID.Transponder.Tags.Mifare.Classic;
using RFID.Transponder.Tags.Mifare.Classic.Keys;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading.Tasks;
using System.Windows;

namespace RFID.Transponder
{
	/// <summary>
	/// Wraps the serial-port middleware for a single reader. It holds the card object that matches
	/// the currently connected tag and mirrors the reader's echo, info-text and key-mode settings
	/// locally.
	/// </summary>
	public class TransponderNFC : IDisposable
	{
		#region Fields

		private RFID.Transponder.Tags.ICard mActiveCard;

		private bool mEchoOn;

		private bool mInfoText;

		private bool mIsConfigurated;

		private EnumKeyMode mKeyMode;

		private readonly TransponderSerialPortMiddleware mTransponderSerialPortMiddleware;

		#endregion Fields

		#region eine einzige Instanz des Transponders wird erstellt

		/// <summary>
		/// Private, so the only instance comes from InstanceOf.
		/// </summary>
		private TransponderNFC()
		{
			this.mTransponderSerialPortMiddleware = new RFID.RS232.TransponderMiddleware.TransponderSerialPortMiddleware();
			// Read from the settings once at construction. Later changes to the settings are not
			// picked up.
			this.IsConfigurated = Properties.Settings.Default.ConfigurationAccepted;
		}

		#endregion eine einzige Instanz des Transponders wird erstellt

		#region Events

		#region InitializedTagEvent

		/// <summary>
		/// Wird ausgelöst wenn ein Objekt für eine bestimmte Transponder-Art erstellt wird.
		/// </summary>
		public event EventHandler<EventArgs> InitializedTagEvent;

		/// <summary>
		/// Das Event, welches das InitializedTagEvent auslöst.
		/// </summary>
		protected virtual void OnInitializingTagChangedEvent()		// Die Methode ist 'virtual'!!!
		{
			// Copying the delegate first means a handler removed on another thread between the
			// check and the call cannot cause a null invocation.
			EventHandler<EventArgs> oldHandler = this.InitializedTagEvent;
			if (oldHandler == null)
			{
				return;
			}
			else
			{
				/*
				 * ... (damit wir keine "Race-Conditions" bekommen,
				 * geben wir uns eine Referenz auf den Delegate, welcher das Event enthält,
				 * bevor wir überhaupt etwas auf das Event "machen" ..),
				 * ...und feuern/Invoke() die Referenz auf das oldHandler-Event:
				 */
				oldHandler(this, System.EventArgs.Empty);
			}
		}

		#endregion InitializedTagEvent

		#region ConnectedTagChangedEvent

		/// <summary>
		/// Wird ausgelöst wenn sich ein Transponder mit dem Lesegerät verbindet.
		/// </summary>
		public event EventHandler<EventArgs> ConnectedTagChangedEvent;

		/// <summary>
		/// Das Event, welches das ConnectedTagChangedEvent auslöst.
		/// </summary>
		protected virtual void OnConnectedChangedEvent()		// Die Methode ist 'virtual'!!!
		{
			EventHandler<EventArgs> oldHandler = this.ConnectedTagChangedEvent;
			if (oldHandler == null)
			{
				return;
			}
			else
			{
				/*
				 * ... (damit wir keine "Race-Conditions" bekommen,
				 * geben wir uns eine Referenz auf den Delegate, welcher das Event enthält,
				 * bevor wir überhaupt etwas auf das Event "machen" ..),
				 * ...und feuern/Invoke() die Referenz auf das oldHandler-Event:
				 */
				oldHandler(this, System.EventArgs.Empty);
			}
		}

		#endregion ConnectedTagChangedEvent

		#region DisconnectedTagChangedEvent

		/// <summary>
		/// Wird ausgelöst wenn sich ein Transponder trennt.
		/// </summary>
		public event EventHandler<EventArgs> DisconnectedTagChangedEvent;

		/// <summary>
		/// Das Event, welches das DisconnectedTagChangedEvent auslöst.
		/// </summary>
		protected virtual void OnDisconnectedTagChangedEvent()		// Die Methode ist 'virtual'!!!
		{
			EventHandler<EventArgs> oldHandler = this.DisconnectedTagChangedEvent;
			if (oldHandler == null)
			{
				return;
			}
			else
			{
				/*
				 * ... (damit wir keine "Race-Conditions" bekommen,
				 * geben wir uns eine Referenz auf den Delegate, welcher das Event enthält,
				 * bevor wir überhaupt etwas auf das Event "machen" ..),
				 * ...und feuern/Invoke() die Referenz auf das oldHandler-Event:
				 */
				oldHandler(this, System.EventArgs.Empty);
			}
		}

		#endregion DisconnectedTagChangedEvent
		#endregion Events

		#region Open

		public bool Open()
		{
			if (this.IsOpen)
			{
				// When the port is already open, nothing is reopened, and the stored
				// DisplayConnected setting is returned instead of a fresh connection result.
				return Properties.Settings.Default.DisplayConnected;
			}

			bool lConnected = this.mTransponderSerialPortMiddleware.Open();
			if (lConnected)
			{
				// The handler is attached only after a successful open. Dispose detaches it only
				// while the port is still open.
				this.mTransponderSerialPortMiddleware.ConnectionChanged += this.OnTransponderSerialPortMiddleware_ConnectionChanged;

				// These assign the properties directly rather than calling the Set methods, so no
				// commands go to the reader. The local state just takes the values from the
				// settings.
				this.TransponderKeyMode = (EnumKeyMode)Properties.Settings.Default.Transponder_Key_Mode;

				this.InfoText = (Properties.Settings.Default.Transponder_Info_Text);

				this.EchoOn = (Properties.Settings.Default.Transponder_Echo);
			}

			return lConnected;
		}

		#endregion Open

		#region Reload

		/// <summary>
		/// Wird verwendet um das Lesegerät auf den Anfangszustand zu setzen.
		/// </summary>
		/// <returns>True: Wenn der Reset akzeptiert wurde. False: sonst.</returns>
		public bool Reload()
		{
			ICard lCard = this.Card;
			if (this.IsOpen && lCard != null)
			{
				// Card may still be null here. Open alone does not set it; only a connect
				// event does.
				lCard.Reset();
			}

			return this.mTransponderSerialPortMiddleware.Reload();
		}

		#endregion Reload

		#region SetKeyMode

		/// <summary>
		/// Die KeyMode wird auf den Schlüssel des RFID-Lesegerät/Scanner/Transponder gesetzt.
		/// </summary>
		public void SetKeyMode(EnumKeyMode _KeyMode)
		{
			CommandBase lChangeKeyModeCommand;
			switch (_KeyMode)
			{
				case EnumKeyMode.KeyCmd:
					lChangeKeyModeCommand = new MifareCommand(RFID.Transponder.Configurations.Mfrc522.CommandChangeMifareKeyCmd, EnumCommandType.EnumChangeMifareKeyModeCommandByCommand);
					break;

				case EnumKeyMode.KeyEeprom:
					lChangeKeyModeCommand = new MifareCommand(RFID.Transponder.Configurations.Mfrc522.CommandChangeMifareKeyEeprom, EnumCommandType.EnumChangeMifareKeyModeCommandByEeprom);
					break;

				case EnumKeyMode.KeyTemp:
					lChangeKeyModeCommand = new MifareCommand(RFID.Transponder.Configurations.Mfrc522.CommandChangeMifareKeyTemp, EnumCommandType.EnumChangeMifareKeyModeCommandByTemp);
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}

			// The local key mode is set before the command is sent, whatever the reader replies.
			this.TransponderKeyMode = _KeyMode;
			// The task is not awaited, so this returns while the command may still be in flight,
			// and its result is never read.
			Task<ResultMessageBase> lTask = this.WriteCommand(lChangeKeyModeCommand);
		}

		#endregion SetKeyMode

		#region SetEchoOn

		/// <summary>
		/// Wird genutzt um das Lesegerät anzuweisen an den Computer/Host
		/// gesendet gekommen Befehle wieder zu senden. Sinnvoll zum Debuggen von
		/// Routinen.
		/// </summary>
		/// <param name="_EchoOn">true: wird an den Computer zurückgesendet. false: sonst.</param>
		public void SetEchoOn(bool _EchoOn)
		{
			this.EchoOn = _EchoOn;
			string lCommand = _EchoOn ? RFID.Transponder.Configurations.Mfrc522.CommandSwitchEchoOn : RFID.Transponder.Configurations.Mfrc522.CommandSwitchEchoOff;
			// Same pattern as SetKeyMode: the flag is stored first, and the reply is not awaited.
			Task<ResultMessageBase> lTask = this.WriteCommand(new MifareCommand(lCommand, EnumCommandType.EnumDisplInfoEchoOnOff));
		}

		#endregion SetEchoOn

		#region SetInfoText

		/// <summary>
		/// Wird genutzt um das Lesegerät anzuweisen Texte anzuzeigen.
		/// Text wie zum Beispiel die Karten UUID.
		/// </summary>
		/// <param name="_InfoText">true: Lesegerät zeigt Texte. false: sonst.</param>
		public void SetInfoText(bool _InfoText)
		{
			this.InfoText = _InfoText;
			string lCommand = _InfoText ? RFID.Transponder.Configurations.Mfrc522.CommandSwitchInfoTextOn : RFID.Transponder.Configurations.Mfrc522.CommandSwitchInfoTextOff;
			Task<ResultMessageBase> lTask = this.WriteCommand(new MifareCommand(lCommand, EnumCommandType.EnumDisplInfoTextOnOff));
		}

		#endregion SetInfoText

		#region WriteCommand

		/// <summary>
		/// Kommunikation mit dem Transponder (dem CardScannerDevice) - es wird das kommando
		/// an den Transponder gesendet und eine Antwort von diesem zurück erwartet.
		/// Meldet die Antwort einen Fehler, wird eine Fehlermeldung zurückgegeben, sonst die Antwort als Text.
		/// </summary>
		public async Task<ResultMessageBase> WriteCommand(CommandBase _Command)
		{
			// Only MFRC commands need a tag present at the middleware. Every other command still
			// fails the Card check below.
			if (_Command.IsMfrcCommand())
			{
				if (this.mTransponderSerialPortMiddleware.IsTagConnected == false)
				{
					return null;
				}
			}
			// Without an active card, every command returns null without being sent. This includes
			// the echo, info-text and key-mode commands, so their local flags change even when
			// nothing reaches the reader.
			if (this.Card == null)
			{
				return null;
			}

			// A null acknowledgement means no reply arrived, and the caller gets null rather than
			// an error result.
			string lCommandAcknowledgement = await this.mTransponderSerialPortMiddleware.WriteCommand(_Command);

			if (lCommandAcknowledgement == null)
			{
				return null;
			}

			// The reply is decoded before the error check, and the decoded text is what goes into
			// both kinds of result.
			string lDecodedAcknowledgement = lCommandAcknowledgement.DecodeFromRfc1342();
			if (EnumMfrc522CommandAcknowledgement.IsAckHasInternalErrors(lDecodedAcknowledgement))
			{
				Error lErrorMessage = EnumMfrc522CommandAcknowledgement.GetError(lDecodedAcknowledgement);
				ResultMessageError lResultMessage = new ResultMessageError();
				lResultMessage.UpdateFromISerialWrite(_Command);
				lResultMessage.UpdateFromTransponderException(lErrorMessage);
				lResultMessage.UpdateFromIAcknowledgement(lDecodedAcknowledgement);
				return lResultMessage;
			}

			ResultMessageText lResultMessageText = new ResultMessageText();
			lResultMessageText.UpdateFromISerialWrite(_Command);
			lResultMessageText.UpdateFromIAcknowledgement(lDecodedAcknowledgement);
			return lResultMessageText;
		}

		#endregion WriteCommand

		#region WriteCommand

		/// <summary>
		/// Wird verwendet für die Übermittlung von mehr als einem Befehl an das Lesegerät.
		/// Es wird eine Liste mit den entsprechenden Kommandos übergeben.
		/// </summary>
		public async Task<List<ResultMessageBase>> WriteCommand(List<CommandBase> _Commands)
		{
			List<ResultMessageBase> lResultMessageList = null;
			// An empty list gives null, not an empty list. A null list throws here.
			if (_Commands.Count <= 0)
			{
				return null;
			}
			lResultMessageList = new List<ResultMessageBase>();
			foreach (CommandBase lCommand in _Commands)
			{

				// Commands run one after another in list order. Null results are dropped, so
				// positions in the result list need not match positions in the command list.
				ResultMessageBase lResultMessage = await this.WriteCommand(lCommand);
				if (lResultMessage != null)
				{
					lResultMessageList.Add(lResultMessage);
				}
			}

			return lResultMessageList;
		}

		#endregion WriteCommand

		#region Dispose

		public void Dispose()
		{
			// Checked so the handler is removed only when it could have been attached.
			if (this.mTransponderSerialPortMiddleware.IsOpen)
			{
				this.mTransponderSerialPortMiddleware.ConnectionChanged -= this.OnTransponderSerialPortMiddleware_ConnectionChanged;
			}
			this.mTransponderSerialPortMiddleware.Dispose();
		}

		#endregion Dispose

		#region OnTransponderSerialPortMiddleware_ConnectionChanged

		private void OnTransponderSerialPortMiddleware_ConnectionChanged(object _Sender, ConnectionChangedEventArgs _Event)
		{
			string lDeviceNameInUnicode = _Event.TransponderName;
			EnumConnectionType lTypeOfConnection = _Event.TypeOfConnection;
			switch (lTypeOfConnection)
			{
				case EnumConnectionType.EnumHasConnected:
					// The decoded name picks the card type, but the card is built from the raw,
					// undecoded name.
					switch (lDeviceNameInUnicode.DecodeFromRfc1342())
					{
						case RFID.Transponder.Configurations.Mfrc522.MifareClassicName:
							this.Card = new MifareCardClassic(lDeviceNameInUnicode);
							break;

						case RFID.Transponder.Configurations.SparQ.ISO15693Name:
							this.Card = new ISO15693Card(lDeviceNameInUnicode);
							break;

						// For an unknown tag, the previous Card is kept and no connected event
						// fires.
						default:
							MessageBoxResult lResult = MessageBox.Show("Not impplemented: ", "OnTransponderSerialPortMiddleware_ConnectionChanged", MessageBoxButton.OK, MessageBoxImage.Error);
							return;
					}

					this.OnConnectedChangedEvent();
					break;

				case EnumConnectionType.EnumConnectionClosed:
					// Copied to a local so the null check and the Reset act on the same object.
					ICard lCard = this.Card;
					if (lCard != null)
					{
						lCard.Reset();
					}

					// Cleared before the event fires, so disconnect handlers already see no card.
					this.Card = null;
					this.OnDisconnectedTagChangedEvent();
					break;

				default:
					// Any other connection type throws inside the middleware's event callback.
					throw new ArgumentOutOfRangeException();
			}
		}

		#endregion OnTransponderSerialPortMiddleware_ConnectionChanged

		#region TagConnected

		/// <summary>
		/// Comes straight from the middleware and may differ from whether Card is set.
		/// </summary>
		public bool TagConnected => this.mTransponderSerialPortMiddleware.IsTagConnected;

		#endregion TagConnected

		#region IsOpen

		public bool IsOpen => this.mTransponderSerialPortMiddleware.IsOpen;

		#endregion IsOpen

		#region Card

		public ICard Card
		{
			get => this.mActiveCard;

			set => this.mActiveCard = value;
		}

		#endregion Card

		#region EchoOn

		public bool EchoOn
		{
			get => this.mEchoOn;

			set => this.mEchoOn = value;
		}

		#endregion EchoOn

		#region InfoText

		public bool InfoText
		{
			get => this.mInfoText;

			set => this.mInfoText = value;
		}

		#endregion InfoText

		#region IsConfigurated

		public bool IsConfigurated
		{
			get => this.mIsConfigurated;

			set => this.mIsConfigurated = value;
		}

		#endregion IsConfigurated

		#region TransponderKeyMode

		public EnumKeyMode TransponderKeyMode
		{
			get => this.mKeyMode;

			set => this.mKeyMode = value;
		}

		#endregion TransponderKeyMode

		#region Instance

		private static TransponderNFC s_InstanceOf;

		public static TransponderNFC InstanceOf
		{
			get
			{
				// Lazy creation without locking. Concurrent first access from several threads
				// could create more than one instance.
				if (s_InstanceOf == null)
				{
					s_InstanceOf = new TransponderNFC();
				}

				return s_InstanceOf;
			}
		}

		#endregion Instance
	}
}
