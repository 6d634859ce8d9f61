/*
 * Groups XmlAttributes overrides by type and then by member name, and turns them into an
 * XmlAttributeOverrides object for XmlSerializer. Callers register entries with Add, then call
 * GetXmlAttributeOverrides, which walks the two dictionary levels and copies each
 * CustomXmlAttributes' XmlAttributes across.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Obnotec.TISIS.Common.XML
	{
		public partial class XmlAttributeOverridesEnumerable
		{
			/// <summary>
			/// The outer key is the declaring type, and the inner key is the member name, so each
			/// type/member pair holds at most one entry.
			/// </summary>
			private readonly Dictionary<Type, Dictionary<string, CustomXmlAttributes>> _entries;

			public XmlAttributeOverridesEnumerable()
            {
				_entries = new Dictionary<Type, Dictionary<string, CustomXmlAttributes>>();
			}

			public Dictionary<Type, Dictionary<string, CustomXmlAttributes>> Entries => _entries;

			/// <summary>
			/// The inner dictionary is created on first use for a type; adding the same member
			/// twice for one type throws from Dictionary.Add.
			/// </summary>
			public void Add(Type _Type, string _Member, CustomXmlAttributes _Attributes)
            {
				if (!Entries.TryGetValue(_Type, out Dictionary<string, CustomXmlAttributes> dictionary))
                {
					dictionary = new Dictionary<string, CustomXmlAttributes>();
					Entries.Add(_Type, dictionary);
				}
				dictionary.Add(_Member, _Attributes);
			}

			/// <summary>
			/// Each call builds a new XmlAttributeOverrides, so entries added afterwards don't
			/// appear in one that was already returned.
			/// </summary>
			public XmlAttributeOverrides GetXmlAttributeOverrides()
            {
				XmlAttributeOverrides Rslt = new();
                using Dictionary<Type, Dictionary<string, CustomXmlAttributes>>.Enumerator enumerator = Entries.GetEnumerator();
				while (enumerator.MoveNext())
				{
					KeyValuePair<Type, Dictionary<string, CustomXmlAttributes>> value = enumerator.Current;
					using Dictionary<string, CustomXmlAttributes>.Enumerator enumerator2 = value.Value.GetEnumerator();
					while (enumerator2.MoveNext())
					{
						KeyValuePair<string, CustomXmlAttributes> value2 = enumerator2.Current;
						Rslt.Add(value.Key, value2.Key, value2.Value.XmlAttributes);
					}
				}
				return Rslt;
			}
		}
	}
