using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// The base languages compare a decoded value (<see cref="DecodedValue{T}"/>, SyntaxAnalyzer/Language/Runtime/DECO) with
    /// the missing-value marker of its type and read its value.
    /// </summary>
    public static class DecodedValueBaseNames
    {
        extension<T>(DecodedValue<T> _Value)
        {
            /// <summary>The value of the parameter; the type's default when it holds none.</summary>
            public T Value { get { return _Value.HasValue ? _Value.Parameter.Value : default(T); } }

            public static bool operator ==(DecodedValue<T> _Left, T _Right) { return !ReferenceEquals(_Left, null) && _Left.HasValue && EqualityComparer<T>.Default.Equals(_Left.Parameter.Value, _Right); }

            public static bool operator !=(DecodedValue<T> _Left, T _Right) { return !(_Left == _Right); }
        }
    }
}
