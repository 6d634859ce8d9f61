/*
 * Routes reported exceptions to subscribers of the static ExceptionCaught event, throwing a
 * wrapping exception when there are none. The UnhandledException overloads only write to debug
 * output.
 */
using System;
using System.Threading;


namespace MeldeRix.Util
{

  public static class ExceptionHandler
  {
    public delegate void ExceptionCatchHandler(object sender, Exception caughtException);
    static ExceptionCatchHandler m_ExceptionCaught;
    public static event ExceptionCatchHandler ExceptionCaught
    {									 
      // Lock-free add: combine with the current delegate and publish through CompareExchange,
      // retrying whenever another thread changed the field in between.
      add
      {						   
		ExceptionCatchHandler tmp;
        ExceptionCatchHandler comparand = m_ExceptionCaught;
		do
		{
			tmp = comparand;
			ExceptionCatchHandler updated = (ExceptionCatchHandler)Delegate.Combine(tmp, value);
			comparand = Interlocked.CompareExchange(ref m_ExceptionCaught, updated, tmp);
		} while(!object.ReferenceEquals(comparand, tmp));
      }							   
      // Same retry loop as add, using Delegate.Remove.
      remove
      {
		ExceptionCatchHandler tmp;
        ExceptionCatchHandler comparand = m_ExceptionCaught;
		do
		{
			tmp = comparand;
			ExceptionCatchHandler updated = (ExceptionCatchHandler)Delegate.Remove(tmp, value);
			comparand = Interlocked.CompareExchange(ref m_ExceptionCaught, updated, tmp);
		} while(!object.ReferenceEquals(comparand, tmp));
      }
    }						   

	
	/// <summary>
	/// With no subscriber the reported exception becomes the InnerException of a new exception
	/// thrown to the caller.
	/// </summary>
	public static void ReportException(object sender, Exception exception)
	{
      if(m_ExceptionCaught != null)
      {
        m_ExceptionCaught(sender, exception);
      }
      else
      {
        throw new Exception("Exception was caught, but not handled", exception);
      }
	}
	
    [Obsolete("Please use ExceptionUtils.GetExtendedStackTrace")]		 
    public static string GetExtendedStackTrace(Exception exception)	 
    {
      return ExceptionUtils.GetExtendedStackTrace(exception);
    }
	
	public static void UnhandledException(object sender, Exception exception)
	{
		DebugWin.WriteLine("Unhandled exception occured: " + exception.ToString());
	}
	
	/// <summary>
	/// Objects that are not Exceptions are logged via ToString; DebugWin writes only in DEBUG
	/// builds.
	/// </summary>
	public static void UnhandledException(object sender, object exceptionObj)
	{
		if(exceptionObj is Exception) {
			UnhandledException(sender, exceptionObj as Exception);
			return;
		}
		DebugWin.WriteLine("Unhandled exception occured and exception object could not be resolved: " + exceptionObj.ToString());
	}
  }
}
