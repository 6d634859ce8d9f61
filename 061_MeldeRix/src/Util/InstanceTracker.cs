/*
 * Keeps instance counters in two dictionaries, one keyed by managed Type and one by class-name
 * string. Each dictionary is guarded by locking itself. Register adds one, Unregister subtracts
 * one, and ToString lists the counts.
 */
using System.Collections.Generic;
using System.Text;

namespace MeldeRix.Util
{
	public static class InstanceTracker
	{
		static Dictionary<System.Type, int> instanceCount = new Dictionary<System.Type, int>();
		static Dictionary<string, int> nativeInstanceCount = new Dictionary<string, int>();
		/// <summary>
		/// The first registration of a key inserts it with count 1.
		/// </summary>
		public static void Register(System.Type type)
		{
			lock (instanceCount)
			{
				int count;
				if(instanceCount.TryGetValue(type, out count))
				{
					instanceCount[type] = count + 1;
				}
				else
				{
					instanceCount.Add(type, 1);
				}
			}
		}

		public static void Register(string classname)
		{
			lock (nativeInstanceCount)
			{
				int count;
				if (nativeInstanceCount.TryGetValue(classname, out count))
				{
					nativeInstanceCount[classname] = count + 1;
				}
				else
				{
					nativeInstanceCount.Add(classname, 1);
				}
			}
		}

		/// <summary>
		/// Throws KeyNotFoundException for a type never registered; more Unregister than Register
		/// calls drive the count below zero.
		/// </summary>
		public static void Unregister(System.Type type)
		{
			lock (instanceCount)
			{
				instanceCount[type] = instanceCount[type] - 1;
			}
		}

		public static void Unregister(string classname)
		{
			lock (nativeInstanceCount)
			{
				nativeInstanceCount[classname] = nativeInstanceCount[classname] - 1;
			}
		}

		/// <summary>
		/// Lists managed counts first, then native ones, each as "count: name", for example "2:
		/// System.String". Zero entries are skipped unless listZeroInstances is set, and lines are
		/// newline-separated with none trailing.
		/// </summary>
		public static string ToString(bool listZeroInstances)
		{
			List<string> types = new List<string>();

			lock(instanceCount)
			{
				foreach (KeyValuePair<System.Type, int> pair in instanceCount)
				{
					if (listZeroInstances || pair.Value != 0)
					{
						types.Add(pair.Value + ": " + pair.Key);
					}
				}
			}

			lock (nativeInstanceCount)
			{
				foreach (KeyValuePair<string, int> pair in nativeInstanceCount)
				{
					if (listZeroInstances || pair.Value != 0)
					{
						types.Add(pair.Value + ": " + pair.Key);
					}
				}
			}

			StringBuilder sb = new StringBuilder();

			foreach (string s in types)
			{
				if (sb.Length != 0)
				{
					sb.AppendLine();
				}
				sb.Append(s);
			}
			
			return sb.ToString();
		}
	}
}
