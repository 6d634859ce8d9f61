// The namespace Cnc.Focas is imported by FocasWrapperObnotec.ODBDIAGIF_info.cs; none of its types is used there.
namespace Cnc.Focas
{
}
