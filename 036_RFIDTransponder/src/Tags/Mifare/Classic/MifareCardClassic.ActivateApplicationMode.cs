/*
 * Activates application mode on a MIFARE Classic card. It reads the MAD version to set the card
 * type, then sends one command per eligible sector in a single middleware batch. The first
 * successful text reply is parsed as the traceability header. Any exception makes it report false.
 */
using NdefLibrary.Ndef;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.Application;
using RFID.Transponder.Commands;
using RFID.Transponder.Tags.Mifare.Classic.Commands;
using RFID.Transponder.Tags.Mifare.Classic.Helpers;
using RFID.Transponder.Tags.Mifare.Classic.Memory;
using RFID.Transponder.Tags.Mifare.Classic.MemoryViews;
using RFID.Transponder.Tags.Memory;
using RFID.Transponder.Tags.Mifare.Classic.MemoryViews.MifadV2;
using RFID.Transponder.Tags.Mifare.Classic.MemoryViews.NdefMessages;
using RFID.Transponder.Tags.Mifare.Classic.MemoryViews.NdefMessages.Token0106;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using RFID.Transponder.Database.DataAccess;
using RFID.Transponder.ResultMessages;
using RFID.Transponder.Tags.Mifare.Classic.TraceabilityReadPasswordFromCards;

namespace RFID.Transponder.Tags.Mifare.Classic
{
	public partial class MifareCardClassic : ICard, IDisposable, INotifyPropertyChanged
	{
		/// <summary>
		/// Returns false for an unknown MAD version, no eligible sector, a null batch result, an
		/// unparsable header or an exception, and returns true otherwise.
		/// </summary>
		public async Task<bool> activateApplicationMode()
		{
			try
			{
				var emadVersion = await ReadMadVersionAsync();

				// ensure cardType field is correctly set
				//
				switch(emadVersion)
				{
					case EnumMADVersion.V1: cardType = CardType.MifadV1; break;
					case EnumMADVersion.V2: cardType = CardType.MifadV2; break;
					default: return false;
				}

				// oblige Date Lecture
				//
				var listCommands = new List<CommandBase>();

				// Keeps sectors whose block count isn't four and that aren't MAD sectors; for
				// example, a 16-block sector outside the MAD passes.
				var listSectorObligeDateLecture = sectors
					.Where(sector => !(sector.blocks.Count == 4 ||
									   SectorHelper.IsMadSector(sector.Index))).ToList();

				if(listSectorObligeDateLecture.Count == 0) return false;

				listCommands.AddRange(listSectorObligeDateLecture.Select(CreateSectorCommand));

				try
				{
					// Results are walked in the order they are returned, so the first usable reply
					// wins.
					var resultListCommand = await TransponderMiddleware.DoCommands(listCommands);

					if(resultListCommand == null) return false;

					foreach(var result in resultListCommand)
					{
						switch(result)
						{
							case ResultMessageText resultText:

								// pas de text, pas de header, ce n'est pas un secteur MPI
								//
								if(!(result.command is MifareCommand resultMifareCommand)) continue;

								// Failed reads are skipped so a later sector can still supply the
								// header.
								if(DALNETRACommand.CommandIsFailed(resultMifareCommand)) continue;

								var buffer = resultText.text.Replace(Environment.NewLine, "").ToByte();
							
								if(!ParseBufferTraceabilityHeader(buffer)) return false;

								// The header was just read from the card, so it isn't flagged for
								// editing.
								toEditTraceabilityHeader = false;	

								return true;

							case ResultMessageError resultError: 
								
								// Errors are only logged, and the loop moves on to the next
								// result.
								Logger().log(resultError.errorMessage); break;
						}
					}
				}
				catch(Exception e)
				{
					return false;
				}

				// Reached when no reply supplied a header; the card type set above still stands.
				return true;
			}
			catch(Exception e) { return false; }
		}
	}
}
