/*
 * Reads discovery replies as text split into lines on a shared separator, with each kind of line
 * marked by a fixed prefix. MatchesMachineId decides whether a reply belongs to a given request.
 * ParseServerInfo turns the first server-description line into a TRIServerInfos, with an http URL
 * built from the sender's address.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;

using SolroTro.Client.Discovery;

namespace AntiDebugging
{
    internal static class ServerInfoParser
    {
        public static bool MatchesMachineId(string _Reply, Guid _RequestId)
        {
            string[] lines = _Reply.Split(new string[] { StringConstants.Get(296) }, StringSplitOptions.RemoveEmptyEntries);
            // Starts true, so a reply with neither an id line nor a type line matches. Every id
            // line and every type line present must agree for the result to stay true.
            bool bMatch = true;
            foreach (string line in lines)
            {
                string sIdPrefix = StringConstants.Get(301);
                if (line.StartsWith(sIdPrefix))
                {
                    string sValue = line.Substring(sIdPrefix.Length);
                    if (!string.Equals(sValue, StringConstants.Get(306) + _RequestId.ToString()))
                    {
                        bMatch = false;
                    }
                }
                string sTypePrefix = StringConstants.Get(317);
                if (line.StartsWith(sTypePrefix))
                {
                    if (!string.Equals(line.Substring(sTypePrefix.Length).Trim(), "notify"))
                    {
                        bMatch = false;
                    }
                }
            }
            return bMatch;
        }

        public static TRIServerInfos ParseServerInfo(string _Reply, string _Address)
        {
            string[] lines = _Reply.Split(new string[] { StringConstants.Get(296) }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                foreach (string line in lines)
                {
                    // Only the first line with this prefix counts: it either yields a server or
                    // returns null. A reply without such a line also ends in null.
                    if (line.StartsWith(StringConstants.Get(357)))
                    {
                        var tokens = line.Split('|');
                        if (tokens.Length < 2)
                        {
                            return null;
                        }
                        string sServerName = tokens[0].Substring(StringConstants.Get(357).Length).Trim();
                        string sPort = tokens[1].Trim();
                        if (!IsValidPort(sPort))
                        {
                            return null;
                        }
                        long machineId = 0L;
                        if (tokens.Count() > 2)
                        {
                            // The id is the text after the first '=' in the whole line; for
                            // example, a third token ' id=42' gives 42. A missing or unparsable
                            // value leaves 0.
                            var idParts = line.Split('=');
                            if (idParts.Length < 2 || !long.TryParse(idParts[1].Trim(), out machineId))
                            {
                                machineId = 0;
                            }
                        }
                        return new TRIServerInfos(sServerName, "http://" + _Address + ":" + sPort, machineId);
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        private static bool IsValidPort(string _Port)
        {
            int iPort;
            // NumberStyles.None rejects signs, spaces and separators, which is why callers trim
            // first; the range check accepts 0 through 65535.
            return int.TryParse(_Port, NumberStyles.None, CultureInfo.InvariantCulture, out iPort)
                && iPort >= IPEndPoint.MinPort && iPort <= IPEndPoint.MaxPort;
        }
    }
}
