/*
 * Pairs an operation with a block of text, the NC line it applies to and a line count. ToString
 * joins resource strings with the operation and the text for display, and leaves out NCLine and
 * NumberOfLines.
 */
namespace Obnotec.TISIS.MachineBackend.ProgramManagement.PartialTransfer
{
	using Holders;

	public class TextDiff
	{
		private EnumOperation operation;

		private uint ncLine;

		private uint numberOfLines;

		private string text;

		/// <summary>
		/// The constructor goes through the property setters, which only store values. Nothing
		/// checks that NumberOfLines matches the lines in Text.
		/// </summary>
		public TextDiff(EnumOperation _Operation, string _Text, uint _NCLine, uint _NumberOfLines)
		{
			this.Operation = _Operation;
			this.Text = _Text;
			this.NCLine = _NCLine;
			this.NumberOfLines = _NumberOfLines;
		}

		public EnumOperation Operation
		{
			get
			{
				return this.operation;
			}
			set
			{
				this.operation = value;
			}
		}

		public uint NCLine
		{
			get
			{
				return this.ncLine;
			}
			set
			{
				this.ncLine = value;
			}
		}

		public uint NumberOfLines
		{
			get
			{
				return this.numberOfLines;
			}
			set
			{
				this.numberOfLines = value;
			}
		}

		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		/// <summary>
		/// If Text is null, string.Concat treats it as empty, so a string is still returned.
		/// </summary>
		public override string ToString()
		{
			return string.Concat(new string[]
			{
				ResourceStringReader.ReadString(5169),
				this.Operation.ToString(),
				ResourceStringReader.ReadString(5073),
				this.Text,
				ResourceStringReader.ReadString(5172)
			});
		}
	}
}
