namespace Obnotec.DNCLib
{
	/// <summary>
	/// Values are explicit codes rather than positions, so order here does not matter but each
	/// number must stay as it is. Negative values mark the non-machine cases; EVODECO PTO models
	/// use short codes unlike the seven-digit ones.
	/// </summary>
	public enum EnumMachineType
	{
		ISOSTANDARD = -2,
		UNKNOWN = -1,
		SWISSNANO = 1107011,
		SWISSNANO7 = 1107211,
		SWISSNANO10 = 1107411,
		SWISSST26 = 1108011,
		SWISSST26_NCE = 1108012,
		CT20CE_5 = 2111021,
		CT20V2CE_5 = 2111022,
		SWISSDT13_5 = 2121021,
		DT13E_NCE = 4121021,
		SWISSDT13_S = 2121022,
		SWISSDT13_S_A = 2121023,
		SWISSDT13_HP = 4121024,
		SWISSDT13_HP_A = 4121025,
		SWISSDT26_5 = 2122011,
		SWISSDT26_5TW = 4122011,
		SWISSDTNCE26_5TW = 4122021,
		SWISSDT26_6TW = 4123011,
		SWISSDTNCE26_6TW = 4123021,
		SWISSDT26_S = 2123011,
		SWISSDT26_SII = 2123012,
		SWISSDT26NCE_S = 2123021,
		SWISSDT26_SII_A = 2123022,
		SWISSDT32 = 2124011,
		SWISSDT32_A = 2124012,
		SWISSDT38 = 2125011,
		SWISSDT38_A = 2125012,
		SWISSGT26_6 = 4110021,
		SWISSGT13_6 = 4111021,
		SWISSGT32_6 = 4112021,
		EVODECO10ISO_10 = 1102021,
		EVODECO16ISO_10 = 1102041,
		EVODECO10PTO_8 = 116,
		EVODECO10PTO_10 = 117,
		EVODECO16BPTO_11 = 175,
		EVODECO16PTO_10 = 177,
		EVODECO20ISO_10 = 1102061,
		EVODECO32ISO_10 = 1102081,
		SwissDECO36_9 = 1213011,
		SwissDECO36_9_ISO = 1113011,
		MultiSwiss_6x16 = 6161,
		EVODECO20PTO_10 = 225,
		EVODECO32PTO_10 = 325,
		// Named by the main program's converters; their codes are not in the source, so they take
		// free numbers from 9100001 up.
		Active = 9100001,
		M102021 = 9100002,
		Sigma25 = 9100003,
		Sigma25R = 9100004,
		Swiss65 = 9100005,
		Swiss65Mill208_1TL_X1 = 9100006,
		Swiss65Mill208_1TL_X1RA = 9100007,
		Swiss65Mill208_1TL_X2 = 9100008,
		Swiss65Mill208_1TL_X3 = 9100009,
		Swiss65Mill210_1TL_X1 = 9100010,
		Swiss65Mill210_1TL_X2 = 9100011,
		Swiss65WOMAN210_1TL_X1 = 9100012,
		T10 = 9100013,
		TR2111021D = 9100014,
		TR2121021M = 9100015,
		TR4111021D = 9100016,
		TR4210222D = 9100017,
		TR4210421D = 9100018,
		DNE = 90000001,
		DNL = 90000002,
		Unknown = -3,
		Undefined = -4,
		ISO = -5,
		RawISO = -6,
		MultiSpindle = -7,
		Turn = -8,
		Turning = -9,
		FAO = -10,
		// Cube machines the catalog import names; their codes are not in the code base, these stand in.
		BILLON_CUBE_HYBRID = 9000001,
		BILLON_CUBE_OLYMPIC = 9000002,
		BILLON_CUBE_SPECIFIC = 9000003,
		// The machine type the sub-program editor opens sub-programs with (a lathe).
		Lathe = -11,
		// The machine type a new sub-program editor document starts with (a milling machine).
		Milling = -12,
		// Simulated machines (yM1/yN1, SECO, TE11) the program document sets its simulation flags for; their codes are not in the code base, these stand in.
		_L129_yM1 = 9200001,
		_CC101_yN1 = 9200002,
		_L129_SECO = 9200003,
		_CC101_SECO = 9200004,
		_L129_TE11 = 9200005,
		_CC101_TE11 = 9200006,
		_GTAC8_TE11 = 9200007,
		// No machine chosen (default of the library's machine selector).
		None = -13,
		// Generator machines the library's machine selector leaves out; their codes are not in the
		// code base, these stand in.
		Generator_DerakaneI = 9000004,
		Generator_DerakaneNoPalletI = 9000005,
		// The online test machine the main program opens in the raw ISO editor; its code is not in the code base, this stands in.
		TEST_MACHINE_OBNOTEC_ONLINE = -14
	}
}
