// The tool systems an article is placed on when it already has a position
// (DocumentToolManager.ArticleOrderByPosition.cs: toolSystemList.Where(o => o.LastHolderType == ParametersMachine.TOOL_LASTHOLDERTYPE
// .ToString())). Neither the holder type of a tool system display nor the machine parameter stand in the code:
// both stay throwing stand-ins.
using System;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>The machine parameters the tool manager compares with.</summary>
    internal static class ParametersMachine
    {
        /// <summary>The holder type of the tool system that is running.</summary>
        internal static object TOOL_LASTHOLDERTYPE
        {
            get { throw new NotSupportedException("ParametersMachine.TOOL_LASTHOLDERTYPE"); }
        }
    }

    public static class ToolSystemHolderTypeD1Extensions
    {
        extension(ToolSystemDisplay _ToolSystem)
        {
            /// <summary>The holder type of the tool system's last holder.</summary>
            public string LastHolderType
            {
                get { throw new NotSupportedException("ToolSystemDisplay.LastHolderType"); }
            }
        }
    }
}
