// The edition views name the user rights without importing their namespace.
global using UserRightsEnum = TISIS.UserRights.Data.Right.UserRightsEnum;
// The edition view's parts name the application rights without importing their namespace.
global using RightManager = Obnotec.TISIS.Right.RightManager;
