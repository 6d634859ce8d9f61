using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorData
{
	/// <summary>
	/// Class <c>Complex</c> is used to handle complex numbers with members for the real and imaginary part, where both parts have to be of double datatype
	/// </summary>
	public class Complex
	{
		/// <summary>
		/// Member var for real part of the complex number
		/// </summary>
		private double re;

		/// <summary>
		/// Member var for imaginary part of the complex number
		/// </summary>
		private double im;

		/// <summary>
		/// Default ctor - Creates a complex number which contains: Re=1 and Im=0
		/// </summary>
		public Complex()
		{
			// A default Complex is the unit value 1+0j, so dividing by it leaves a number
			// unchanged.
			Real = 1;
			Imaginary = 0;
		}

		/// <summary>
		/// Ctor - Creates a complex number which contains: Re=parameter _Real and Im=parameter _Imannginary
		/// </summary>
		/// <param name="_Real">Initial value for real part</param>
		/// <param name="_Imaginary">Initial value for imaginary part</param>
		public Complex(double _Real, double _Imaginary)
		{
			Real		= _Real;
			Imaginary	= _Imaginary;
		}

		/// <summary>
		/// The module of a complex number A+jB  is sqrt(Re(A)*Re(A)+Im(B)*Im(B))
		/// </summary>
		/// <returns>Module of complex number</returns>
		public double Module()
		{
			// Example: for 3+4j the module is sqrt(16+9) = 5.
			return System.Math.Sqrt(im*im + re*re);
		}

		/// <summary>
		/// Accessor for real part of compex number
		/// </summary>
		public double Real
		{
			get
			{
				return re;
			}
			set
			{
				re = value;
			}
		}

		/// <summary>
		/// Accessor for imaginary part of compex number
		/// </summary>
		public double Imaginary
		{
			get
			{
				return im;
			}
			set
			{
				im = value;
			}
		}

		/// <summary>
		/// compare-operator
		/// </summary>
		/// <param name="_Complex1">Complex number 1</param>
		/// <param name="_Complex2">Complex number 2</param>
		/// <returns>True => re/ im of complex number 1 and complex number 2 are identic </returns>
		public static bool operator == (Complex _Complex1, Complex _Complex2)
		{
			// The casts to object compare references, so this test cannot recurse into this
			// operator; two nulls are equal, one null is not.
			if ((object)_Complex1 == null || (object)_Complex2 == null)
			{
				return _Complex1 == (object)_Complex2;
			}

			// Exact floating-point comparison, so values that differ only by rounding are unequal.
			if (_Complex1.Real == _Complex2.Real)
			{
				if (_Complex1.Imaginary == _Complex2.Imaginary)
				{
					return true;
				}
			}
				
			return false;
		}

		/// <summary>
		/// not-compare-operator
		/// </summary>
		/// <param name="_Complex1">Complex number 1</param>
		/// <param name="_Complex2">Complex number 2</param>
		/// <returns>True => re/im of complex number 1 and complex number 2 are not identic </returns>
		public static bool operator != (Complex _Complex1, Complex _Complex2)
		{
			return !(_Complex1 == _Complex2);
		}

		/// <summary>
		/// add-operator
		/// </summary>
		/// <param name="_Complex1">Complex number 1</param>
		/// <param name="_Complex2">Complex number 2</param>
		/// <returns>Sum of complex number 1 and complex number 2 </returns>
		public static Complex operator + (Complex _Complex1, Complex _Complex2)
		{
			return new Complex(	_Complex1.Real + _Complex2.Real,
								_Complex1.Imaginary + _Complex2.Imaginary);
		}

		/// <summary>
		/// sub-operator
		/// </summary>
		/// <param name="_Complex1">Complex number 1</param>
		/// <param name="_Complex2">Complex number 2</param>
		/// <returns>Subtract of complex number 1 and complex number 2</returns>
		public static Complex operator - (Complex _Complex1, Complex _Complex2)
		{
			return new Complex( _Complex1.Real - _Complex2.Real,
								_Complex1.Imaginary - _Complex2.Imaginary);
		}	

		/// <summary>
		/// mult-operator - _Complex1 * _Complex2
		/// </summary>
		/// <param name="_Complex1">Complex number 1</param>
		/// <param name="_Complex2">Complex number 2</param>
		/// <returns>Multiplication of complex number 1 and complex number 2</returns>
		public static Complex operator * (Complex _Complex1, Complex _Complex2)
		{
			return new Complex( _Complex1.Real * _Complex2.Real - _Complex1.Imaginary * _Complex2.Imaginary,
				_Complex1.Real * _Complex2.Imaginary + _Complex1.Imaginary * _Complex2.Real);
		}

		/// <summary>
		/// div-operator for  '(_Complex1 / Scalar => complex number 1 divided by scalar)
		/// </summary>
		/// <param name="_Complex1">Complex number 1</param>
		/// <param name="_Value">Scalar value</param>
		/// <returns>Division of complex number by scalar (_Complex1 / Scalar)</returns>
		public static Complex operator / (Complex _Complex1, double _Value)
		{
			// Only an exact zero is rejected; a tiny divisor still divides and can give Infinity.
			if (_Value == 0)
			{
				throw new DivideByZeroException(Properties.Resources.IDS_ComplexDivideByZero);
			}

			return new Complex(	_Complex1.Real / _Value,
								_Complex1.Imaginary / _Value);
		}

		/// <summary>
		/// div-operator - _Complex1 / _Complex2 without special case handling
		/// </summary>
		/// <param name="_Complex1">Complex number 1</param>
		/// <param name="_Complex2">Complex number 2</param>
		/// <returns>Division of complex number 1 and complex number 2</returns>
		public static Complex operator / (Complex _Complex1, Complex _Complex2) // Die Funktion liefert keine Fehlermeldung, sondern gibt als Ergebnis (0/0) zurück
		{
			// This is the squared module of the divisor, the denominator of (a+bj)(c-dj)/(c²+d²).
			double work1 = _Complex2.Real * _Complex2.Real + _Complex2.Imaginary * _Complex2.Imaginary;

			// A zero divisor does not throw; the result is the default value 1+0j, not 0/0 as the
			// comment says.
			if (work1 == 0)
			{
				return new Complex();	// 0/0
			}
			else
			{
				// Example: (1+2j)/(3+4j) gives work1 = 25, real (3+8)/25 = 0.44 and imaginary
				// (6-4)/25 = 0.08.
				return new Complex( (_Complex1.Real * _Complex2.Real + _Complex1.Imaginary * _Complex2.Imaginary) / work1,
					(_Complex2.Real * _Complex1.Imaginary - _Complex1.Real * _Complex2.Imaginary) / work1);
			}
		}

		/// <summary>
		/// Returns the angle of the complex number in radians
		/// </summary>
		/// <returns>Value of angle</returns>
		public double Angle()
		{
			// A zero number is given angle 0 explicitly rather than left to Atan2.
			if (Module() == 0)
			{
				return 0;
			}
			else
			{
				// Atan2 returns a value in the range -π to π, with the sign taken from the
				// imaginary part.
				return System.Math.Atan2(im, re);
			}
		}

		/// <summary>
		/// Equal Operator to compare two complex numbers with out HashCode (must otherwise be overriden)
		/// </summary>
		/// <param name="_Object">Complex number object</param>
		/// <returns>True => this is equal _Onject (complex number)</returns>
		public override bool Equals(object _Object)
		{
			// A cast of a non-Complex object throws InvalidCastException, which is caught and
			// reported as not equal; a null argument reaches the operator and compares unequal to
			// this instance.
			try
			{
				return this == (Complex)_Object;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// HashCode
		/// </summary>
		/// <returns>Hash code built from the real and imaginary part</returns>
		public override int GetHashCode()
		{
			// Truncating the sum keeps equal numbers on equal hash codes, but many numbers share
			// one, e.g. 1+2j and 2+1j both give 3.
			return (int)(re + im);
		}

	}
}
