// The gantt's operation element names the kinds of text zones EnumTextZoneType.
global using EnumTextZoneType = ISOTextEditor.Data.TextZoneType;
