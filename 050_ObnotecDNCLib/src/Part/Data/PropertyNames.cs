namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Names the PartInfos setters record their changes under. The undo command sets a property
    /// back by this name, so each one is the name of the property it stands for.
    /// </summary>
    internal static class Properties_PartInfos
    {
        internal const string Author = nameof(PartInfos.Author);
        internal const string Date = nameof(PartInfos.Date);
        internal const string Drawing = nameof(PartInfos.Drawing);
        internal const string MaterialChoice = nameof(PartInfos.MaterialChoice);
        internal const string Material = nameof(PartInfos.Material);
        internal const string Diameter = nameof(PartInfos.Diameter);
        internal const string Customer = nameof(PartInfos.Customer);
        internal const string Other = nameof(PartInfos.Other);
        internal const string ConnectivityPart = nameof(PartInfos.ConnectivityPart);
        internal const string Unit = nameof(PartInfos.Unit);
        internal const string MachineType = nameof(PartInfos.MachineType);
        internal const string MachineSubtype = nameof(PartInfos.MachineSubtype);
        internal const string Language = nameof(PartInfos.Language);
        internal const string TemplateName = nameof(PartInfos.TemplateName);
        internal const string TemplateID = nameof(PartInfos.TemplateID);
        internal const string Version = nameof(PartInfos.Version);
        internal const string WorkOrderId = nameof(PartInfos.WorkOrderId);
        internal const string WorkOrderPartsToProduce = nameof(PartInfos.WorkOrderPartsToProduce);
        internal const string TemplatePosition = nameof(PartInfos.TemplatePosition);
    }

    /// <summary>
    /// Names the ProgramChannel setters record their changes under (see Properties_PartInfos).
    /// </summary>
    internal static class Properties_ProgramChannel
    {
        internal const string Path = nameof(ProgramChannel.Path);
        internal const string ISOCode = nameof(ProgramChannel.ISOCode);
    }

    /// <summary>
    /// Names the ToolArticle setters record their changes under (see Properties_PartInfos); the
    /// other ToolArticle names are in TrackableConstant.
    /// </summary>
    internal static class PropertyName
    {
        internal const string TOOL_ARTICLE_NUMBER = nameof(ToolArticle.Number);
        internal const string TOOL_ARTICLE_PHYSICAL_ARTICLE_IDENTIFIER = nameof(ToolArticle.PhysicalArticleIdentifier);
        internal const string TOOL_ARTICLE_PHYSICAL_SUPPORT_IDENTIFIER_PTO = nameof(ToolArticle.PhysicalSupportIdentifierPTO);
        internal const string TOOL_ARTICLE_POSITION = nameof(ToolArticle.Position);
        internal const string TOOL_ARTICLE_DESCRIPTION = nameof(ToolArticle.Description);
        internal const string TOOL_ARTICLE_TOOLS = nameof(ToolArticle.Tools);
        internal const string TOOL_ARTICLE_REFERENCE_LOCATION = nameof(ToolArticle.ReferenceLocations);
    }
}
