/*
 * Represents a complex number as a mutable pair of doubles with arithmetic and comparison
 * operators. The named methods Divide, Multi, Sum and Norme simply forward to an operator or to
 * Module, so both forms give identical results. Equals goes through the == operator, and
 * GetHashCode is derived from the same two parts. Dividing by a zero real value throws, while
 * dividing by a zero complex value yields zero.
 */
using System;

namespace Obnotec.TISIS.Interpolator.Data
{
    public class Complex
    {
        #region Variables Privadas

        private double m_Real;
        private double m_Imaginary;

        #endregion

        #region Constructores

        public Complex()
        {
            this.Real = 0;
            this.Imaginary = 0;
        }

        public Complex(double _Real, double _Imaginary)
        {
            this.Real = _Real;
            this.Imaginary = _Imaginary;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Euclidean length of the point (Real, Imaginary); for 3+4i it gives 5. Angle uses it to
        /// detect the zero value.
        /// </summary>
        public double Module()
        {
            return Math.Sqrt((this.m_Real * this.m_Real) + (this.m_Imaginary * this.m_Imaginary));
        }

        /// <summary>
        /// Returns exactly the same value as Module, not its square.
        /// </summary>
        public double Norme()
        {
            return this.Module();
        }

        /// <summary>
        /// Goes through the scalar division operator, so a zero divisor raises ArgumentException.
        /// </summary>
        public Complex Divide(double _Value)
        {
            return this / _Value;
        }

        public static Complex Multi(Complex _Complex1, Complex _Complex2)
        {
            return _Complex1 * _Complex2;
        }

        public static Complex Sum(Complex _Complex1, Complex _Complex2)
        {
            return _Complex1 + _Complex2;
        }

        #endregion

        #region Propiedades

        public double Real
        {
            get
            {
                return this.m_Real;
            }
            set
            {
                this.m_Real = value;
            }
        }

        public double Imaginary
        {
            get
            {
                return this.m_Imaginary;
            }
            set
            {
                this.m_Imaginary = value;
            }
        }

        #endregion

        #region Operadores

        /// <summary>
        /// Compares both parts with exact double equality, so values differing only by rounding are
        /// unequal, and a NaN part makes a value unequal to itself.
        /// </summary>
        public static Boolean operator ==(Complex _Complex1, Complex _Complex2)
        {
            return (_Complex1.Real == _Complex2.Real) && (_Complex1.Imaginary == _Complex2.Imaginary);
        }

        public static Boolean operator !=(Complex _Complex1, Complex _Complex2)
        {
            return !(_Complex1 == _Complex2);
        }

        public static Complex operator +(Complex _Complex1, Complex _Complex2)
        {
            return new Complex(_Complex1.Real + _Complex2.Real, _Complex1.Imaginary + _Complex2.Imaginary);
        }

        public static Complex operator -(Complex _Complex1, Complex _Complex2)
        {
            return new Complex(_Complex1.Real - _Complex2.Real, _Complex1.Imaginary - _Complex2.Imaginary);
        }

        public static Complex operator *(Complex _Complex1, Complex _Complex2)
        {
            // Expands (a+bi)(c+di) using i² = -1; for example (1+2i)*(3+4i) gives -5+10i.
            return new Complex((_Complex1.Real * _Complex2.Real) - (_Complex1.Imaginary * _Complex2.Imaginary), (_Complex1.Real * _Complex2.Imaginary) + (_Complex1.Imaginary * _Complex2.Real));
        }

        public static Complex operator /(Complex _Complex1, Double _Value)
        {
            if (_Value == 0)
            {
                throw new ArgumentException("Complex divided by 0!");
            }

            return new Complex(_Complex1.Real / _Value, _Complex1.Imaginary / _Value);
        }

        /// <summary>
        /// Multiplies the numerator by the divisor's conjugate and divides by its squared modulus;
        /// (1+2i)/(3+4i) gives 11/25 + 2/25 i, that is 0.44+0.08i. A zero divisor returns 0+0i
        /// instead of throwing, unlike the scalar overload.
        /// </summary>
        public static Complex operator /(Complex _Complex1, Complex _Complex2)
        {
            Double v_Denominador = (_Complex2.Real * _Complex2.Real) + (_Complex2.Imaginary * _Complex2.Imaginary);

            if (v_Denominador == 0)
            {
                return new Complex();
            }

            return new Complex(((_Complex1.Real * _Complex2.Real) + (_Complex1.Imaginary * _Complex2.Imaginary)) / v_Denominador, ((_Complex2.Real * _Complex1.Imaginary) - (_Complex1.Real * _Complex2.Imaginary)) / v_Denominador);
        }

        /// <summary>
        /// Returns the argument in radians from Atan2, within -π to π; for example 0+1i gives π/2.
        /// A zero modulus yields 0.
        /// </summary>
        public Double Angle()
        {	
            if (this.Module() == 0)
            {
		        return 0;
            }

            return Math.Atan2(this.m_Imaginary, this.m_Real);
        }

        /// <summary>
        /// Any failure in the cast or in the comparison, such as a non-Complex argument or null, is
        /// caught and reported as false.
        /// </summary>
        public override Boolean Equals(Object _Object)
        {	
            try
            {
                return this == (Complex) _Object;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Truncates the sum of the parts toward zero, so 1.5+2.7i hashes to 4. Values equal under
        /// == always share a hash, but swapping the parts gives the same hash too.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return (Int32) (this.m_Real + this.m_Imaginary);
        }

        #endregion
    }
}
