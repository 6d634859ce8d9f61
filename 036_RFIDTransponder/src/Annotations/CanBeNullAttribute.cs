/*
 * Empty sealed attribute that carries no data and can mark classes, members, parameters, delegates
 * and generic parameters.
 */
using System;

namespace RFID.Transponder.Annotations
{
  [AttributeUsage (
     AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
     AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate |
     AttributeTargets.GenericParameter)]
  public sealed class           CanBeNullAttribute : Attribute { }
}
