// The namespace Cnc.Focas is imported by FocasWrapperObnotec.2.cs; none of its types is used there.
namespace Cnc.Focas
{
}
