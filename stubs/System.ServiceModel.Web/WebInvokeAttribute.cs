// Stand-in for System.ServiceModel.Web.WebInvokeAttribute (.NET Framework System.ServiceModel.Web):
// marks an operation for the web (REST) endpoint; only the attribute the contracts carry.
using System;

namespace System.ServiceModel.Web
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class WebInvokeAttribute : Attribute
    {
    }
}
