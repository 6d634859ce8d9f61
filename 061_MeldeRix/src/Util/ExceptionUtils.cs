/*
 * Formats exception chains as text and restores an exception's serialized state back into itself.
 */
using System;
using System.Runtime.Serialization;


namespace MeldeRix.Util
{
  public static class ExceptionUtils
  {
    /// <summary>
    /// Joins ToString of the exception and, recursively, of each inner exception, with newlines
    /// between.
    /// </summary>
    public static string GetExtendedStackTrace(Exception exception)
    {
      return
        exception.ToString() +
        (exception.InnerException == null ? "" : Environment.NewLine + GetExtendedStackTrace(exception.InnerException));
    }


    /// <summary>
    /// Serializes e into a SerializationInfo and has an ObjectManager write that data back into the
    /// same instance via DoFixups.
    /// </summary>
    public static void PreserveStackTrace(Exception e)
    {
      var ctx = new StreamingContext(StreamingContextStates.CrossAppDomain);
      var mgr = new ObjectManager(null, ctx);
      var si = new SerializationInfo(e.GetType(), new FormatterConverter());

      e.GetObjectData(si, ctx);
      mgr.RegisterObject(e, 1, si);
      mgr.DoFixups();
    }
  }
}
