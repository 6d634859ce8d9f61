// The tools views (ToolsMainView parts) take the physical supports of the TSPK manager part
// (ArticlePhysicalSupportFile, PhysicalSupport, PhysicalSupportPosition) from its namespace; its public
// type names stand nowhere else, so the import is unambiguous.
global using TISIS.TspkManager;
