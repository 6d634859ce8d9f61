/*
 * Holds a single flag saying whether the item can be mounted on the B axis, false by default;
 * Clone returns a separate instance carrying the same flag.
 */
using System;

namespace Obnotec.DNCLib.ThpArticleModel.Data
{
	public class BAxisConfig : ICloneable
	{
		private bool m_IsMountableOnBAxis;

		public BAxisConfig()
		{
			m_IsMountableOnBAxis = false;
		}

		public object Clone()
		{
			var _Clone = new BAxisConfig();
			_Clone.IsMountableOnBAxis = IsMountableOnBAxis;
			return _Clone;
		}

        public bool IsMountableOnBAxis
        {
            get { return m_IsMountableOnBAxis; }
            set { m_IsMountableOnBAxis = value; }
        }
	}
}
