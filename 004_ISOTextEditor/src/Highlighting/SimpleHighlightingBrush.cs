using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Rendering;
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Media;

namespace ISOTextEditor.Highlighting
{
    /// <summary>Defines a SimpleHighlightingBrush</summary>
    public class SimpleHighlightingBrush : HighlightingBrush, ISerializable
    {
        #region Members..
        private readonly SolidColorBrush brush;
        #endregion

        #region Constructor..
        /// <summary>Initilaize a new instance of the <see cref="SimpleHighlightingBrush"/> class.</summary>
        /// <param name="brush">A SolidColorBrush.</param>
        public SimpleHighlightingBrush(SolidColorBrush brush)
        {
            // Freezing makes the brush immutable and usable from any thread; the caller's brush is
            // frozen in place, so a caller that later changes it will fail.
            brush.Freeze();
            this.brush = brush;
        }

        /// <summary>Initilaize a new instance of the <see cref="SimpleHighlightingBrush"/> class.</summary>
        /// <param name="color">A Color.</param>
        public SimpleHighlightingBrush(Color color) : this(new SolidColorBrush(color)) { }

        /// <summary>Initilaize a new instance of the <see cref="SimpleHighlightingBrush"/> class.</summary>
        /// <param name="info">A SerializationInfo.</param>
        /// <param name="context">A StreamingContext.</param>
        private SimpleHighlightingBrush(SerializationInfo info, StreamingContext context)
        {
            // The colour is stored as text and parsed back here, so the brush must be rebuilt and
            // frozen again after deserialization.
            brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(info.GetString("Color")));
            brush.Freeze();
        }
        #endregion

        #region HighlightingBrush Members..
        /// <summary>Retrieves a brush to be used for the specified highlighting.</summary>
        /// <param name="context">The rendering context.</param>
        /// <returns>The brush used for highlighting, or <c>null</c> to use the default color.</returns>
        public override Brush GetBrush(ITextRunConstructionContext context)
        {
            // The same frozen brush is returned for every context, so this never returns null and
            // never falls back to the default colour.
            return brush;
        }
        #endregion

        /// <summary>Returns the System.String.</summary>
        /// <returns>The System.String that represents the current System.Object.</returns>
        public override string ToString()
        {
            return brush.ToString();
        }

        #region ISerializable Members..
        /// <summary>Populates a SerializationInfo with the data needed to serialize the target object.</summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
        /// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.</param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Invariant culture keeps the stored colour text independent of the machine's locale,
            // so the deserializing constructor can parse it back.
            info.AddValue("Color", brush.Color.ToString(CultureInfo.InvariantCulture));
        }
        #endregion
    }
}
