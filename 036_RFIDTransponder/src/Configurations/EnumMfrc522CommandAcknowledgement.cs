using System;
using RFID.Transponder.Configurations;
using RFID.Transponder.Errors;

namespace RFID.Transponder
{
    /// <summary>
    /// Reads the status of a decoded MFRC522 reply.
    /// </summary>
    public static class EnumMfrc522CommandAcknowledgement
    {
        /// <summary>
        /// True when the reply reports an error ("ERROR ReadFailed").
        /// </summary>
        public static bool IsAckHasInternalErrors(string _Acknowledgement)
        {
            return _Acknowledgement != null && _Acknowledgement.TrimStart().StartsWith(Mfrc522.AcknowledgementError, StringComparison.Ordinal);
        }

        /// <summary>
        /// The error a reply reports; a name the reader sends that is not known gives Unknown.
        /// </summary>
        public static Error GetError(string _Acknowledgement)
        {
            string lName = Mfrc522.GetAcknowledgementData(_Acknowledgement.TrimStart()).Trim();
            EnumErrorName lErrorName;
            if (!Enum.TryParse(lName, false, out lErrorName) || !Enum.IsDefined(typeof(EnumErrorName), lErrorName))
            {
                lErrorName = EnumErrorName.Unknown;
            }
            return new Error { contents = _Acknowledgement, ErrorName = lErrorName };
        }
    }
}
