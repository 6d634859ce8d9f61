/*
 * Interprets one kerf-turning cycle call: it reads the lettered parameters and the machine state,
 * works out the points of the cut path, checks them, and writes the moves in order. CreateInstance
 * builds and initializes a fresh instance for each code element. InterpreteFunction then runs
 * ReadValues, which fills the parameter fields, the path-point fields and mDirection and then
 * calls VerifyValues. Only after that does DoProcessAndSetValues emit the moves, reading those
 * same fields. Because the emitting step reads nothing but fields, ReadValues must finish first.
 * mDirection is chosen once, from the current X position, and it multiplies every X offset and
 * selects the arc writers.
 */
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;


namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	#region Parameters

	// Registers the cycle and describes each accepted parameter letter. LineOrder values run from
	// 1 to 20, and C carries 12 even though it is declared after D, which carries 13. L, M, N and
	// O have DefaultText "F", which matches the reads in ReadValues that fall back to mF. Q, R and
	// H default to the text "0".
	[ FunctionAttribute( HelpIdent = "G972", PostProcessor = true, Name = "ISOAnalyzerKerfTurningFunctionName" ) ]
    [MacroParametersAttribute ( KeyName = "A", ParameterName = "EntryAngleOfKerf", LineOrder = 1,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_A_PTO.png",
                                Description = "ISOAnalyzerEntryAngleOfKerfDescription", UnitType = EnumUnitType.Angle, IsOptional = false,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerEntryAngleOfKerfName" )]

    [MacroParametersAttribute ( KeyName = "X", ParameterName = "EndDiameterOfKerf", LineOrder = 2,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_X_PTO.png",
                                Description = "ISOAnalyzerEndDiameterOfKerfDescription", UnitType = EnumUnitType.Length, IsOptional = false,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerEndDiameterOfKerfName" )]

    [MacroParametersAttribute ( KeyName = "Z", ParameterName = "StartPositionOfKerfInZ", LineOrder = 3,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_Z_PTO.png",
                                Description = "ISOAnalyzerStartPositionOfKerfInZDescription", UnitType = EnumUnitType.Length, IsOptional = false,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerStartPositionOfKerfInZName" )]

    [MacroParametersAttribute ( KeyName = "W", ParameterName = "WidthOfKerf", LineOrder = 4,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_W_PTO.png",
                                Description = "ISOAnalyzerWidthOfKerfDescription", UnitType = EnumUnitType.Length, IsOptional = false,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerWidthOfKerfName" )]

    [MacroParametersAttribute ( KeyName = "Q", ParameterName = "RadiusKerfN1", LineOrder = 5,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_Q_PTO.png",
                                Description = "ISOAnalyzerRadiusKerfN1Description", DefaultText = "0", UnitType = EnumUnitType.Length, IsOptional = true,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerRadiusKerfN1Name" )]

    [MacroParametersAttribute ( KeyName = "R", ParameterName = "RadiusKerfN2", LineOrder = 6,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_R_PTO.png",
                                Description = "ISOAnalyzerRadiusKerfN2Description", DefaultText = "0", UnitType = EnumUnitType.Length, IsOptional = true,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerRadiusKerfN2Name" )]

    [MacroParametersAttribute ( KeyName = "B", ParameterName = "DiameterBeforeKerf", LineOrder = 7,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_B_PTO.png",
                                Description = "ISOAnalyzeDiameterBeforeKerfDescription", UnitType = EnumUnitType.Length, IsOptional = false,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerDiameterBeforeKerfName" )]

    [MacroParametersAttribute ( KeyName = "H", ParameterName = "PenetrationOnFace", LineOrder = 8,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_H_PTO.png",
                                Description = "ISOAnalyzePenetrationOnFaceDescription", DefaultText = "0", UnitType = EnumUnitType.Length, IsOptional = true,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerPenetrationOnFaceName" )]

    [MacroParametersAttribute ( KeyName = "I", ParameterName = "HeightTurningOnFace", LineOrder = 9,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_I_PTO.png",
                                Description = "ISOAnalyzeHeightTurningOnFaceDescription", UnitType = EnumUnitType.Length, IsOptional = true,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerHeightTurningOnFaceName" )]

    [MacroParametersAttribute ( KeyName = "J", ParameterName = "ExitAngleOnFace", LineOrder = 10,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_J_PTO.png",
                                Description = "ISOAnalyzerExitAngleOnFaceDescription", UnitType = EnumUnitType.Angle, IsOptional = true,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerExitAngleOnFaceName" )]

    [MacroParametersAttribute ( KeyName = "K", ParameterName = "WithFaceStraightening", LineOrder = 11,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_K_PTO.png",
                                Description = "ISOAnalyzerFaceStraighteningDescription", UnitType = EnumUnitType.None, IsOptional = true,
                                ParameterType = typeof ( int ), Name = "ISOAnalyzerFaceStraighteningName" )]

    [MacroParametersAttribute ( KeyName = "D", ParameterName = "SecondCorrectorOfTool", LineOrder = 13,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_D_PTO.png",
                                Description = "ISOAnalyzerSecondCorrectorOfToolDescription", UnitType = EnumUnitType.None, IsOptional = true,
                                ParameterType = typeof ( int ), Name = "ISOAnalyzerSecondCorrectorOfToolName" )]

    [MacroParametersAttribute ( KeyName = "C", ParameterName = "DiameterAfterKerf", LineOrder = 12,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_C_PTO.png",
                                Description = "ISOAnalyzeDiameterAfterKerfDescription", UnitType = EnumUnitType.Length, IsOptional = true,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerDiameterAfterKerfName" )]

    [MacroParametersAttribute ( KeyName = "E", ParameterName = "WidthOfTool", LineOrder = 14,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_E_PTO.png",
                                Description = "ISOAnalyzerWidthOfToolDescription", UnitType = EnumUnitType.Length, IsOptional = true,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerWidthOfToolName" )]

    [MacroParametersAttribute ( KeyName = "F", ParameterName = "TurningFeedMoveZ", LineOrder = 15,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_F_PTO.png",
                                Description = "ISOAnalyzerTurningFeedMoveZDescription", UnitType = EnumUnitType.Feed, IsOptional = false,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerTurningFeedMoveZName" )]

    [MacroParametersAttribute ( KeyName = "L", ParameterName = "TurningFeedForDiving", LineOrder = 16,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_L_PTO.png",
                                Description = "ISOAnalyzerTurningFeedForDivingDescription", DefaultText = "F", UnitType = EnumUnitType.Feed, IsOptional = true,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerTurningFeedForDivingName" )]

    [MacroParametersAttribute ( KeyName = "M", ParameterName = "TurningFeedRadiusN1", LineOrder = 17,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_M_PTO.png",
                                Description = "ISOAnalyzerTurningFeedRadiusN1Description", DefaultText = "F", UnitType = EnumUnitType.Feed, IsOptional = true,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerTurningFeedRadiusN1Name" )]

    [MacroParametersAttribute ( KeyName = "N", ParameterName = "TurningFeedRadiusN2", LineOrder = 18,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_N_PTO.png",
                                Description = "ISOAnalyzerTurningFeedRadiusN2Description", DefaultText = "F", UnitType = EnumUnitType.Feed, IsOptional = true,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerTurningFeedRadiusN2Name" )]

    [MacroParametersAttribute ( KeyName = "O", ParameterName = "TurningFeedForFaceStraightening", LineOrder = 19,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_O_PTO.png",
                                Description = "ISOAnalyzerTurningFeedForFaceStraighteningDescription", DefaultText = "F", UnitType = EnumUnitType.Feed, IsOptional = true,
                                ParameterType = typeof ( double ), Name = "ISOAnalyzerTurningFeedForFaceStraighteningName" )]

    [MacroParametersAttribute ( KeyName = "S", ParameterName = "SpindleSpeed", LineOrder = 20,
                                Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G972_S_PTO.png",
                                Description = "ISOAnalyzerSpindleSpeedDescription", UnitType = EnumUnitType.SpindleSpeed, IsOptional = true,
                                ParameterType = typeof ( int ), Name = "ISOAnalyzerSpindleSpeedName" )]

    #endregion

    public class G972_PP_KerfTurning : MacroFunctionBase
	{
        #region Miembros privados

        #region parámtros públicos

        // Holds the double parameter values, one field per letter in the attributes above, each
        // filled by reference in ReadValues. mI and mJ are read only when mH exceeds its embedded
        // threshold, so without penetration they keep their prior values.
        private double	mA, mX, mZ, mW, mQ, mR, mB, mH, mI, mJ;
        // Holds the feed values and the exit and tool-width values. mL, mM, mN and mO are read
        // with mF as their fallback argument, so mF has to be read before them. mC is read with mB
        // as its fallback.
        private double	mM, mL, mF, mO, mN, mC, mE;
        // Holds the integer parameters. mK chooses the exit move, mS is the spindle speed written
        // when given, and mD is the second corrector index used for the entry moves.
        private int     mK, mS, mD;

        #endregion

        #region parámetros privados
        // X-axis position read in ReadValues. It is compared with mX only to choose mDirection.
        private double mCurrentX;
        // Base of the shift applied around the entry moves when no second corrector is given. The
        // entry is written with mShiftBase - mE, and the shift is then set back to mShiftBase.
        private double mShiftBase;
        // Z length of the angled entry, derived from the radial depth between mB and mX and the
        // entry angle mA.
        private double mEntryLength;
        // Total Z span of the kerf: entry length plus width mW plus face penetration mH.
        private double mTotalLength;
        // Rapid start X: mB offset by the safety distance on the side chosen by mDirection.
        private double mStartX;
        // Rapid start Z: mZ offset by the safety distance.
        private double mStartZ;
        // X where the straight entry line ends and the first rounding arc of radius mQ begins. It
        // is used only when mQ exceeds its threshold.
        private double mArc1EndX;
        // Z partner of mArc1EndX, derived from the tangent length and the complement angle.
        private double mArc1EndZ;
        // Kerf entry corner at diameter mX. It is the target of the entry line or of the first
        // arc.
        private double mKerfEntryX;
        // Z of the kerf entry corner, mZ - mEntryLength.
        private double mKerfEntryZ;
        // X end of the bottom cut. It stays at mX, so the bottom is a straight line along Z.
        private double mBottomEndX;
        // Bottom end Z stops mR short of the face Z so that the second rounding can follow.
        private double mBottomEndZ;
        // X end of the face arc. It is assigned only when mJ exceeds its threshold and is used
        // only when mH exceeds its own.
        private double mFaceArcEndX;
        // Z of the face, mZ - mTotalLength. It is the target Z of the face arc.
        private double mFaceZ;
        // X reached on the face. It is derived from mI when mH is above its threshold and from mR
        // otherwise.
        private double mFaceEndX;
        // Z at the end of the kerf width, mZ - mEntryLength - mW. It is the target Z after the
        // face rounding.
        private double mFaceStartZ;
        // Exit X used when mK matches its embedded value. It is set to mC, which falls back to mB.
        private double mExitX;
        // Exit Z, equal to mFaceStartZ.
        private double mExitZ;
        // Chamfer exit X. It is assigned only when mJ exceeds its threshold and is used when mK
        // does not match and mH is above its threshold.
        private double mChamferExitX;
        // Chamfer exit Z: the width-end Z moved by mExitDistance.
        private double mChamferExitZ;
        // Spindle number taken from this function's context. It is used to build the spindle
        // register name and to set the speed.
        private int    mSpindleNumber;
        // One of two embedded values, chosen by comparing mCurrentX with mX. It multiplies the X
        // offsets, picks the arc writer and picks the checks in VerifyValues.
        private int    mDirection;
        // Offset index active when the values are read. It is restored after the entry moves when
        // a second corrector is given.
        private int    mToolOffset;
        #endregion

        #region Miembros para las constantes
        // Clearance added to mB in X and to mZ in Z for the rapid start point. Field initializers
        // run for every new instance, so each one made by CreateInstance reads this value again.
        private double mSafetyDistance = ServiceLocator.EmbeddedDataReader.ReadDouble ( 146560 );
        // Distance that places the chamfer exit beyond the width end in Z and, scaled through mJ,
        // in X.
        private double mExitDistance = ServiceLocator.EmbeddedDataReader.ReadDouble ( 146568 );
        #endregion

        #endregion

        #region Constructor

        // Parameterless constructor. CreateInstance calls it and then initializes the instance
        // separately.
        public G972_PP_KerfTurning ( )
		{
		}

        #endregion

        #region Métodos

        //Instancia del objeto de interpretación de la función
        public override IInterpretableFunction CreateInstance ( CodeElement _FunctionCodeElement )
		{
			// A new instance for each code element keeps the per-call fields of one cycle call
			// apart from those of any other call.
			G972_PP_KerfTurning result = new G972_PP_KerfTurning ( );

            // Initializes the fresh instance with the code element before handing it back to the
            // caller.
            ServiceLocator.WarehouseBins.Initialize ( result, _FunctionCodeElement );

			return result;

		}

        /// <summary>
        /// Interpretación de la función
        /// </summary>
		protected override void InterpreteFunction ( )
		{
			//Log de entrada
			ServiceLocator.TokenHolder50.Run ( this );

			//Lectura de valores
			ReadValues ( );

			//Proceso
			DoProcessAndSetValues ( );

            //Log de salida
            ServiceLocator.FunctionEndHook.Run ( this );
		
		}	//	protected override void InterpreteFunction (  )
		


        /// <summary>
        /// Lectura de valores
        /// </summary>
		private void ReadValues ( )
		{
			#region parámetros de usuario

            // Builds a data channel for the machine and spindle selected from this function's
            // context. The active tool and the F fallback below are taken from this channel.
            InterpretationDataChannel _InterpretationDataChannel = ServiceLocator.SingletonHolder0733.CreateChannel (
                ServiceLocator.SingletonHolder0163.SelectMachine ( ServiceLocator.InstanceHolder0392.GetContext ( this ) ),
                ServiceLocator.Sentinel5.SelectSpindle ( ServiceLocator.InstanceHolder0392.GetContext ( this ) ) );
            ServiceLocator.ColorPalette.GetCompensation ( _InterpretationDataChannel );

			// Active tool value from the channel. It is used only when a second corrector is
			// given, to write mD as a parameter of that tool.
			ActiveToolValue _ActiveToolValue	= ServiceLocator.InstanceHolder11312.GetActiveTool ( _InterpretationDataChannel );

			//	El spindle maestro
			mSpindleNumber		= ServiceLocator.StaticHolder026.GetSpindleNumber ( this );
			// Formats a register name from a resource string and the boxed spindle number, then
			// looks that register up. The value read from it becomes the fallback for S.
			string _CursorSpindle = ServiceLocator.SingletonHolder1074.Format ( ServiceLocator.StringResources.ReadString ( 9003 ), ServiceLocator.InstanceHolder10.Box ( ref mSpindleNumber ) );
			SpindleRegister masterSpindle		= ServiceLocator.InstanceHolder662.FindSpindleRegister ( this, _CursorSpindle );

			int _MasterSpindle = ( int ) ServiceLocator.InstanceHolder111.ReadSpindleValue ( this, masterSpindle );

			ServiceLocator.SingletonHolder0703.HandleToolChange ( this );

			// Looks up the current tool at the active offset index and derives its length along
			// the resolved Z axis. With a second corrector, this length is compared with the
			// second corrector's length to obtain the tool width.
			ToolInformation _ToolInformation	= ServiceLocator.ToolInformationLookup.FindToolInformation ( this, ServiceLocator.SelfHolder0632.GetCurrentToolNumber ( this ), ServiceLocator.SingletonHolder1083.GetToolOffsetIndex ( this ) );
			string _PositionZ					= ServiceLocator.SingletonHolder093.ResolveAxisName ( this, ServiceLocator.StringResources.ReadString ( 3165 ), ServiceLocator.TokenHolder92.GetAxisIndex ( this ) );
			double _ToolLength					= ServiceLocator.SingletonHolder15.CalculateToolLength ( this, _ToolInformation, _PositionZ );
			// Keeps the active offset index so that the corrector can be set back to it after the
			// entry moves.
			mToolOffset							= ServiceLocator.SingletonHolder1083.GetToolOffsetIndex ( this );

			#region PARÁMETROS ESPECÍFICOS de este ciclo

			//	D: Segundo corrector herramienta
			if ( ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9000 ) ) )
			{
				// Reading the second corrector first lets mE be derived from two tool lengths
				// instead of being read as a parameter.
				ServiceLocator.ParameterReader.Apply ( this, ref mD, ServiceLocator.StringResources.ReadString ( 9000 ),
					ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145596 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145600 ) != 0,
					null, ServiceLocator.EmbeddedDataReader.ReadDouble ( 145604 ), ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145612 ) );

				// Writes mD as a parameter of the active tool.
				ServiceLocator.TableHolder.WriteParameter ( this, ServiceLocator.ActiveToolNumberReader.Wrap ( _ActiveToolValue ), mD );

				// Second tool record for the same tool number but at corrector mD, measured along
				// the same Z axis name as the first.
				ToolInformation _SecondToolInformation	= ServiceLocator.ToolInformationLookup.FindToolInformation ( this, ServiceLocator.SelfHolder0632.GetCurrentToolNumber ( this ), mD );
				double _SecondToolLength				= ServiceLocator.SingletonHolder15.CalculateToolLength ( this, _SecondToolInformation, _PositionZ );

				//	E: Anchura de la herramienta
				mE = ServiceLocator.PenRack.Abs ( _ToolLength - _SecondToolLength );
				// mE is the absolute difference of the two lengths; for example, lengths 100 and
				// 97 give 3. An mE equal to the embedded comparison value raises a report.
				if ( mE == ServiceLocator.EmbeddedDataReader.ReadDouble ( 145616 ) )
				{
					ServiceLocator.Holder53.Report ( this, ServiceLocator.StringResources.ReadString ( 36326 ), null );
				}
				// A report is raised when the first length is larger in magnitude than the second.
				// The report text combines the active offset index and mD.
				if ( ServiceLocator.PenRack.Abs ( _ToolLength ) > ServiceLocator.PenRack.Abs ( _SecondToolLength ) )
				{
					List<object> _Components = new List<object> ( );
					_Components.Add ( ServiceLocator.SingletonHolder0822.Format ( ServiceLocator.StringResources.ReadString ( 9000 ), ServiceLocator.InstanceHolder10.Box ( ref mToolOffset ),
						ServiceLocator.StringResources.ReadString ( 36417 ), ServiceLocator.InstanceHolder10.Box ( ref mD ) ) );

					ServiceLocator.Holder53.Report ( this, ServiceLocator.StringResources.ReadString ( 36426 ), _Components );
				}
			}
			else
			{
				//	E: Anchura de la herramienta
				ServiceLocator.InstanceHolder1198.Invoke ( this, ref mE, ServiceLocator.StringResources.ReadString ( 9089 ),
					ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145624 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145628 ) != 0,
					ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145640 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145644 ) != 0,
					null, ServiceLocator.EmbeddedDataReader.ReadDouble ( 145632 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 145648 ) );
			}

			// When neither the corrector parameter tested above nor the width parameter read in
			// the else branch is present, no width source exists and a report is raised.
			if ( !ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9000 ) ) )
			{
				if ( !ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9089 ) ) )
				{
					List<object> _Components = new List<object> ( );
					_Components.Add ( ServiceLocator.StringResources.ReadString ( 36527 ) );

					ServiceLocator.Holder53.Report ( this, ServiceLocator.StringResources.ReadString ( 13587 ), _Components );
				}
			}

			//	A: Ángulo de entrada de la ranura
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mA, ServiceLocator.StringResources.ReadString ( 4852 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145656 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145660 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145680 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145684 ) != 0,
				null, ServiceLocator.EmbeddedDataReader.ReadDouble ( 145664 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 145672 ) );

			//	X: Diámetro final de la ranura
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mX, ServiceLocator.StringResources.ReadString ( 2879 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145688 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145692 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145696 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145700 ) != 0,
				null, ServiceLocator.EmbeddedDataReader.ReadDouble ( 145704 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 145712 ) );

			//	Z: Distancia en Z donde comienza la ranura
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mZ, ServiceLocator.StringResources.ReadString ( 3165 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145720 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145724 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145728 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145732 ) != 0,
				null, ServiceLocator.EmbeddedDataReader.ReadDouble ( 145736 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 145744 ) );

			//	W: Anchura total de la ranura
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mW, ServiceLocator.StringResources.ReadString ( 8335 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145752 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145756 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145760 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145764 ) != 0,
				null, ServiceLocator.EmbeddedDataReader.ReadDouble ( 145768 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 145776 ) );

			//	Q: Radio 1er ángulo
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mQ, ServiceLocator.StringResources.ReadString ( 9098 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145784 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145788 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145808 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145812 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadDouble ( 145792 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 145800 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 145816 ) );

			//	R: Radio 2o ángulo
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mR, ServiceLocator.StringResources.ReadString ( 9101 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145824 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145828 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145848 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145852 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadDouble ( 145832 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 145840 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 145856 ) );

			//	B: Diámetro antes de cortar
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mB, ServiceLocator.StringResources.ReadString ( 4855 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145864 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145868 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145880 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145884 ) != 0,
				null, ServiceLocator.EmbeddedDataReader.ReadDouble ( 145872 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 145888 ) );

			//	H: Penetración de la ranura en la cara
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mH, ServiceLocator.StringResources.ReadString ( 9074 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145896 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145908 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145920 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145924 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadDouble ( 145900 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 145912 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 145928 ) );

			//	I: Longitud de refrenteado
			//	J: Ángulo de ataque para corte final
			if ( mH > ServiceLocator.EmbeddedDataReader.ReadDouble ( 145936 ) )
			{
				// The order of the two reads depends on which parameter is given. When the angle
				// is present it is read first, so that the fallback for mI, mR + mH / Invert(mJ),
				// can use it. Otherwise mI is read first, and mJ falls back to an angle derived
				// from mH / (mI - mR).
				if ( ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9080 ) ) )
				{
					ServiceLocator.InstanceHolder1198.Invoke ( this, ref mJ, ServiceLocator.StringResources.ReadString ( 9080 ),
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145944 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145948 ) != 0,
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145968 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145972 ) != 0,
						null, ServiceLocator.EmbeddedDataReader.ReadDouble ( 145952 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 145960 ) );

					// Worked example: with mR 1 and mH 4, the fallback for mI is 1 + 4 divided by
					// the Invert result of the converted mJ. It relies on mJ having just been
					// read.
					ServiceLocator.InstanceHolder1198.Invoke ( this, ref mI, ServiceLocator.StringResources.ReadString ( 9077 ),
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145976 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145980 ) != 0,
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145992 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 145996 ) != 0,
						mR + mH / ServiceLocator.InstanceHolder0603.Invert ( ServiceLocator.InstanceHolder1213.ConvertToUnit ( this, mJ ) ),
						ServiceLocator.EmbeddedDataReader.ReadDouble ( 145984 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 146000 ) );
				}
				else
				{
					// Without the angle, mI is read first with no derived fallback, because the
					// derived default for mJ below needs mI.
					ServiceLocator.InstanceHolder1198.Invoke ( this, ref mI, ServiceLocator.StringResources.ReadString ( 9077 ),
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146008 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146012 ) != 0,
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146024 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146028 ) != 0,
						null, ServiceLocator.EmbeddedDataReader.ReadDouble ( 146016 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 146032 ) );

					// The default for mJ turns the ratio of penetration to the horizontal run into
					// degrees and then passes it through AdjustRadius.
					ServiceLocator.InstanceHolder1198.Invoke ( this, ref mJ, ServiceLocator.StringResources.ReadString ( 9080 ),
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146040 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146044 ) != 0,
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146064 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146068 ) != 0,
						ServiceLocator.SelfHolder0522.AdjustRadius ( this, ServiceLocator.SingletonHolder121.ToDegrees ( mH / ( mI - mR ) ) ),
						ServiceLocator.EmbeddedDataReader.ReadDouble ( 146048 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 146056 ) );
				}
			}

			//	K: Apilamos a la cara
			ServiceLocator.ParameterReader.Apply ( this, ref mK, ServiceLocator.StringResources.ReadString ( 9083 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146072 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146096 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadDouble ( 146076 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 146084 ), ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146092 ) );

			//	C: Diámetro después de cortar
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mC, ServiceLocator.StringResources.ReadString ( 2876 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146100 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146104 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146108 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146112 ) != 0,
				mB, ServiceLocator.EmbeddedDataReader.ReadDouble ( 146116 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 146124 ) );

			//	F: Avance entre puesto de Z
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mF, ServiceLocator.StringResources.ReadString ( 8338 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146132 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146136 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146148 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146152 ) != 0,
				ServiceLocator.InstanceHolder243.GetCompensationAngle ( _InterpretationDataChannel ),
				ServiceLocator.EmbeddedDataReader.ReadDouble ( 146140 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 146156 ) );

			//	L: Avance en la bajada de Z a X
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mL, ServiceLocator.StringResources.ReadString ( 9086 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146164 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146168 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146180 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146184 ) != 0,
				mF, ServiceLocator.EmbeddedDataReader.ReadDouble ( 146172 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 146188 ) );

			//	M: Avance de Redondeo N1
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mM, ServiceLocator.StringResources.ReadString ( 7801 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146196 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146200 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146212 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146216 ) != 0,
				mF, ServiceLocator.EmbeddedDataReader.ReadDouble ( 146204 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 146220 ) );

			//	N: Avance en redondeo N2
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mN, ServiceLocator.StringResources.ReadString ( 9092 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146228 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146232 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146244 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146248 ) != 0,
				mF, ServiceLocator.EmbeddedDataReader.ReadDouble ( 146236 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 146252 ) );

			//	O: Avance en acabado frontal
			ServiceLocator.InstanceHolder1198.Invoke ( this, ref mO, ServiceLocator.StringResources.ReadString ( 9095 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146260 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146264 ) != 0,
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146276 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146280 ) != 0,
				mF, ServiceLocator.EmbeddedDataReader.ReadDouble ( 146268 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 146284 ) );

			//	S:	Velocidad del cabezal
			ServiceLocator.ParameterReader.Apply ( this, ref mS, ServiceLocator.StringResources.ReadString ( 9003 ),
				ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146292 ) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146296 ) != 0,
				_MasterSpindle, ServiceLocator.EmbeddedDataReader.ReadDouble ( 146300 ), ServiceLocator.EmbeddedDataReader.ReadDouble ( 146308 ) );

			// A zero speed after the read, whether it was given or came from the master spindle
			// fallback, is reported but does not stop the cycle.
			if ( mS == 0 )
			{
				ServiceLocator.Holder53.Report ( this, ServiceLocator.StringResources.ReadString ( 26904 ), null );
			}
            #endregion
            #endregion

			#region CÁLCULOS DEL PROCESO
			// Reads the present X axis position, so the direction depends on where the tool is now
			// relative to the kerf diameter.
			string _PositionX					= ServiceLocator.SingletonHolder093.ResolveAxisName ( this, ServiceLocator.StringResources.ReadString ( 2879 ), ServiceLocator.TokenHolder92.GetAxisIndex ( this ) );
			AxisRegister _AxisRegisterX			= ServiceLocator.InstanceHolder0574.FindAxisRegister ( this, _PositionX );
			mCurrentX							= ServiceLocator.ToolHolder.ReadAxisPosition ( this, _AxisRegisterX );

			// Equal positions take the first branch, so a tool sitting exactly at mX gets the same
			// direction as one beyond it.
			if ( mCurrentX >= mX )
			{
				mDirection = ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146316 );
			}
			else
			{
				mDirection = ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146320 );
			}

			// Entry length is the radial depth |mB - mX|, divided by the embedded divisor and by
			// the Invert result of mA in the unit ConvertToUnit returns. Because it uses the
			// absolute difference, it is the same on either side.
			mEntryLength	= ServiceLocator.PenRack.Abs ( mB - mX ) / ServiceLocator.EmbeddedDataReader.ReadDouble ( 146324 ) / ServiceLocator.InstanceHolder0603.Invert ( ServiceLocator.InstanceHolder1213.ConvertToUnit ( this, mA ) );
			// Example: an entry length of 3, mW 10 and mH 2 give a total of 15, so with mZ 0 the
			// face lies at Z -15.
			mTotalLength	= mEntryLength + mW + mH;

			// Both angles for the first rounding derive from mA and embedded constants.
			// _TangentLength scales mQ by the Invert result of the half angle, so mQ 0 gives a
			// zero tangent and the arc end coincides with the kerf entry corner.
			double _HalfAngle		= ( ServiceLocator.EmbeddedDataReader.ReadDouble ( 146332 ) - mA ) / ServiceLocator.EmbeddedDataReader.ReadDouble ( 146340 );
			double _ComplementAngle	= ServiceLocator.EmbeddedDataReader.ReadDouble ( 146348 ) - ( ServiceLocator.EmbeddedDataReader.ReadDouble ( 146356 ) - mA ) / ServiceLocator.EmbeddedDataReader.ReadDouble ( 146364 );
			double _TangentLength	= mQ / ServiceLocator.InstanceHolder0603.Invert ( ServiceLocator.InstanceHolder1213.ConvertToUnit ( this, _HalfAngle ) );

			// The clearance in X is multiplied by mDirection, so the start moves away from mB on
			// the side that was chosen.
			mStartX		= mB + mSafetyDistance * ServiceLocator.EmbeddedDataReader.ReadDouble ( 146372 ) * mDirection;
			mStartZ		= mZ + mSafetyDistance;
			// X of the first arc start is mX plus the projected tangent length, signed by
			// mDirection. In Z, the tangent projection over the complement angle is added to the
			// kerf entry Z.
			mArc1EndX	= _TangentLength * ServiceLocator.InstanceHolder102.Cosine ( ServiceLocator.InstanceHolder1213.ConvertToUnit ( this, mA ) ) * ServiceLocator.EmbeddedDataReader.ReadDouble ( 146380 ) * mDirection + mX;
			mArc1EndZ	= mZ - mEntryLength + _TangentLength * ServiceLocator.InstanceHolder102.Cosine ( ServiceLocator.InstanceHolder1213.ConvertToUnit ( this, mA ) ) / ServiceLocator.InstanceHolder0603.Invert ( ServiceLocator.InstanceHolder1213.ConvertToUnit ( this, _ComplementAngle ) );
			mKerfEntryX	= mX;
			mKerfEntryZ	= mZ - mEntryLength;
			mBottomEndX	= mX;
			// Example: with mZ 0, mTotalLength 15 and mR 1, the bottom ends at Z -14, one radius
			// short of the face at -15.
			mBottomEndZ	= mZ - mTotalLength + mR;

			// The face arc end is derived only when mJ exceeds its threshold. It combines mI with
			// the X run that mH makes along the angle mJ.
			if ( mJ > ServiceLocator.EmbeddedDataReader.ReadDouble ( 146388 ) )
			{
				mFaceArcEndX = mX + mI * ServiceLocator.EmbeddedDataReader.ReadDouble ( 146396 ) * mDirection - mH / ServiceLocator.InstanceHolder0603.Invert ( ServiceLocator.InstanceHolder1213.ConvertToUnit ( this, mJ ) ) * ServiceLocator.EmbeddedDataReader.ReadDouble ( 146404 ) * mDirection;
			}

			mFaceZ = mZ - mTotalLength;

			if ( mH > ServiceLocator.EmbeddedDataReader.ReadDouble ( 146412 ) )
			{
				// With penetration, the face ends at mI from the kerf diameter, signed by
				// mDirection.
				mFaceEndX = mX + mI * ServiceLocator.EmbeddedDataReader.ReadDouble ( 146420 ) * mDirection;
			}
			else
			{
				// Without penetration, the face end is set by the radius mR alone, which matches
				// the single arc written in that case.
				mFaceEndX = mX + mR * ServiceLocator.EmbeddedDataReader.ReadDouble ( 146428 ) * mDirection;
			}

			// Example: mZ 0, an entry length of 3 and mW 10 give -13 for both mFaceStartZ and
			// mExitZ, which is mH away from the face at -15 when mH is 2.
			mFaceStartZ	= mZ - mEntryLength - mW;
			// Exit X is mC, so when C is omitted the tool leaves at diameter mB.
			mExitX		= mC;
			mExitZ		= mZ - mEntryLength - mW;

			if ( mJ > ServiceLocator.EmbeddedDataReader.ReadDouble ( 146436 ) )
			{
				// The chamfer exit X is the face distance plus the run mExitDistance makes along
				// mJ, signed by mDirection. Z moves from the width end by mExitDistance.
				mChamferExitX = mX + ( mI * ServiceLocator.EmbeddedDataReader.ReadDouble ( 146444 ) + mExitDistance / ServiceLocator.InstanceHolder0603.Invert ( ServiceLocator.InstanceHolder1213.ConvertToUnit ( this, mJ ) ) * ServiceLocator.EmbeddedDataReader.ReadDouble ( 146452 ) ) * mDirection;
				mChamferExitZ = mZ - mEntryLength - mW + mExitDistance;
			}
			#endregion

			// The checks run last because they compare mE, mX, mB and mC, which have all been read
			// by now.
			VerifyValues ( );
		}	//	private void ReadValues(	)



        /// <summary>
        /// Verificación y generación de resultados
        /// </summary>
		private void DoProcessAndSetValues ( )
		{
            // Reads the compensation again from a fresh channel built with the same machine and
            // spindle selection as in ReadValues.
            EnumToolCompensation _ToolCompensation = ServiceLocator.ColorPalette.GetCompensation ( ServiceLocator.SingletonHolder0733.CreateChannel (
                ServiceLocator.SingletonHolder0163.SelectMachine ( ServiceLocator.InstanceHolder0392.GetContext ( this ) ),
                ServiceLocator.Sentinel5.SelectSpindle ( ServiceLocator.InstanceHolder0392.GetContext ( this ) ) ) );

			// These setup calls on this function run before any move is written.
			ServiceLocator.SingletonHolder0873.Prepare ( this );
			ServiceLocator.InstanceHolder764.SetFlag ( this, ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146460 ) != 0 );
			ServiceLocator.InstanceHolder1039.Reset ( this );

			#region Compensación de herramienta
			// With mDirection equal to the embedded value, a move is written only if the active
			// compensation differs from the first expected value. The other direction compares
			// against a second value and uses a different writer.
			if ( mDirection == ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146464 ) )
			{
				if ( ( int ) _ToolCompensation != ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146468 ) )
				{
					ServiceLocator.StaticHolder0542.WriteMove ( this );
				}
			}
			else if ( ( int ) _ToolCompensation != ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146472 ) )
			{
				ServiceLocator.InstanceHolder1175.WriteMove ( this );
			}
			#endregion

			#region Velocidad del cabezal
			// Speed is written only when S is given. Otherwise mS, which holds the master spindle
			// fallback, serves only in the zero check.
			if ( ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9003 ) ) )
			{
				ServiceLocator.StaticHolder056.SetSpindle ( this, mSpindleNumber, mS );
			}
			#endregion

			#region Corrector de herramienta
			// Entry moves use corrector mD when it is given. Otherwise the current offset stays
			// and a shift of mShiftBase - mE is applied; for example, a base of 0 and a width of 3
			// give -3.
			if ( ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9000 ) ) )
			{
				ServiceLocator.StaticHolder094.SetOffset ( this, ServiceLocator.SelfHolder0632.GetCurrentToolNumber ( this ), mD );
			}
			else
			{
				ServiceLocator.StaticHolder094.SetOffset ( this, ServiceLocator.SelfHolder0632.GetCurrentToolNumber ( this ), ServiceLocator.SingletonHolder1083.GetToolOffsetIndex ( this ) );
				ServiceLocator.Larch.Shift ( this, null, null, mShiftBase - mE, null );
			}
			#endregion

			#region Orden desplazamiento rápido al inicio de la ranura
			// Rapid move to the start point. Only the X and Z slots are filled; the others are
			// null.
			ServiceLocator.InstanceHolder466.Write ( this, mStartX, null, mStartZ, null, null, null, null, null, null, null, null, null, null, null );
			#endregion

			#region Ranuración + Avance de redondeo 1
			// With a first radius above the threshold, the entry is a line at feed mL to the arc
			// start, then an arc of radius mQ at feed mM to the kerf entry corner. Otherwise a
			// single line at mL reaches the corner.
			if ( mQ > ServiceLocator.EmbeddedDataReader.ReadDouble ( 146476 ) )
			{
				ServiceLocator.SingletonHolder0444.Write ( this, mArc1EndX, null, mArc1EndZ, null, null, null, null, null, null, null, null, mL, null, null, null );

				// mDirection picks one of two arc writers, so each side of the part gets its own
				// arc call with the same end point, feed and radius.
				if ( mDirection == ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146484 ) )
				{
					ServiceLocator.InstanceHolder1153.Write ( this, mKerfEntryX, null, mKerfEntryZ, null, null, null, null, null, null, null, null, mM, mQ, null, null, null, null, null,
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146488 ) != 0 );
				}
				else
				{
					ServiceLocator.SingletonHolder122.Write ( this, mKerfEntryX, null, mKerfEntryZ, null, null, null, null, null, null, null, null, mM, mQ, null, null, null, null, null,
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146492 ) != 0 );
				}
			}
			else
			{
				// Without a first rounding, the line goes straight to the kerf entry corner,
				// skipping mArc1EndX and mArc1EndZ.
				ServiceLocator.SingletonHolder0444.Write ( this, mKerfEntryX, null, mKerfEntryZ, null, null, null, null, null, null, null, null, mL, null, null, null );
			}
			#endregion

			#region Restauración del corrector
			// Undoes the entry setting: mToolOffset is restored when a second corrector was given,
			// otherwise the shift returns to mShiftBase. The bottom, face and exit moves therefore
			// run under the original setting.
			if ( ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9000 ) ) )
			{
				ServiceLocator.StaticHolder094.SetOffset ( this, ServiceLocator.SelfHolder0632.GetCurrentToolNumber ( this ), mToolOffset );
			}
			else
			{
				ServiceLocator.Larch.Shift ( this, null, null, mShiftBase, null );
			}
			#endregion

			#region Orden de mecanizado fondo de la ranura
			// Bottom cut along Z at feed mF, ending mR short of the face.
			ServiceLocator.SingletonHolder0444.Write ( this, mBottomEndX, null, mBottomEndZ, null, null, null, null, null, null, null, null, mF, null, null, null );
			#endregion

			#region Avance de redondeo 2
			// With penetration above the threshold, an arc of radius mR at feed mN reaches the
			// face arc end at mFaceZ, then a line at mN reaches the face end at mFaceStartZ.
			// Without penetration but with mR above its threshold, one arc goes straight to the
			// face end. With neither, no move is written here and the exit starts from the bottom
			// end.
			if ( mH > ServiceLocator.EmbeddedDataReader.ReadDouble ( 146496 ) )
			{
				if ( mDirection == ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146504 ) )
				{
					ServiceLocator.InstanceHolder1153.Write ( this, mFaceArcEndX, null, mFaceZ, null, null, null, null, null, null, null, null, mN, mR, null, null, null, null, null,
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146508 ) != 0 );
				}
				else
				{
					ServiceLocator.SingletonHolder122.Write ( this, mFaceArcEndX, null, mFaceZ, null, null, null, null, null, null, null, null, mN, mR, null, null, null, null, null,
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146512 ) != 0 );
				}

				ServiceLocator.SingletonHolder0444.Write ( this, mFaceEndX, null, mFaceStartZ, null, null, null, null, null, null, null, null, mN, null, null, null );
			}
			else if ( mR > ServiceLocator.EmbeddedDataReader.ReadDouble ( 146516 ) )
			{
				if ( mDirection == ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146524 ) )
				{
					ServiceLocator.InstanceHolder1153.Write ( this, mFaceEndX, null, mFaceStartZ, null, null, null, null, null, null, null, null, mN, mR, null, null, null, null, null,
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146528 ) != 0 );
				}
				else
				{
					ServiceLocator.SingletonHolder122.Write ( this, mFaceEndX, null, mFaceStartZ, null, null, null, null, null, null, null, null, mN, mR, null, null, null, null, null,
						ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146532 ) != 0 );
				}
			}
			#endregion

			#region Orden  volver a posicion inicial
			// Exit: when mK equals the embedded value, a line at feed mO goes to mC at mExitZ.
			// Otherwise, with penetration, a line with no feed argument goes to the chamfer exit.
			// Without penetration, no exit move is written before finishing.
			if ( mK == ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146536 ) )
			{
				ServiceLocator.SingletonHolder0444.Write ( this, mExitX, null, mExitZ, null, null, null, null, null, null, null, null, mO, null, null, null );
			}
			else if ( mH > ServiceLocator.EmbeddedDataReader.ReadDouble ( 146540 ) )
			{
				ServiceLocator.SingletonHolder0444.Write ( this, mChamferExitX, null, mChamferExitZ, null, null, null, null, null, null, null, null, null, null, null, null );
			}

			// Finishing call on this function, made before the closing write.
			ServiceLocator.InstanceHolder416.Finish ( this );

			// Closing write that carries only an embedded value in its ninth slot and no
			// coordinates.
			ServiceLocator.InstanceHolder466.Write ( this, null, null, null, null, null, null, null, null, ServiceLocator.EmbeddedDataReader.ReadDouble ( 146548 ), null, null, null, null, null );
            #endregion
		}	

        #region PRIVADAS
        /// <summary>
        /// PRIVADA.
        /// Verificación de valores
        /// </summary>
        private void VerifyValues ( )
		{
			// A tool width larger than the kerf width is an error. It is reported against the
			// corrector parameter if that is present, otherwise against the width parameter.
			if ( mE > mW )
			{
				if ( ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9000 ) ) )
				{
					ServiceLocator.ErrorReporter.ReportError ( this, ServiceLocator.StringResources.ReadString ( 9000 ), ServiceLocator.StringResources.ReadString ( 8335 ), "", "", "" );
				}
				else if ( ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9089 ) ) )
				{
					ServiceLocator.ErrorReporter.ReportError ( this, ServiceLocator.StringResources.ReadString ( 9089 ), ServiceLocator.StringResources.ReadString ( 8335 ), "", "", "" );
				}
			}

			// For the direction tested here, mX must be below both mB and mC; for the other
			// direction it must be above both. Equality is an error either way. For example, mB 50
			// and mX 40 pass the first side but fail the second. Since mC falls back to mB, an
			// omitted C repeats the mB check.
			if ( mDirection == ServiceLocator.EmbeddedDataReader.ReadInt32 ( 146556 ) )
			{
				if ( mX >= mB )
				{
					ServiceLocator.ErrorReporter.ReportError ( this, ServiceLocator.StringResources.ReadString ( 2879 ), ServiceLocator.StringResources.ReadString ( 4855 ), "", "", "" );
				}
				if ( mX >= mC )
				{
					ServiceLocator.ErrorReporter.ReportError ( this, ServiceLocator.StringResources.ReadString ( 2879 ), ServiceLocator.StringResources.ReadString ( 2876 ), "", "", "" );
				}
			}
			else
			{
				if ( mX <= mB )
				{
					ServiceLocator.ErrorReporter.ReportError ( this, ServiceLocator.StringResources.ReadString ( 2879 ), ServiceLocator.StringResources.ReadString ( 4855 ), "", "", "" );
				}
				if ( mX <= mC )
				{
					ServiceLocator.ErrorReporter.ReportError ( this, ServiceLocator.StringResources.ReadString ( 2879 ), ServiceLocator.StringResources.ReadString ( 2876 ), "", "", "" );
				}
			}

			// When the parameter read into mH is absent, a given mI is reported with its value,
			// because ReadValues reads mI only when mH exceeds its threshold.
			if ( !ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9074 ) ) )
			{
				if ( ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9077 ) ) )
				{
					List<object> _Components	= new List<object> ( );

					_Components.Add ( ServiceLocator.SingletonHolder1074.Format ( ServiceLocator.StringResources.ReadString ( 37367 ), ServiceLocator.SingletonHolder1002.Box ( ref mI ) ) );

					ServiceLocator.Holder53.Report ( this, ServiceLocator.StringResources.ReadString ( 13810 ), _Components );
				}
			}

			// Same rule for the angle: without the parameter read into mH, a given mJ is reported
			// with its value.
			if ( !ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9074 ) ) && ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9080 ) ) )
			{
				List<object> _Components	= new List<object> ( );

				_Components.Add ( ServiceLocator.SingletonHolder1074.Format ( ServiceLocator.StringResources.ReadString ( 37380 ), ServiceLocator.SingletonHolder1002.Box ( ref mJ ) ) );

				ServiceLocator.Holder53.Report ( this, ServiceLocator.StringResources.ReadString ( 13810 ), _Components );
			}

			// When both mI and mJ are given, one report carries both values. ReadValues then reads
			// mJ first and mI as given.
			if ( ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9077 ) ) )
			{
				if ( ServiceLocator.SelfInstanceHolder093.IsParameterPresent ( this, ServiceLocator.StringResources.ReadString ( 9080 ) ) )
				{
					List<object> _Components	= new List<object> ( );

					_Components.Add ( ServiceLocator.SingletonHolder0822.Format ( ServiceLocator.StringResources.ReadString ( 9077 ), ServiceLocator.SingletonHolder1002.Box ( ref mI ),
						ServiceLocator.StringResources.ReadString ( 18491 ), ServiceLocator.SingletonHolder1002.Box ( ref mJ ) ) );

					ServiceLocator.Holder53.Report ( this, ServiceLocator.StringResources.ReadString ( 13810 ), _Components );
				}
			}
		}

		#endregion		
        #endregion
	}
}
