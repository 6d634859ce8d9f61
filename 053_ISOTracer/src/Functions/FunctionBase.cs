/*
 * Provides the shared base for drawable tracing functions. Each instance holds its name, code,
 * number and parameter list for data-contract serialization, plus view state (visibility, hover,
 * selection) that is not serialized. Subclasses build the shape in m_Geometry and keep it current
 * through the abstract Initialize, Update and UpdateGeometry steps. Until that geometry exists,
 * Draw draws nothing and Intersect reports no hit. Draw chooses its pen from the selection and
 * hover flags. After deserialization, the hook resets view state and then hands off to the
 * subclass so it can rebuild its geometry.
 */
using ISOTracer.Data;
using ISOTracer.Data.System;
using ISOTracer.Data.Types;
using ISOTracer.Drawing;
using ISOTracer.Drawing.Anchors;
using ISOTracer.Drawing.Components;
using ISOTracer.Functions.Movement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Media;

namespace ISOTracer.Functions
{
    [Serializable]
    [DataContract(Name = "Function")]
    [KnownType(typeof(MoveFunctionBase))]
    public abstract class FunctionBase : ICloneable, IDrawableElement, IDrawable, INotifyPropertyChanged
    {
        /// <summary>
        /// Parameterless constructor for serializers and subclasses. It sets the same view defaults
        /// and empty parameter list as the named constructor, but leaves Name, Code and Number
        /// unset.
        /// </summary>
        protected FunctionBase()
        {
            m_IsSelected = false;
            IsMouseHover = false;
            Parameters = new List<Parameter>();
            IsVisible = true;
        }

        protected FunctionBase(string _Name, string _Code, int _Number)
        {
            Name = _Name;
            Code = _Code;
            Number = _Number;
            m_IsSelected = false;
            IsMouseHover = false;
            Parameters = new List<Parameter>();
            IsVisible = true;
        }

        /// <summary>
        /// Side length, in drawing units, of the square probe that Intersect places at the mouse
        /// point.
        /// </summary>
        protected const double TOLERANCE_PRECISION = 5;

        [IgnoreDataMember]
        public bool IsVisible { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [IgnoreDataMember]
        public bool IsMouseHover { get; private set; }

        [IgnoreDataMember]
        public bool IsSelected { get => m_IsSelected; }

        [DataMember(Name = "Code")]
        public string Code { get; set; }

        [DataMember(Name = "Number")]
        public int Number { get; set; }

        [DataMember(Name = "Parameters")]
        public List<Parameter> Parameters { get; set; }

        /// <summary>
        /// Built and kept by subclasses. It is not a data member, so it is null after
        /// deserialization until the subclass rebuilds it.
        /// </summary>
        protected Geometry m_Geometry;
        protected bool m_IsSelected;

        #region METHODES
        public abstract IEnumerable<AnchorPointBase> GetAnchorPoints();
        public abstract bool CanAnchorItem(Point _MousePoint, out Point _AnchorPoint);
        protected abstract void OnDeserialized();

        public void Hover()
        {
            IsMouseHover = true;
        }

        public void Unhover()
        {
            IsMouseHover = false;
        }

        public void Select()
        {
            m_IsSelected = true;
        }

        public void Unselect()
        {
            m_IsSelected = false;
        }

        public void Show()
        {
            IsVisible = true;
        }

        public void Hide()
        {
            IsVisible = false;
        }

        /// <summary>
        /// Hit test: a square of TOLERANCE_PRECISION per side, with its top-left corner on the
        /// mouse point, is checked against the stroke of m_Geometry drawn with a default Pen. Only
        /// an Intersects result counts as a hit.
        /// </summary>
        public bool Intersect(Point _MousePoint)
        {
            if (m_Geometry == null)
            {
                return false;
            }

            RectangleGeometry mouseRect = new RectangleGeometry(new System.Windows.Rect(new System.Windows.Point(_MousePoint.X, _MousePoint.Y), new System.Windows.Size(TOLERANCE_PRECISION, TOLERANCE_PRECISION)));

            return m_Geometry.StrokeContainsWithDetail(new Pen(), mouseRect) == IntersectionDetail.Intersects;
        }

        #region IDRAWABLE INTERFACE IMPLEMENTATION
        public void Draw(DrawingComponent _DrawingComponent)
        {
            if (!IsVisible || m_Geometry == null)
            {
                return;
            }

            Brush brush = null;
            double thickness = 0.0;

            // Pen choice has a fixed priority: selected first, then hover, then the per-function
            // color and global thickness from dynamic settings. Hover uses the hover color with
            // the selected thickness.
            if (m_IsSelected)
            {
                brush = _DrawingComponent.Settings.ColorSelectedFunction;
                thickness = _DrawingComponent.Settings.ThicknessSelectedFunction;
            }
            else if (IsMouseHover)
            {
                brush = _DrawingComponent.Settings.ColorHoverFunction;
                thickness = _DrawingComponent.Settings.ThicknessSelectedFunction;
            }
            else
            {
                // The normal color is looked up by this function's Name, so all functions sharing
                // a name share a color.
                brush = _DrawingComponent.DynamicSettings.GetFunctionSetting<SolidColorBrush>(Name, "Color", "StringColor");
                thickness = _DrawingComponent.DynamicSettings.GetGlobalSettings<NumericUpDownData>("Thickness", "Thickness").Value;
            }

            // The fill is transparent, so only the stroke of the geometry shows.
            _DrawingComponent.DrawingContext.DrawGeometry(Brushes.Transparent, new Pen(brush, thickness), m_Geometry);
        }
        #endregion

        /// <summary>
        /// DataContractSerializer does not run constructors, so state that is not serialized is set
        /// here. The subclass hook runs last, so it sees these defaults and can rebuild m_Geometry.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext _Context)
        {
            m_IsSelected = false;
            IsVisible = true;
            OnDeserialized();
        }
        #endregion

        #region ICloneable INTERFACE IMPLEMENTATION
        public abstract void Initialize(Point _Point);

        public abstract void Update(Point _SecondPoint);

        public abstract void Update(Point _FirstPoint, Point _SecondPoint);

        public abstract void UpdateGeometry();

        public abstract string ToCode(byte _DecimalPoint, FunctionBase precedentFunction = null);

        public abstract object Clone();
        #endregion

        #region INotifyPropertyChanged INTERFACE IMPLEMENTATION
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        /// <summary>
        /// Reference equality, because base here is object.Equals; null is rejected first.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            return base.Equals(obj);
        }
    }
}
