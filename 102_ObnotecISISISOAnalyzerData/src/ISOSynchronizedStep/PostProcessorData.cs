using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using System.Text;

namespace Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep
{
	/// <summary>
	/// Post-processor output for one function block, with its ISO code and error text kept as
	/// separate builders.
	/// </summary>
	public class PostProcessorData
	{
		#region Fields
		Block functionBlock;
		/// <summary>
		/// The ISO code of the post processor
		/// </summary>
		StringBuilder isoCode;
		/// <summary>
		/// The error context of the post processor
		/// </summary>
		StringBuilder error;
		#endregion

		public PostProcessorData()
		{
			FunctionBlock = new Block();
			ISOCode = new StringBuilder();
			Error = new StringBuilder();
		}

		#region Properties
		public Block FunctionBlock
		{
			get { return this.functionBlock; }
			set { this.functionBlock = value; }
		}
		/// <summary>
		/// Gets or sets the ISO Code of the post processor
		/// </summary>
		/// <value>
		/// The ISO code.
		/// </value>
		public StringBuilder ISOCode
		{
			get { return this.isoCode; }
			set { this.isoCode = value; }
		}

		/// <summary>
		/// Gets the ISO code of the post processor preceded by the code of the function block.
		/// </summary>
		public string GetPostProcessorIsoCode(string _Delimiter)
		{
			// Builds the function block header, then the delimiter line, the ISO code, and a
			// closing delimiter.
			StringBuilder head = new StringBuilder(Support.StringPool.ReadString(182));
			foreach (CodeElement element in FunctionBlock.CodeElements)
			{
				string s = element.ToString();
				// Elements containing ';' have a pooled substring removed before the separator is
				// appended.
				if (s.IndexOf(';') > -1)
					head.Append(s.Replace(Support.StringPool.ReadString(185), "") + Support.StringPool.ReadString(188));
				else
					head.Append(s + Support.StringPool.ReadString(188));
			}
			head.AppendLine(_Delimiter + Support.StringPool.ReadString(185));
			// The builder's content is appended as it is at this call; later edits to ISOCode do
			// not change the returned string.
			head.Append(ISOCode);
			head.Append(Support.StringPool.ReadString(182) + _Delimiter + Support.StringPool.ReadString(185));
			return head.ToString();
		}
		/// <summary>
		/// Gets the number of line in the post processor.
		/// </summary>
		/// <value>
		/// The number of line.
		/// </value>
		public int NumberOfLine
		{

			get
			{
				// Returns 0 for an empty builder; a null ISOCode would throw here.
				if (String.IsNullOrEmpty(ISOCode.ToString()))
					return 0;

				// Only "\r\n" counts as a line break, and empty entries are dropped, so
				// "A\r\n\r\nB\r\n" counts 2 lines while lines ending only in "\n" count as one.
				return ISOCode.ToString().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length;
			}
		}

		public StringBuilder Error
		{
			get { return error; }
			set { error = value; }
		}
		#endregion
	}
}
