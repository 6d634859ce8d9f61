using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Rendering;
using ICSharpCode.AvalonEdit.Document;
using System.Windows.Input;

using TDNCLib.Common;
using TDNCLib.Classes.ProgramEditor;
using ICSharpCode.AvalonEdit.Utils;
using TDNCLib.Compiler.Token;


namespace ISOTextEditor.Margins
{
	/// <summary>
	/// Margen que marca con un punto las líneas donde está establecido un punto de ruptura.
	/// </summary>
	public partial class BreakPointMargin:
		AbstractMargin, IDisposable
	{
		private ProgramEditor m_ProgramEditor;

		#region Constructores
		/// <summary>
		/// Constructor por defecto.
		/// </summary>
		public BreakPointMargin()
			: base()
		{
			Width = Constants.BreakPointMargin_DEFAULT_WIDTH;
			MarginWidth = Constants.BreakPointMargin_DEFAULT_WIDTH;
			Brush = Constants.BreakPointMargin_DEFAULT_BRUSH;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_Width"></param>
		/// <param name="_Brush"></param>
		/// <param name="_ProgramEditor"></param>
		public BreakPointMargin(double _Width, SolidColorBrush _Brush, ProgramEditor _ProgramEditor)
			: base()
		{
			Width = _Width;
			MarginWidth = _Width;
			Brush = _Brush;
			m_ProgramEditor = _ProgramEditor;

			MarkerColor = Colors.Red;

			Loaded += BreakPointMargin_Loaded;
			Unloaded += BreakPointMargin_Unloaded;
			PreviewMouseUp += BreakPointMargin_MouseUp;
		}

		#endregion Constructores

		#region Propiedades
		/// <summary>
		/// Color del símbolo marcador.
		/// </summary>
		public Color MarkerColor
		{
			get;
			set;
		}


		/// <summary>
		/// Ancho del símbolo marcador.
		/// </summary>
		public double MarginWidth
		{
			get;
			set;
		}

		/// <summary>
		/// Pincel que se utilizará para dibujar los marcadores de ruptura.
		/// </summary>
		public SolidColorBrush Brush
		{
			get;
			set;
		}
		#endregion Propiedades

		#region Eventos
		#region LineClicked
		/// <summary>
		/// Evento que se genera cuando se hace clic en una línea en el margen.
		/// </summary>
		public event EventHandler<MarginLineClickedEventArgs> LineClicked;

		/// <summary>
		/// Función que se ejecuta el pulsar en el control.
		/// Debe generar el evento LineClicked.
		/// </summary>
		/// <param name="_Sender"></param>
		/// <param name="_E"></param>
		private void BreakPointMargin_MouseUp(object _Sender,
			MouseButtonEventArgs _E)
		{
			if (_E.ChangedButton != System.Windows.Input.MouseButton.Left)
				return;


			TextView CurrentTextView = this.TextView;
			VisualLine VL;

			Point P = _E.GetPosition(this.TextView);

			// The click point is relative to the view, so VerticalOffset is added to reach the
			// document-space top that GetVisualLineFromVisualTop expects.
			VL = CurrentTextView.GetVisualLineFromVisualTop(P.Y + this.TextView.VerticalOffset);

            if ((VL != null) && 
                VL.FirstDocumentLine != null)
            {
                // The handler is copied to a local so that unsubscribing on another thread between
                // the null check and the call cannot cause a null call.
                EventHandler<MarginLineClickedEventArgs> Handler = LineClicked;
                if (Handler == null) return;

                Handler(this, new MarginLineClickedEventArgs(VL.FirstDocumentLine.LineNumber, m_ProgramEditor));
            }
        }

		#endregion LineClicked


		/// <summary>
		/// Función que se dispara al cargar el margen.
		/// Se suscribe a los eventos de cambio de la colección de puntos de ruptura 
		/// en el ProgramEditor.
		/// </summary>
		/// <param name="_Sender"></param>
		/// <param name="_E"></param>
		private void BreakPointMargin_Loaded(object _Sender,
			RoutedEventArgs _E)
		{
			// The collection handler is attached on Loaded and removed on Unloaded, so after the
			// control leaves the visual tree, breakpoint changes no longer trigger redraws. The
			// default constructor sets no editor and this handler would throw.
			m_ProgramEditor.BreakPointsLines.CollectionChanged +=
				BreakPointsLines_CollectionChanged;
		}

		/// <summary>
		/// Redibuja el margen cuando cambia la colección de puntos de ruptura 
		/// en el ProgramEditor.
		/// </summary>
		/// <param name="_Sender"></param>
		/// <param name="_E"></param>
		private void BreakPointsLines_CollectionChanged(object _Sender,
			NotifyCollectionChangedEventArgs _E)
		{
		    InvalidateVisual();
		}


		/// <summary>
		/// Función que se lanza al descargar el control.
		/// Se desuscribe de los eventos de cambio de la colección de puntos de ruptura 
		/// en el ProgramEditor.
		/// </summary>
		/// <param name="_Sender"></param>
		/// <param name="_E"></param>
		private void BreakPointMargin_Unloaded(object _Sender,
			RoutedEventArgs _E)
		{
			m_ProgramEditor.BreakPointsLines.CollectionChanged -=
				BreakPointsLines_CollectionChanged;
		}
		
		#endregion Eventos

		#region Métodos
		#region Overrides
		#region HitTestCore
		/// <summary>Chequea si un objeto pasado dentro de la superficie de dibujo para comprobar si es un click o no //Obtiene un HitTestResult si un objeto ha sido tocado, también conoce como chequear clicks.
		/// </summary>
		/// <param name="_HitTestParameters">Hit test parameters. These include the mouse cursor position.
		///                 </param>
		/// <returns>Results the hit test including, the values of test parameters.
		///                 </returns>
		protected override HitTestResult HitTestCore(
			PointHitTestParameters _HitTestParameters)
		{
			// Every point counts as a hit, so clicks on empty margin areas still reach
			// PreviewMouseUp.
			return new PointHitTestResult(this, _HitTestParameters.HitPoint);
		}

		#endregion HitTestCore

		#region MeasurveOverride
		/// <summary>
		/// Redefinición del tamaño del margen.
		/// </summary>
		/// <param name="_AvailableSize">Tamaño disponible.</param>
		/// <returns>Tamaño final.</returns>
		protected override Size MeasureOverride(Size _AvailableSize)
		{
			// The height is fixed at 100; the margin is stretched by its container, and only the
			// width comes from MarginWidth, which the constructors set to the margin width.
			return new Size(this.MarginWidth, 100);
		}
		#endregion MeasureOverride

		#region OnRender
		/// <summary>
		/// Función que dibuja el contenido
		/// </summary>
		/// <param name="_DrawingContext">Contexto de dibuja.</param>
		protected override void OnRender(DrawingContext _DrawingContext)
		{
			try
			{
				// With MarginWidth 0 nothing is drawn at all, not even the background.
				if (this.MarginWidth > 0)
				{
					base.OnRender(_DrawingContext);

				    double ActualHeight = this.ActualHeight;

					//Dibujar un rectángulo con el fondo.
					_DrawingContext.DrawRectangle(
						this.Background, null,
						new Rect(
							0, 0,
							this.MarginWidth, ActualHeight));

					//Dibujar los puntos de ruptura para el editor actual.
					foreach (Tuple<int, bool> SelectedBreakPoint in m_ProgramEditor.BreakPointsLines)
					{
						// GetLineByNumber throws for a number outside the document; the catch
						// below then ends the whole render, so later breakpoints are not drawn.
						DocumentLine MarkerLine =
							this.TextView.Document.GetLineByNumber(SelectedBreakPoint.Item1);

						// GetVisualLine returns null for lines outside the visible range, so only
						// breakpoints on lines currently shown get a dot.
						VisualLine VL = TextView.GetVisualLine(MarkerLine.LineNumber);

						if (VL != null)
						{
							// The visual position is in document coordinates; subtracting
							// VerticalOffset turns it into margin coordinates.
							Point LinePosition = VL.GetVisualPosition(0, VisualYPosition.LineMiddle);

							// The dot radius leaves 4 units of space on each side: with
							// MarginWidth 20 the radius is 6 and the dot spans 4 to 16.
							double p = this.MarginWidth / 2 - 4;

							// Item2 selects the configurable MarkerColor; otherwise the dot is
							// always red. The default constructor leaves MarkerColor at its
							// default value rather than red.
							if (SelectedBreakPoint.Item2)
							{
								_DrawingContext.DrawEllipse(
									new SolidColorBrush(MarkerColor),
									new Pen(Brushes.DimGray, 1),
									new Point(this.MarginWidth / 2, LinePosition.Y - this.TextView.VerticalOffset),
									p, p);
							}
							else
							{
								_DrawingContext.DrawEllipse(
									new SolidColorBrush(Colors.Red),
									new Pen(Brushes.DimGray, 1),
									new Point(this.MarginWidth / 2, LinePosition.Y - this.TextView.VerticalOffset),
									p, p);
							}
						}
					}//for
				}
			}// try
			catch (Exception)
			{
				return;
			}
		}
		#endregion OnRender

		#region OnTextViewChanged
		protected override void OnTextViewChanged(TextView _OldTextView, TextView _NewTextView)
		{
			if (_OldTextView != null)
		        _OldTextView.VisualLinesChanged -= TextView_VisualLinesChanged;
		    // The old view is unsubscribed before the base switches TextView, and the new view is
		    // subscribed afterwards, so only one view is ever listened to.
		    base.OnTextViewChanged (_OldTextView, _NewTextView);
		    if (_NewTextView != null)
		        _NewTextView.VisualLinesChanged += TextView_VisualLinesChanged;
		    InvalidateVisual();
		}
		void TextView_VisualLinesChanged(object _Sender, EventArgs _E)
		{
		    // Scrolling or folding changes which lines are visible, so the dots must be placed
		    // again.
		    InvalidateVisual();
		}
		#endregion OnTextViewChanged
		#endregion Overrides

		#region Miembros de IDisposable
		public void Dispose()
		{
            if (this.TextView != null)
                this.TextView.VisualLinesChanged -= TextView_VisualLinesChanged;

            Loaded -= BreakPointMargin_Loaded;
            Unloaded -= BreakPointMargin_Unloaded;
            PreviewMouseUp -= BreakPointMargin_MouseUp;

            // This removes the handler even if Unloaded already did it; removing a delegate that
            // is not attached has no effect.
            m_ProgramEditor.BreakPointsLines.CollectionChanged -= BreakPointsLines_CollectionChanged;
		}
		#endregion Miembros de IDisposable
		#endregion Métodos
	}
}
