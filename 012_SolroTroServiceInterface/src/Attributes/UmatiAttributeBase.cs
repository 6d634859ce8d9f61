/*
 * Common abstract base for Umati attributes; it adds no members.
 */
using System;

namespace SolroTro.ServiceInterface.Attributes
{
    public abstract class UmatiAttributeBase : System.Attribute
    {
        protected UmatiAttributeBase() : base()
        {
        }
    }
}
