namespace Obnotec.TISIS.Services.Focas.Data
{
    /// <summary>
    /// Addresses types for PMC.
    /// Follow the definition in: https://www.inventcom.net/fanuc-focas-library/pmc/pmckinds
    /// </summary>
    public enum EnumPMCAdressType : short
    {
        /// <summary>
        /// PMC Signal address G
        /// [Adr_type=G0]
        /// </summary>
        G,

        /// <summary>
        /// PMC Signal address F
        /// [Adr_type=F0]
        /// </summary>
        F,

        /// <summary>
        /// PMC Signal address Y
        /// [Adr_type=Y0]
        /// </summary>
        Y,

        /// <summary>
        /// PMC Signal address X
        /// [Adr_type=X0]
        /// </summary>
        X,

        /// <summary>
        /// PMC Signal address A
        /// [Adr_type=A0]
        /// </summary>
        A,

        /// <summary>
        /// PMC Signal address R
        /// [Adr_type=R0]
        /// </summary>
        R,

        /// <summary>
        /// PMC Signal address T
        /// [Adr_type=T0]
        /// </summary>
        T,

        /// <summary>
        /// PMC Signal address K
        /// [Adr_type=K0]
        /// </summary>
        K,

        /// <summary>
        /// PMC Signal address C
        /// [Adr_type=C0]
        /// </summary>
        C,

        /// <summary>
        /// PMC Signal address D
        /// [Adr_type=D0]
        /// </summary>
        D,

        /// <summary>
        /// PMC Signal address P
        /// ADR_type=P0-3
        /// P0=Timer_number 
        /// P1=Counter_number 
        /// P2=Keep_relay_number 
        /// P3=Data_number
        /// </summary>
        P = 99
    }

    /// <summary>
    /// Datatypes for PMC datas.
    /// Follow the definition in: https://www.inventcom.net/fanuc-focas-library/pmc/pmckinds
    /// </summary>
    public enum EnumPMCDataType : short
    {
        /// <summary>
        /// Data_type=0 => Byte
        /// </summary>
        BYTE,

        /// <summary>
        /// Data_type=1 => Word
        /// </summary>
        WORD,

        /// <summary>
        /// Data_type=2 => Long
        /// </summary>
        LONG,

        /// <summary>
        /// Data_type=10 => Bit
        /// </summary>
        BIT = 10,

        /// <summary>
        /// One bit of a byte (ObnotecUtilities' name for BIT)
        /// </summary>
        O = BIT
    }
}
