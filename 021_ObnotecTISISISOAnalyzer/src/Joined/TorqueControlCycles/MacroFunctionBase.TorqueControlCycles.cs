// Comment writer G987_PP_TorqueControlMachining calls on its macro base.
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>Writes the comment into the macro's ISO text (<see cref="WriteComment"/>, as CurrentToolExist writes its comment).</summary>
        protected void CreateComment(string _Text, List<object> _Values) { WriteComment(_Text, _Values); }
    }
}
