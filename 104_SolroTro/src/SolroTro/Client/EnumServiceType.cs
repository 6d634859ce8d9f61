/*
 * Names the two service types that CreateProxy accepts when building a proxy.
 */
namespace SolroTro.Client
{
	public enum EnumServiceType
	{
		SOAP11,
		SOAP12
	}
}
