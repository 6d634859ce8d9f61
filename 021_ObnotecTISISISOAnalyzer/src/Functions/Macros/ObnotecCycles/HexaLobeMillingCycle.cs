/*
 * Interprets a milling macro that cuts an n-lobed contour from alternating arcs. External-radius
 * G2 arcs alternate with internal-radius G3 arcs, rotated by 360/n each pair, and Z drops a little
 * with every arc until the given depth, after which extra idle turns run at that depth.
 * InterpreteFunction drives a fixed sequence: parameters are read into fields, the four profile
 * sizes are settled, the Z stepping is computed and applied, the spindle and approach moves are
 * emitted, the arcs are cut, and the withdrawal and spindle ending follow. The profile sizes come
 * from a built-in table, from the circumscribed diameter alone, or from all four given values. All
 * methods share state through instance fields, so each step relies on fields filled by the steps
 * before it, and problems are reported through SetError.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles
{
	/// <summary>
	/// Macro interpreting Hexala cutting
	/// </summary>
	[Function( Name = "ISOAnalyzerHexaLobeMillingFunctionName" )]
	[MacroParameters( KeyName = "A", ParameterName = "Number", ParameterType = typeof( int ), Name = "ISOAnalyzerHexaLobeMillingFunctionHexaLobeNumberName", IsOptional = true, LineOrder = 1 )]
	[MacroParameters( KeyName = "B", ParameterName = "MachiningMode", ParameterType = typeof( int ), Name = "ISOAnalyzerHexaLobeMillingFunctionMachiningModeName", Description = "ISOAnalyzerHexaLobeMillingFunctionMachiningModeDescription", IsOptional = true, LineOrder = 2 )]
	[MacroParameters( KeyName = "C", ParameterName = "Orientation", ParameterType = typeof( double ), Name = "ISOAnalyzerHexaLobeMillingFunctionOrientationName", IsOptional = true, UnitType = EnumUnitType.Angle, LineOrder = 3 )]
	[MacroParameters( KeyName = "D", ParameterName = "SpiralDiveDepth", ParameterType = typeof( double ), Name = "ISOAnalyzerHexaLobeMillingFunctionSpiralDiveDepthName", UnitType = EnumUnitType.Length, IsOptional = true, LineOrder = 4 )]
	[MacroParameters( KeyName = "E", ParameterName = "IdleCuttingNumber", ParameterType = typeof( int ), Name = "ISOAnalyzerHexaLobeMillingFunctionIdleCutNumberName", IsOptional = true, LineOrder = 5 )]
	[MacroParameters( KeyName = "F", ParameterName = "MillingFeed", ParameterType = typeof( double ), Name = "ISOAnalyzerHexaLobeMillingFunctionMillingFeedName", Description = "ISOAnalyzerHexaLobeMillingFunctionMillingFeedDescription", LineOrder = 6 )]
	[MacroParameters( KeyName = "H", ParameterName = "LobeNumber", ParameterType = typeof( int ), Name = "ISOAnalyzerHexaLobeMillingFunctionLobeNumberName", IsOptional = true, LineOrder = 7 )]
	[MacroParameters( KeyName = "I", ParameterName = "CircumscribedDiameter", ParameterType = typeof( double ), Name = "ISOAnalyzerHexaLobeMillingFunctionCircumscribedDiameterName", UnitType = EnumUnitType.Length, LineOrder = 8 )]
	[MacroParameters( KeyName = "J", ParameterName = "InscribedDiameter", ParameterType = typeof( double ), Name = "ISOAnalyzerHexaLobeMillingFunctionInscribedDiameterName", UnitType = EnumUnitType.Length, LineOrder = 9 )]
	[MacroParameters( KeyName = "K", ParameterName = "ExternalRadius", ParameterType = typeof( double ), Name = "ISOAnalyzerHexaLobeMillingFunctionExternalRadiusName", UnitType = EnumUnitType.Length, LineOrder = 10 )]
	[MacroParameters( KeyName = "M", ParameterName = "InternalRadius", ParameterType = typeof( double ), Name = "ISOAnalyzerHexaLobeMillingFunctionInternalRadiusName", UnitType = EnumUnitType.Length, LineOrder = 11 )]
	[MacroParameters( KeyName = "Z", ParameterName = "Depth", ParameterType = typeof( double ), Name = "ISOAnalyzerHexaLobeMillingFunctionDepthName", UnitType = EnumUnitType.Length, LineOrder = 12 )]


	public partial class HexaLobeMillingCycle : MacroFunctionBase
	{
		#region Variables

		// Raw inputs, one per macro letter (A, B, C, D, E, F, H, I, J, K, M, Z);
		// ControlAndInitializeParameters stores each one as an absolute value.
		private int m_Number;
		private int m_MachiningMode;
		private double m_Orientation;
		private double m_SpiralDiveDepth;
		private int m_IdleCuttingNumber;
		private double m_MillingFeed;
		private int m_LobeNumber;
		private double m_CircumscribedDiameter;
		private double m_InscribedDiameter;
		private double m_ExternalRadius;
		private double m_InternalRadius;
		private double m_Depth;

		//Profil
		private double m_DefCircumscribedDiameter;
		// Together with m_DefCircumscribedDiameter, these m_Def fields hold the profile actually
		// cut. ProfilDefinition fills them, and the arc methods read only them, never the raw I,
		// J, K or M fields.
		private double m_DefInscribedDiameter;
		private double m_DefExternalRadius;
		private double m_DefInternalRadius;

		//Standardized values
		private double m_MinCircDiameter;
		// Bounds set by StandardValue for the chosen A value; only their means in
		// m_MeanCircDiameter and m_MeanExternalRadius are used afterwards.
		private double m_MaxCircDiameter;
		private double m_MinStepCircDiameter;
		private double m_MaxStepCircDiameter;
		private double m_MinExternalRadius;
		private double m_MaxExternalRadius;
		private double m_MinStepExternalRadius;
		private double m_MaxStepExternalRadius;

		//In cutting phase
		private double m_RealLength;
		// m_RealLength divided by the dive depth; m_RoundMarkNumber is this rounded up to an even
		// count.
		private double m_MarkNumber;
		private int m_RoundMarkNumber;
		// Z drop per arc: the dive depth shared over 2 × n arcs.
		private double m_IncrementZ;
		// Count of descending arcs; their drops add up to the distance down to −Depth, after which
		// HelicoidalMove holds Z there.
		private int m_LobeNumberWithoutEmptyCut;
		// Correction for rounding m_IncrementZ to 5 decimals, removed once on the first descent.
		private double m_RoundRemainderZ;
		// Z read back right after the correction move; HelicoidalMove compares m_LastZPosition
		// with it to recognise its first call.
		private double m_PositionZAfterCorrection;
		private double m_LastZPosition;
		// Either 94 or 95, chosen from the feed value and passed to SetFeedMode before feed moves.
		private int m_FeedMode;
		// Programmed Z at the start, returned to at the end of InterpreteFunction.
		private double m_BeginPositionZ;
		private double m_SegmentFeed;
		// Running rotation angle in degrees, advanced by RotationAngle.
		private double m_ActualAngle;
		private double m_MeanCircDiameter;
		private double m_MeanExternalRadius;

		#endregion Variables

		#region Methods

		/// <summary>
		/// Returns a new instance of this class
		/// </summary>
		/// <param name="_FunctionCodeElement">code element which definicit an instance of this type</param>
		/// <returns>An instance of this class.</returns>
		public override IInterpretableFunction CreateInstance( CodeElement _FunctionCodeElement )
		{
			// Only the code element is set, so every field stays at its default until
			// InterpreteFunction runs.
			return ( new HexaLobeMillingCycle() { CodeElement = _FunctionCodeElement } );
		}

		/// <summary>
		/// Macro : Hexala cutting
		/// </summary>
		protected override void InterpreteFunction()
		{
			// Paired with PopModalState at the end of this method.
			PushModalState();

			// Control and initialize parameters
			ControlAndInitializeParameters();
			m_ActualAngle = m_Orientation;
			// Control the existence of axis Z
			if ( !InterpretationDataGeneral.MachineDefinition.Channels[ InterpretationDataGeneral.ActiveChannel ].Axes.ContainsKey( "Z" ) )
			{
				// No cycle is emitted without a Z axis in the active channel, since every arc also
				// moves in Z.
				SetError( "ISOAnalyzerExceptionInterpreterMoveAxisNotExistInChannel" );
				return;
			}

			//Macro normal beginning
			ProfilDefinition();
			PositionZCorrection();
			MaterialSpindlePreparation( true );
			WithdrawalApproach( true );
			CuttingPhase();
			WithdrawalApproach( false );
			MaterialSpindlePreparation( false );

			//Coming back to beginning position in Z
			G0( _z: m_BeginPositionZ );

			PopModalState();
		}

		/// <summary>
		/// Control and initialize parameters
		/// </summary>
		private void ControlAndInitializeParameters()
		{
			//Optiononal parameter "Hexala number" initialization
			if ( ParameterHasValue( "A" ) )
				m_Number = Math.Abs( ParameterValue<int>( "A" ) );

			//Optional parameter "Machining mode" initialization + control
			if ( ParameterHasValue( "B" ) )
				m_MachiningMode = Math.Abs( ParameterValue<int>( "B" ) );
			// Covers both an absent B (the field is still 0) and any other value: only 1 and 2 are
			// kept, and anything else becomes 1.
			if ( m_MachiningMode != 1 && m_MachiningMode != 2 )
				m_MachiningMode = 1;

			//Optional parameter "C angle position" initialization
			if ( ParameterHasValue( "C" ) )
				m_Orientation = Math.Abs( ParameterValue<double>( "C" ) );

			//Optional parameter "Spiral dive depth" initialization
			m_SpiralDiveDepth = ParameterHasValue( "D" ) ? Math.Abs( ParameterValue<double>( "D" ) ) : 0.5;

			//Optional parameter "Idle cutting number" initialization
			m_IdleCuttingNumber = ParameterHasValue( "E" ) ? Math.Abs( ParameterValue<int>( "E" ) ) : 1;

			//Parameter "Milling feed" initialization
			if ( ParameterHasValue( "F" ) )
			{
				m_MillingFeed = Math.Abs( ParameterValue<double>( "F" ) );
				// Feeds up to 1 select 95 and larger ones select 94; e.g. F0.05 gives 95 and F200
				// gives 94.
				m_FeedMode = 95;
				if ( m_MillingFeed > 1 )
					m_FeedMode = 94;
				// Arcs on the external radius use m_SegmentFeed, which here equals the milling
				// feed.
				m_SegmentFeed = m_MillingFeed;
			}
			else
				SetError( "ISOAnalyzerExceptionInterpreterMissingParameter" );

			//Optional parameter "Lobe number" initialization
			m_LobeNumber = ( ParameterHasValue( "H" ) && Math.Abs( ParameterValue<int>( "H" ) ) > 1 ) ? Math.Abs( ParameterValue<int>( "H" ) ) : 6;

			//Optional parameter "Circumscribed diameter" initialization
			if ( ParameterHasValue( "I" ) )
				m_CircumscribedDiameter = Math.Abs( ParameterValue<double>( "I" ) );

			//Optional parameter "Inscribed diameter" initialization
			if ( ParameterHasValue( "J" ) )
				m_InscribedDiameter = Math.Abs( ParameterValue<double>( "J" ) );

			//Optional parameter "External radius" initialization
			if ( ParameterHasValue( "K" ) )
				m_ExternalRadius = Math.Abs( ParameterValue<double>( "K" ) );

			//Optional parameter "Internal radius" initialization
			if ( ParameterHasValue( "M" ) )
				m_InternalRadius = Math.Abs( ParameterValue<double>( "M" ) );

			// Parameter "Z depth" initialization
			if ( ParameterHasValue( "Z" ) )
				m_Depth = Math.Abs( ParameterValue<double>( "Z" ) );
			else
				SetError( "ISOAnalyzerExceptionInterpreterMissingParameter" );

			//Is parameter "Hexala Number" among others parameters?
			if ( ParameterHasValue( "A" ) )
			{
				//Is Lobe's Number's value a default one?
				if ( m_LobeNumber != 6 )
					SetError( "ISOAnalyzerExceptionInterpreterWrongParameterValue" );
				//Is there default parameters?
				else
				{
					// With A given the profile comes from the table, so any I, J, K or M given as
					// well is an error, each reported separately.
					if ( ParameterHasValue( "I" ) )
						SetError( "ISOAnalyzerExceptionInterpreterWrongParameterValue" );
					if ( ParameterHasValue( "J" ) )
						SetError( "ISOAnalyzerExceptionInterpreterWrongParameterValue" );
					if ( ParameterHasValue( "K" ) )
						SetError( "ISOAnalyzerExceptionInterpreterWrongParameterValue" );
					if ( ParameterHasValue( "M" ) )
						SetError( "ISOAnalyzerExceptionInterpreterWrongParameterValue" );
				}
			}

			//Are necessary parameters for profil definition filled?
			if ( !ParameterHasValue( "A" ) && !ParameterHasValue( "I" ) )
				SetError( "ISOAnalyzerExceptionInterpreterMissingParameter" );
		}

		/// <summary>
		/// Definition of the wanted profil
		/// </summary>
		private void ProfilDefinition()
		{
			if ( m_Number > 0 )
			{
				StandardValue();
				m_DefCircumscribedDiameter = m_MeanCircDiameter;
				m_DefInscribedDiameter = m_DefCircumscribedDiameter * 0.72;
				m_DefExternalRadius = m_MeanExternalRadius;
				// CalculateInternalRadius reads the three m_Def fields assigned just before, so it
				// must run after them.
				m_DefInternalRadius = CalculateInternalRadius();
			}
			else
			{
				// Zero counts as not given, since the fields start at 0 and hold absolute values.
				if ( m_CircumscribedDiameter > 0 && m_InscribedDiameter <= 0 && m_ExternalRadius <= 0 && m_InternalRadius <= 0 )
				{
					m_DefCircumscribedDiameter = m_CircumscribedDiameter;
					m_DefInscribedDiameter = m_CircumscribedDiameter * 0.72;
					m_DefExternalRadius = m_CircumscribedDiameter * 0.1;
					m_DefInternalRadius = CalculateInternalRadius();
				}
				else
				{
					if ( m_CircumscribedDiameter > 0 && m_InscribedDiameter > 0 && m_ExternalRadius > 0 && m_InternalRadius > 0 )
					{
						m_DefCircumscribedDiameter = m_CircumscribedDiameter;
						m_DefInscribedDiameter = m_InscribedDiameter;
						m_DefExternalRadius = m_ExternalRadius;
						m_DefInternalRadius = m_InternalRadius;
					}
					else
						SetError( "ISOAnalyzerExceptionInterpreterWrongParameterValue" );
				}
			}
		}

		/// <summary>
		/// Return the mean standard value for profil's calcul
		/// </summary>
		private void StandardValue()
		{
			// A must be one of the listed values. Any other value reports an error, and the means
			// below are still computed from whatever the bounds hold, which is 0 on a fresh
			// instance.
			switch ( m_Number )
			{
				case 6:
					m_MinCircDiameter = 1.695;
					m_MaxCircDiameter = 1.709;
					m_MinStepCircDiameter = 1.778;
					m_MaxStepCircDiameter = 1.785;
					m_MinExternalRadius = 0.13;
					m_MaxExternalRadius = 0.134;
					m_MinStepExternalRadius = 0.173;
					m_MaxStepExternalRadius = 0.180;
					break;
				case 8:
					m_MinCircDiameter = 2.335;
					m_MaxCircDiameter = 2.349;
					m_MinStepCircDiameter = 2.419;
					m_MaxStepCircDiameter = 2.425;
					m_MinExternalRadius = 0.188;
					m_MaxExternalRadius = 0.193;
					m_MinStepExternalRadius = 0.231;
					m_MaxStepExternalRadius = 0.238;
					break;
				case 10:
					m_MinCircDiameter = 2.761;
					m_MaxCircDiameter = 2.776;
					m_MinStepCircDiameter = 2.845;
					m_MaxStepCircDiameter = 2.852;
					m_MinExternalRadius = 0.227;
					m_MaxExternalRadius = 0.231;
					m_MinStepExternalRadius = 0.269;
					m_MaxStepExternalRadius = 0.276;
					break;
				case 15:
					m_MinCircDiameter = 3.295;
					m_MaxCircDiameter = 3.309;
					m_MinStepCircDiameter = 3.379;
					m_MaxStepCircDiameter = 3.385;
					m_MinExternalRadius = 0.265;
					m_MaxExternalRadius = 0.269;
					m_MinStepExternalRadius = 0.307;
					m_MaxStepExternalRadius = 0.315;
					break;
				case 20:
					m_MinCircDiameter = 3.879;
					m_MaxCircDiameter = 3.893;
					m_MinStepCircDiameter = 3.963;
					m_MaxStepCircDiameter = 3.97;
					m_MinExternalRadius = 0.303;
					m_MaxExternalRadius = 0.307;
					m_MinStepExternalRadius = 0.345;
					m_MaxStepExternalRadius = 0.353;
					break;
				case 25:
					m_MinCircDiameter = 4.451;
					m_MaxCircDiameter = 4.465;
					m_MinStepCircDiameter = 4.56;
					m_MaxStepCircDiameter = 4.566;
					m_MinExternalRadius = 0.371;
					m_MaxExternalRadius = 0.378;
					m_MinStepExternalRadius = 0.429;
					m_MaxStepExternalRadius = 0.436;
					break;
				case 30:
					m_MinCircDiameter = 5.543;
					m_MaxCircDiameter = 5.557;
					m_MinStepCircDiameter = 5.652;
					m_MaxStepCircDiameter = 5.659;
					m_MinExternalRadius = 0.448;
					m_MaxExternalRadius = 0.454;
					m_MinStepExternalRadius = 0.505;
					m_MaxStepExternalRadius = 0.513;
					break;
				case 40:
					m_MinCircDiameter = 6.673;
					m_MaxCircDiameter = 6.687;
					m_MinStepCircDiameter = 6.807;
					m_MaxStepCircDiameter = 6.814;
					m_MinExternalRadius = 0.544;
					m_MaxExternalRadius = 0.548;
					m_MinStepExternalRadius = 0.612;
					m_MaxStepExternalRadius = 0.619;
					break;
				case 45:
					m_MinCircDiameter = 7.841;
					m_MaxCircDiameter = 7.856;
					m_MinStepCircDiameter = 7.976;
					m_MaxStepCircDiameter = 7.983;
					m_MinExternalRadius = 0.572;
					m_MaxExternalRadius = 0.576;
					m_MinStepExternalRadius = 0.640;
					m_MaxStepExternalRadius = 0.648;
					break;
				case 50:
					m_MinCircDiameter = 8.857;
					m_MaxCircDiameter = 8.872;
					m_MinStepCircDiameter = 8.992;
					m_MaxStepCircDiameter = 8.999;
					m_MinExternalRadius = 0.773;
					m_MaxExternalRadius = 0.777;
					m_MinStepExternalRadius = 0.840;
					m_MaxStepExternalRadius = 0.848;
					break;
				case 55:
					m_MinCircDiameter = 11.245;
					m_MaxCircDiameter = 11.259;
					m_MinStepCircDiameter = 11.405;
					m_MaxStepCircDiameter = 11.412;
					m_MinExternalRadius = 0.765;
					m_MaxExternalRadius = 0.769;
					m_MinStepExternalRadius = 0.845;
					m_MaxStepExternalRadius = 0.853;
					break;
				case 60:
					m_MinCircDiameter = 13.302;
					m_MaxCircDiameter = 13.317;
					m_MinStepCircDiameter = 13.488;
					m_MaxStepCircDiameter = 13.495;
					m_MinExternalRadius = 1.065;
					m_MaxExternalRadius = 1.069;
					m_MinStepExternalRadius = 1.158;
					m_MaxStepExternalRadius = 1.165;
					break;
				case 70:
					m_MinCircDiameter = 15.588;
					m_MaxCircDiameter = 15.603;
					m_MinStepCircDiameter = 15.774;
					m_MaxStepCircDiameter = 15.781;
					m_MinExternalRadius = 1.192;
					m_MaxExternalRadius = 1.196;
					m_MinStepExternalRadius = 1.285;
					m_MaxStepExternalRadius = 1.292;
					break;
				case 80:
					m_MinCircDiameter = 17.619;
					m_MaxCircDiameter = 17.635;
					m_MinStepCircDiameter = 17.831;
					m_MaxStepCircDiameter = 17.838;
					m_MinExternalRadius = 1.524;
					m_MaxExternalRadius = 1.529;
					m_MinStepExternalRadius = 1.628;
					m_MaxStepExternalRadius = 1.635;
					break;
				case 90:
					m_MinCircDiameter = 20.021;
					m_MaxCircDiameter = 20.035;
					m_MinStepCircDiameter = 20.257;
					m_MaxStepCircDiameter = 20.264;
					m_MinExternalRadius = 1.527;
					m_MaxExternalRadius = 1.534;
					m_MinStepExternalRadius = 1.648;
					m_MaxStepExternalRadius = 1.656;
					break;
				case 100:
					m_MinCircDiameter = 22.231;
					m_MaxCircDiameter = 22.245;
					m_MinStepCircDiameter = 22.467;
					m_MaxStepCircDiameter = 22.473;
					m_MinExternalRadius = 1.718;
					m_MaxExternalRadius = 1.724;
					m_MinStepExternalRadius = 1.839;
					m_MaxStepExternalRadius = 1.847;
					break;
				default:
					SetError( "ISOAnalyzerExceptionInterpreterWrongParameterValue" );
					break;
			}

			// Average of the four bounds; for A = 6, (1.695 + 1.709 + 1.778 + 1.785) / 4 =
			// 1.74175.
			m_MeanCircDiameter = ( m_MinCircDiameter + m_MaxCircDiameter + m_MinStepCircDiameter + m_MaxStepCircDiameter ) / 4;
			// For A = 6, (0.13 + 0.134 + 0.173 + 0.180) / 4 = 0.15425.
			m_MeanExternalRadius = ( m_MinExternalRadius + m_MaxExternalRadius + m_MinStepExternalRadius + m_MaxStepExternalRadius ) / 4;
		}

		/// <summary>
		/// Calculate the default internal radius
		/// </summary>
		/// <returns>Internal radius calculated default value of internal radius</returns>
		private double CalculateInternalRadius()
		{
			// cos(π / n), half the angular pitch between lobes; for n = 6 this is cos 30° ≈ 0.866.
			double angleCos = Math.Cos( 2 * Math.PI / m_LobeNumber / 2 );

			double numerator = ( ( m_DefCircumscribedDiameter * m_DefCircumscribedDiameter ) / 4 ) - ( m_DefCircumscribedDiameter * m_DefExternalRadius ) + ( ( m_DefInscribedDiameter * m_DefInscribedDiameter ) / 4 ) - ( angleCos * m_DefInscribedDiameter * ( m_DefCircumscribedDiameter / 2 - m_DefExternalRadius ) );
			double denominator = m_DefExternalRadius - ( m_DefInscribedDiameter / 2 ) + ( angleCos * ( m_DefCircumscribedDiameter / 2 - m_DefExternalRadius ) );

			// Worked example with I = 4, J = 2.88, K = 0.4 and n = 6: the numerator is 4 − 1.6 +
			// 2.0736 − 3.9906 ≈ 0.4830 and the denominator is 0.4 − 1.44 + 1.3856 ≈ 0.3456, giving
			// ≈ 1.397. Since these are doubles, a zero denominator yields infinity or NaN rather
			// than an exception.
			double internalRadius = numerator / denominator;

			return internalRadius;
		}

		/// <summary>
		/// Calculate and apply tool's position correction
		/// </summary>
		private void PositionZCorrection()
		{
			// Saved before any move so InterpreteFunction can return to it at the end.
			m_BeginPositionZ = AxisProgramPosition( "Z" );

			CalculateRealLength();

			// Because m_RealLength / m_MarkNumber is the dive depth, this equals m_RoundMarkNumber
			// × dive − m_RealLength, the amount by which the even number of dives exceeds the real
			// length. E.g. with Z at 0, depth 1.2 and dive 0.5, 2.4 rounds up to 4, giving 4 × 0.5
			// − 1.2 = 0.8.
			double valueZ = ( m_RoundMarkNumber * m_RealLength ) / m_MarkNumber - m_RealLength;

			// Each dive is spread over 2 × n arcs; 0.5 / 6 / 2 = 0.041666…, which rounds to
			// 0.04167.
			m_IncrementZ = m_SpiralDiveDepth / m_LobeNumber / 2;
			m_IncrementZ = Math.Round( m_IncrementZ, 5 );

			// For the example, 4 × 6 × 2 = 48 descending arcs.
			m_LobeNumberWithoutEmptyCut = m_RoundMarkNumber * m_LobeNumber * 2;

			// Takes up the rounding of the increment so the descents add up to m_RealLength +
			// valueZ; for the example, 1.2 + 0.8 − 48 × 0.04167 = −0.00016.
			m_RoundRemainderZ = m_RealLength + valueZ - ( m_LobeNumberWithoutEmptyCut * m_IncrementZ );

			// valueZ goes in as the ninth positional argument of G0; the Z reached is read back
			// below rather than assumed.
			G0( null, null, null, null, null, null, null, null, valueZ );

			M( 899 );

			m_LastZPosition = AxisProgramPosition( "Z" );

			// Kept so HelicoidalMove can tell its first call, which also removes
			// m_RoundRemainderZ, from later ones.
			m_PositionZAfterCorrection = m_LastZPosition;
		}

		/// <summary>
		/// Calculate the length between programmed position in Z and tool's maximum Z position.
		/// We calculate the mark number (only pair number supported)
		/// </summary>
		private void CalculateRealLength()
		{
			// Depth is stored positive and the target is −Depth, so adding the current Z gives the
			// distance to travel; e.g. Z at 1 with depth 2 gives 3.
			m_RealLength = m_Depth + AxisProgramPosition( "Z" );
			m_MarkNumber = m_RealLength / m_SpiralDiveDepth;
			// Rounding to 5 decimals first keeps a quotient such as 6.0000000001 from becoming 7.
			m_RoundMarkNumber = ( int )Math.Ceiling( Math.Round( m_MarkNumber, 5 ) );

			// An odd count such as 3 becomes 4, while an even count is kept.
			if ( m_RoundMarkNumber % 2 == 1 )
				m_RoundMarkNumber += 1; // Make sure that the number of spiral steps is always even
		}

		/// <summary>
		/// Preparation and/or ending of spindle usage for material
		/// </summary>
		/// <param name="_Preparation">Define use of spindle for material</param>
		private void MaterialSpindlePreparation( bool _Preparation )
		{
			// Called with true before the approach and with false after the withdrawal, so the two
			// branches bracket the cutting.
			if ( _Preparation )
			{
				// Argument 4 goes to M5 and M15 only when the channel count and the active channel
				// are both 2 or both 4; every other combination uses 1.
				if ( ( ChannelNumber() == 2 && ActiveChannel() == 2 ) || ( ChannelNumber() == 4 && ActiveChannel() == 4 ) )
				{
					M5( 4 );
					M15( 4 );
				}
				else
				{
					M5( 1 );
					M15( 1 );
				}

				G4( 0.5 );
				// The C orientation reaches the machine only through this move. The rotation
				// angles in CuttingPhase start from 0 because m_ActualAngle is cleared below,
				// replacing the orientation value set in InterpreteFunction.
				G0( _c: m_Orientation );
				G17( false );

				// G112, and G113 on ending, are emitted only in mode 1, the mode whose moves
				// address C instead of Y.
				if ( m_MachiningMode == 1 )
					G112();
				m_ActualAngle = 0;
			}
			else
			{
				if ( m_MachiningMode == 1 )
					G113();
				M( 116 );
			}
		}

		/// <summary>
		/// Withdrawal and/or approach move
		/// </summary>
		/// <param name="_Approach">Approach or Withdrawal</param>
		private void WithdrawalApproach( bool _Approach )
		{
			// Both modes go rapidly to the origin and then feed out to X = m_DefInscribedDiameter,
			// the doubled X of point (J/2, 0) where the first arc starts. Mode 1 moves along X and
			// C, mode 2 along X and Y.
			if ( _Approach )
			{
				if ( m_MachiningMode == 1 )
				{
					// Each BeginBlock/EndBlock pair groups its calls; G90 shares a block with the
					// rapid move, and the feed mode shares one with the feed move.
					BeginBlock();

					G90();
					G0( 0, _c: 0 );

					EndBlock();
					BeginBlock();

					SetFeedMode( m_FeedMode );
					G1( _x: m_DefInscribedDiameter, _c: 0, _f: m_MillingFeed );

					EndBlock();
				}
				else
				{
					BeginBlock();

					G90();
					G0( 0, 0 );

					EndBlock();
					BeginBlock();

					SetFeedMode( m_FeedMode );
					G1( _x: m_DefInscribedDiameter, _y: 0, _f: m_MillingFeed );

					EndBlock();
				}
			}
			else
			{
				// The last arc ends again at (J/2, 0), so the withdrawal feeds from there back to
				// the origin.
				if ( m_MachiningMode == 1 )
				{
					BeginBlock();

					SetFeedMode( m_FeedMode );
					G1( _x: 0, _c: 0, _f: m_MillingFeed );

					EndBlock();
				}
				else
				{
					BeginBlock();

					SetFeedMode( m_FeedMode );
					G1( _x: 0, _y: 0, _f: m_MillingFeed );

					EndBlock();
				}
			}
		}

		/// <summary>
		/// Cutting phase's first step
		/// </summary>
		private void CuttingPhase()
		{
			// i counts in half steps: the first and last arcs count 0.5 each and every other arc
			// counts 1, so the loop stops when i reaches j. Halves are exact in binary, so the ==
			// test against lastMarkJ holds.
			double i = 0;
			// j = descending arcs + idle turns × 2n; with 48 descending arcs, n = 6 and one idle
			// turn, j = 60.
			double j = m_LobeNumberWithoutEmptyCut + ( m_IdleCuttingNumber * m_LobeNumber * 2 );
			// j is always even because both terms carry the factor 2n, so for j ≥ 2, j − 0.5 is
			// met exactly once, right after an external arc.
			double lastMarkJ = j - 0.5;

			// With (1, 0) the two base points are mirror images across the X axis; Item1/Item2
			// ends the internal arcs and Item3/Item4 ends the external arcs before rotation.
			Tuple<double, double, double, double> tableOfBase = BasePoints( 1, 0 );

			// This first HelicoidalMove call also removes m_RoundRemainderZ.
			double posZ = HelicoidalMove();

			SetFeedMode( m_FeedMode );
			if ( m_MachiningMode == 1 )
			{
				// X is always sent doubled, matching the approach to X = m_DefInscribedDiameter.
				// In mode 1 the second coordinate goes to C, and in mode 2 it is the second
				// positional argument.
				G3( _x: tableOfBase.Item1 * 2, _c: tableOfBase.Item2, _z: posZ, _f: m_MillingFeed, _r: m_DefInternalRadius );
			}
			else
			{
				G3( tableOfBase.Item1 * 2, tableOfBase.Item2, posZ, _f: m_MillingFeed, _r: m_DefInternalRadius );
			}

			i += 0.5;

			while ( i < j )
			{
				// Both arcs of an iteration use the same angle, which advances by 360 / n each
				// iteration.
				double actualAngle = RotationAngle();
				Tuple<double, double> tableOfExtX = RotationPoints( tableOfBase.Item3, tableOfBase.Item4, actualAngle );

				posZ = HelicoidalMove();

				if ( m_MachiningMode == 1 )
				{
					// External arcs use m_SegmentFeed and the external radius; internal arcs use
					// m_MillingFeed and the internal radius.
					G2( _x: tableOfExtX.Item1 * 2, _z: posZ, _c: tableOfExtX.Item2, _f: m_SegmentFeed, _r: m_DefExternalRadius );
				}
				else
				{
					G2( tableOfExtX.Item1 * 2, tableOfExtX.Item2, posZ, _f: m_SegmentFeed, _r: m_DefExternalRadius );
				}

				i += 1;

				// On the last iteration, instead of a rotated internal arc, the path closes on
				// (J/2, 0), the start point, and adds 0.5 so that i equals j.
				if ( i == lastMarkJ )
				{
					posZ = HelicoidalMove();

					if ( m_MachiningMode == 1 )
					{
						G3( m_DefInscribedDiameter, _z: posZ, _c: 0, _f: m_MillingFeed, _r: m_DefInternalRadius );
					}
					else
					{
						G3( m_DefInscribedDiameter, 0, posZ, _f: m_MillingFeed, _r: m_DefInternalRadius );
					}

					i += 0.5;
				}
				else
				{
					Tuple<double, double> tableOfExtY = RotationPoints( tableOfBase.Item1, tableOfBase.Item2, actualAngle );

					posZ = HelicoidalMove();

					if ( m_MachiningMode == 1 )
					{
						G3( _x: tableOfExtY.Item1 * 2, _z: posZ, _c: tableOfExtY.Item2, _f: m_MillingFeed, _r: m_DefInternalRadius );
					}
					else
					{
						G3( tableOfExtY.Item1 * 2, tableOfExtY.Item2, posZ, _f: m_MillingFeed, _r: m_DefInternalRadius );
					}

					i += 1;
				}
			}
		}

		/// <summary>
		/// Calculate the axes X and Y base point
		/// </summary>
		/// <param name="_ValueX">A point on X axis</param>
		/// <param name="_ValueY">A point on Y axis</param>
		/// <returns>Table of two base points coordinates</returns>
		private Tuple<double, double, double, double> BasePoints( double _ValueX, double _ValueY )
		{
			// (1, 0) rotated by −180/n degrees gives (cos(π/n), sin(π/n)), which is scaled below
			// by I/2 − K.
			Tuple<double, double> tableOfNumbers = RotationPoints( _ValueX, _ValueY, -360.0 / m_LobeNumber / 2 );
			// Two reference points: one at distance J/2 + M along the input direction and one at
			// distance I/2 − K along the rotated direction.
			double xValue = ( ( m_DefInscribedDiameter / 2 ) + m_DefInternalRadius ) * _ValueX;
			double yValue = ( ( m_DefInscribedDiameter / 2 ) + m_DefInternalRadius ) * _ValueY;
			double xRad = ( ( m_DefCircumscribedDiameter / 2 ) - m_DefExternalRadius ) * tableOfNumbers.Item1;
			double yRad = ( ( m_DefCircumscribedDiameter / 2 ) - m_DefExternalRadius ) * tableOfNumbers.Item2;

			double numerator_x = xValue - xRad;
			double numerator_y = yValue - yRad;

			// X moves from the first reference point toward the second by the fraction M / (K +
			// M). E.g. I = 4, J = 2.88, K = 0.4, M ≈ 1.397 and n = 6 give x ≈ 1.709 and extY ≈
			// −0.622.
			double denominator = 1 / ( m_DefExternalRadius + m_DefInternalRadius );

			double valueX = denominator * numerator_x;
			double valueY = denominator * numerator_y;

			double extX = valueX * m_DefInternalRadius;
			double extY = valueY * m_DefInternalRadius;

			// With _ValueY = 0 the two results differ only in the sign of Y: (1.709, −0.622) and
			// (1.709, 0.622) in the example.
			return new Tuple<double, double, double, double>( xValue - extX, yValue + extY, xValue - extX, -yValue - extY );
		}

		/// <summary>
		/// Calculate the axes X and Y points in rotation on a given angle
		/// </summary>
		/// <param name="_ValueX">Position on X axis</param>
		/// <param name="_ValueY">Position on Y axis</param>
		/// <param name="_Angle">Rotation angle in degrees</param>
		/// <returns>A table with two points based on initial position and the angle of rotation</returns>
		private Tuple<double, double> RotationPoints( double _ValueX, double _ValueY, double _Angle )
		{
			// Converts degrees to radians.
			double lastAngle = ( _Angle * 2 * Math.PI ) / 360;
			// A positive angle rotates clockwise: (1, 0) by 90 gives (0, −1).
			double xValue = _ValueX * Math.Cos( lastAngle ) + _ValueY * Math.Sin( lastAngle );
			double yValue = -_ValueX * Math.Sin( lastAngle ) + _ValueY * Math.Cos( lastAngle );

			return new Tuple<double, double>( xValue, yValue );
		}

		/// <summary>
		/// Realize the helicoidal movement by preparing necessary value of axe Z
		/// </summary>
		/// <returns>returns value of the new Z</returns>
		private double HelicoidalMove()
		{
			// There are three cases. If Z is already at −Depth, it stays there. On the first call
			// after the correction, Z drops by the increment plus m_RoundRemainderZ. Otherwise it
			// drops by the increment alone. Any result below −Depth is clamped to it, so the idle
			// turns run at full depth.
			double valueZ = 0;

			//Depth reached
			if ( m_Depth * -1 == m_LastZPosition )
				valueZ = m_LastZPosition;
			else
				//New increment to go to the next step height
				valueZ = m_LastZPosition != m_PositionZAfterCorrection ? m_LastZPosition - m_IncrementZ : m_LastZPosition - m_IncrementZ - m_RoundRemainderZ;

			//Last value of axis Z is superior to depth
			if ( valueZ < 0 && Math.Abs( valueZ ) > Math.Abs( m_Depth ) )
				valueZ = m_Depth * -1;

			// Stored so the next call steps down from here and so that reaching −Depth is
			// detected.
			m_LastZPosition = valueZ;

			return valueZ;
		}

		/// <summary>
		/// Calculate the rotation angle to apply on point
		/// </summary>
		/// <returns>returns angle in degrees</returns>
		private double RotationAngle()
		{
			// With n = 6 the angle runs 60, 120, … 360 and then 60 again. If adding 360 / n misses
			// 360 exactly through rounding, the angle keeps growing, and the sine and cosine in
			// RotationPoints give the same points as for the wrapped angle.
			double valueRotationAngle = 360.0 / m_LobeNumber;

			m_ActualAngle = m_ActualAngle != 360 ? m_ActualAngle + valueRotationAngle : valueRotationAngle;

			return m_ActualAngle;
		}

		#endregion Methods
	}
}
