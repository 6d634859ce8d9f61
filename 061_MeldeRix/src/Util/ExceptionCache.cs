/*
 * Thread-safe collector: Cache appends under a lock, and GetCachedExceptions hands over the whole
 * list and resets it.
 */
using System;
using System.Collections.Generic;

namespace MeldeRix.Util
{
	public class ExceptionCache
	{
		IList<Exception> cachedExceptions;
		
		public void Cache(Exception ex)
		{
			lock (this)
			{
				if (cachedExceptions == null)
				{
					cachedExceptions = new List<Exception>();
				}
				cachedExceptions.Add(ex);
			}
		}
		
		public IList<Exception> GetCachedExceptions()
		{
			lock (this)
			{
				if (cachedExceptions == null)
				{
					// Null when nothing was cached since the last call.
					return null;
				}
				
				IList<Exception> tempEx = cachedExceptions;
				cachedExceptions = null;
				return tempEx;
			}
		}
	}
}
