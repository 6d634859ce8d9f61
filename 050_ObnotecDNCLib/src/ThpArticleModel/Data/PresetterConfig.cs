/*
 * Stores three integer formula numbers for X, Y and Z plus a presettable flag, all zero or false
 * after construction. Clone copies the four values into a fresh instance, and because every member
 * is a value type the copy shares nothing with the source.
 */
using System;

namespace Obnotec.DNCLib.ThpArticleModel.Data
{
	public partial class PresetterConfig : ICloneable
	{
		private int m_XFormulaNumber;
		private int m_YFormulaNumber;
		private int m_ZFormulaNumber;
		private bool m_IsPresettable;

		public PresetterConfig()
		{
			XFormulaNumber = 0;
			YFormulaNumber = 0;
			ZFormulaNumber = 0;
			IsPresettable = false;
		}

		/// <summary>
		/// Any field added to this partial class must also be copied here, or clones will fall back
		/// to the constructor defaults for it.
		/// </summary>
		public object Clone()
		{
			var _Clone = new PresetterConfig();
			_Clone.XFormulaNumber = this.XFormulaNumber;
			_Clone.YFormulaNumber = this.YFormulaNumber;
			_Clone.ZFormulaNumber = this.ZFormulaNumber;
			_Clone.IsPresettable = this.IsPresettable;
			return _Clone;
		}

	    public int XFormulaNumber
	    {
	        get { return m_XFormulaNumber; }
	        set { m_XFormulaNumber = value; }
	    }

	    public int YFormulaNumber
	    {
	        get { return m_YFormulaNumber; }
	        set { m_YFormulaNumber = value; }
	    }

	    public int ZFormulaNumber
	    {
	        get { return m_ZFormulaNumber; }
	        set { m_ZFormulaNumber = value; }
	    }

	    public bool IsPresettable
	    {
	        get { return m_IsPresettable; }
	        set { m_IsPresettable = value; }
	    }
	}
}
