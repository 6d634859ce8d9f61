/*
 * Checks and parses text replies to a discovery search. Each message is split into CRLF-separated
 * lines, checked against the search's identifier and expected service type, and then turned into a
 * server record from its AL line. The discovery client runs the check before the parse, because
 * the parse ignores the S and ST lines.
 */
using System;
using System.Linq;

namespace SolroTro.Client.Discovery
{
    internal static class SSDPMessageUtils
    {
        /// <summary>
        /// Returns true only when both an S and an ST line are present and every such line matches.
        /// A repeated S or ST line that differs makes the result false, even if another copy
        /// matched.
        /// </summary>
        public static Boolean IsSSDPMessageValid(String message, Guid communicationID)
        {
            var splittedMessage = message.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            var retVal = true;
            var hasS = false;
            var hasST = false;

            foreach (var line in splittedMessage)
            {
                if (line.StartsWith("S:"))
                {
                    hasS = true;
                    // Drops the first three characters and does no trimming, so "S: uuid:<id>"
                    // matches only with exactly one space after the colon.
                    if (!line.Substring(3).Equals("uuid:" + communicationID))
                        retVal = false;
                }

                if (line.StartsWith("ST:"))
                {
                    hasST = true;
                    // Unlike the S check, this value is trimmed, so extra spaces around the
                    // service type are tolerated.
                    if (!line.Substring(3).Trim().Equals("obnotec:triserver"))
                        retVal = false;
                }
            }

            return retVal && hasS && hasST;
        }

        /// <summary>
        /// Builds the record from the first AL line only. Returns null when there is no AL line, or
        /// when the line has too few parts to index and the resulting exception is caught below.
        /// </summary>
        public static TRIServerInfos GetServerInfoFromSSDPMessage(String message, String addr)
        {
            var splittedMessage = message.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                foreach (var line in splittedMessage)
                {
                    if (line.StartsWith("AL:"))
                    {
                        // AL: LocalizedName:port [:expiration]\r\n
                        var splitted = line.Split(':');
                        var name = splitted[1].Trim();
                        var port = splitted[2].Trim();
                        // A value of -1 marks an expiration that is absent or cannot be parsed.
                        var expires = -1L;

                        // expiration is optional.
                        if (splitted.Count() > 3)
                        {
                            var success = Int64.TryParse(line.Split(':')[3].Trim(), out expires);
                            if (!success)
                                expires = -1;
                        }

                        var retour = new TRIServerInfos(name, "http://" + addr + ":" + port, expires);
                        return retour;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }
    }
}
