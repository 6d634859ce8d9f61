/*
 * Pairs a Start and an End value of any type; both can be changed, and nothing checks their order.
 */
using System;

namespace ArticleEditor.Model
{
	public class Range<T>
	{
		private T m_Start;
		private T m_End;

		public Range(T _Start, T _End)
		{
			m_Start = _Start;
			m_End = _End;
		}

		public T Start
		{
			get { return m_Start; }
			set { m_Start = value; }
		}

		public T End
		{
			get { return m_End; }
			set { m_End = value; }
		}
	}
}
