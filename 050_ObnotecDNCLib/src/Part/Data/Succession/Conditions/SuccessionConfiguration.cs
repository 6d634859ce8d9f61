namespace Obnotec.DNCLib.Part.Data.Succession.Conditions
{
}
