/*
 * Keeps name/value tags with a string indexer that looks tags up by name, and Clone copies each
 * tag into a new collection.
 */
namespace Obnotec.TISIS.Library.Data
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
 


	/// <summary>
	/// Defines a collection of tags
	/// </summary>
	public class TagCollection : List<LibraryTag>, ICloneable
	{
		public string this[string _Name]
		{
			get 
			{
				// Matches the first tag whose name is equal, case-sensitively; a name not present
				// reads as an empty string, never null.
				LibraryTag _Tag = this.FirstOrDefault(t => t.Name == _Name);
 
				if (_Tag != null)
					return (_Tag.Value);

				return ("");
			}
			set
			{
				LibraryTag _Tag = this.FirstOrDefault(t => t.Name == _Name);

				if (_Tag != null)
					_Tag.Value = value; 
				else
				{
					// An unknown name appends a new tag, so col["UNIT"] = "mm" on an empty
					// collection leaves one tag; tags with duplicate names added through Add are
					// hidden behind the first.
					_Tag = new LibraryTag() { Name = _Name, Value = value };
					Add(_Tag);
				}
			}
		}

		public object Clone()
		{
			TagCollection _Clone = new TagCollection();

			foreach (LibraryTag _Tag in this)
			{
				_Clone.Add((LibraryTag)_Tag.Clone());
			}


			return (_Clone);
		}

	}
}
