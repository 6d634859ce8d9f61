// Member the G923 part-manipulator cycles call on their macro base under a name it does not declare.

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>Writes the comment into the macro's ISO code (<see cref="WriteComment"/>).</summary>
        protected void SetComment(string _Text) { WriteComment(_Text, null); }
    }
}
