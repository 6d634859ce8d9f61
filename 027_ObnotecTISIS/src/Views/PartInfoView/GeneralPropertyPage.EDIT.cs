// The part-info view hands the page its document and the part's comments.
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.PartInfoView
{
	public partial class GeneralPropertyPage
	{
		private string m_CommentForMachine;
		private string m_CommentForManufacturingReport;

		/// <summary>The comment of the part sent to the machine.</summary>
		public string CommentForMachine
		{
			get { return m_CommentForMachine; }
			set
			{
				m_CommentForMachine = value;
				OnPropertyChanged();
			}
		}

		/// <summary>The comment of the part printed in the manufacturing report.</summary>
		public string CommentForManufacturingReport
		{
			get { return m_CommentForManufacturingReport; }
			set
			{
				m_CommentForManufacturingReport = value;
				OnPropertyChanged();
			}
		}

		/// <summary>Shows the document on the page (<see cref="Document"/>).</summary>
		public void SetProgramDocument(ProgramDocumentBase _Document)
		{
			Document = _Document;
		}

		public void SetCommentForMachine(string _Comment)
		{
			CommentForMachine = _Comment;
		}

		public void SetCommentForManufacturingReport(string _Comment)
		{
			CommentForManufacturingReport = _Comment;
		}
	}
}
