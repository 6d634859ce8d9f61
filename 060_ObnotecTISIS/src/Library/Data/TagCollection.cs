/*
 * Stores name-value tags as a list, with a string indexer that reads or writes the first tag whose
 * Tag equals the name; Clone copies each tag into a new collection.
 */
namespace Obnotec.TISIS.Library.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class TagCollection : List<LibraryTag>, ICloneable
    {
        public TagCollection() { }

        public string this[string _Name]
        {
            get
            {
                LibraryTag tag = this.FirstOrDefault(c => c.Tag == _Name);
                // A missing name reads as an empty string rather than null, and reading never adds
                // a tag.
                return tag != null ? tag.Value : "";
            }
            set
            {
                LibraryTag tag = this.FirstOrDefault(c => c.Tag == _Name);

                if (tag != null)
                {
                    tag.Value = value;
                }
                else
                {
                    tag = new LibraryTag();
                    tag.Tag = _Name;
                    tag.Value = value;
                    Add(tag);
                }
            }
        }
        public object Clone()
        {
            var newTIO = new TagCollection();

            foreach (var tag in this)
            {
                // Each tag is cloned through its own Clone rather than shared by reference.
                newTIO.Add((LibraryTag)tag.Clone());
            }
            return newTIO;
        }
    }
}
