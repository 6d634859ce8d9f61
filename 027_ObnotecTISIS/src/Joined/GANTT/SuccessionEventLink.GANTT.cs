using System;

using Obnotec.DNCLib.Part.Data.Succession;

namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    public partial class SuccessionEventLink
    {
        /// <summary>
        /// The succession link behind the diagram link, in the two shapes its callers use: called
        /// (<c>link.Model()</c>) it gives <see cref="ProgramSuccessionLink"/>; set to null it
        /// releases the link, set to a function it takes the link the function gives.
        /// </summary>
        public Func<ProgramSuccessionLink> Model
        {
            get { return () => m_ProgramSuccessionLink; }
            set { m_ProgramSuccessionLink = value == null ? null : value(); }
        }
    }
}
