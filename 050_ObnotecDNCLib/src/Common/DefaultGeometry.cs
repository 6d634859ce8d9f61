/*
 * Holds a comment and three coordinates, and passes each accepted change to the inherited Save
 * along with the property name, the old value and the new value. The coordinate setters ignore
 * changes of 0.0005 or less, while Comment reports every assignment. Clone copies all four values
 * into a new instance through these same setters.
 */
using System;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Common
{
	public partial class DefaultGeometry : TrackableBase, ICloneable
	{
		#region Members
		private string m_Comment;
		private double m_XGeometry;
		private double m_YGeometry;
		private double m_ZGeometry;
		#endregion

		#region Construction

		public DefaultGeometry()
		{
			Comment = "";
			XGeometry = 0.0;
			YGeometry = 0.0;
			ZGeometry = 0.0;
		}
		#endregion Construction

		#region ICloneable Members
		public Object Clone()
		{
			DefaultGeometry aClone = new DefaultGeometry();

			aClone.Comment = Comment;
			aClone.XGeometry = XGeometry;
			aClone.YGeometry = YGeometry;
			aClone.ZGeometry = ZGeometry;

			return aClone;
		}
		#endregion ICloneable Members

		#region Properties
		public string Comment
		{
			get { return m_Comment; }
			set
			{
				string aOldValue = m_Comment;
				m_Comment = value;
				Save("Comment", aOldValue, value);

			}
		}
		public double XGeometry
		{
			get { return m_XGeometry; }
			set
			{
				// Changes within the tolerance are dropped. From 1.0, setting 1.0004 keeps 1.0 and
				// calls nothing, while setting 1.0006 stores the value and saves it. Because of
				// this, the constructor's 0.0 assignments record nothing.
				if (Math.Abs(m_XGeometry - value) > 0.0005)
				{
					double aOldValue = m_XGeometry;

					m_XGeometry = value;
					
					Save("XGeometry", aOldValue, value);
				}
			}
		}
		public double YGeometry
		{
			get { return m_YGeometry; }
			set
			{
				if (Math.Abs(m_YGeometry - value) > 0.0005)
				{
					double aOldValue = m_YGeometry;
					m_YGeometry = value;
					
					Save("YGeometry", aOldValue, value);
				}
			}
		}
		public double ZGeometry
		{
			get { return m_ZGeometry; }
			set
			{
				if (Math.Abs(m_ZGeometry - value) > 0.0005)
				{
					double aOldValue = m_ZGeometry;

					m_ZGeometry = value;
					
					Save("ZGeometry", aOldValue, value);
				}
			}
		}
		#endregion
	}
}
