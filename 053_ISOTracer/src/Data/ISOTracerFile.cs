/*
 * Holds one tracing document as a data contract: its coordinate system, ordered move functions,
 * background image and names. ToCode writes a plane line and a G0 lead-in built from the first
 * function's start point, then one trimmed line per non-empty function result, in list order.
 * GetAnchorPoints reads the background image and turns it into a black-and-white image. It runs
 * Sobel filters on that image and returns one anchor per pixel where both the horizontal and
 * vertical gradients pass the threshold, in 0..1 coordinates. Both constructors leave HasChanged
 * true, so a new document starts flagged as changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using ISOTracer.Data.Background;
using ISOTracer.Data.System;
using ISOTracer.Drawing.Anchors;
using ISOTracer.Functions;
using ISOTracer.Functions.Movement;
using Point = ISOTracer.Data.System.Point;
using DrawingPoint = System.Drawing.Point;

namespace ISOTracer.Data
{
    [Serializable]
    [DataContract(Name = "ISOTracerFile")]
    public class ISOTracerFile
    {
        /// <summary>
        /// Uses three decimal places, the same value the other constructor's optional parameter
        /// defaults to.
        /// </summary>
        public ISOTracerFile()
        {
            CoordinateSystem = new CoordinateSystem(3);
            Functions = new ObservableCollection<FunctionBase>();
            HasChanged = true;
        }

        public ISOTracerFile(byte _DecimalPoint = 3)
        {
            CoordinateSystem = new CoordinateSystem(_DecimalPoint);
            Functions = new ObservableCollection<FunctionBase>();
            HasChanged = true;
        }

        /// <summary>
        /// Coordinate system 
        /// </summary>
        [DataMember(Name = "CoordinateSystem")]
        public CoordinateSystem CoordinateSystem { get; set; }

        /// <summary>
        /// List of functions
        /// </summary>
        [DataMember(Name = "Functions")]
        public ObservableCollection<FunctionBase> Functions { get; set; }

        /// <summary>
        /// Background
        /// </summary>
        [DataMember(Name = "Background")]
        public ImageBackground Background { get; set; }

        /// <summary>
        /// File name
        /// </summary>
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// File name
        /// </summary>
        [DataMember(Name = "FileName")]
        public string FileName { get; set; }

        /// <summary>
        /// Indicates if the file has changed
        /// </summary>
        [DataMember(Name = "HasChanged")]
        public bool HasChanged { get; set; }

        /// <summary>
        /// Get G-Code
        /// </summary>
        public string ToCode()
        {
            var _StringBuilder = new StringBuilder();

            // ZX and XZ both emit G18 and ZY emits G19; any other plan writes no plane line, so
            // the output then starts with the lead-in move.
            if (CoordinateSystem.Origin.Plan == EnumPlan.ZX)
                _StringBuilder.AppendLine("G18");
            else if (CoordinateSystem.Origin.Plan == EnumPlan.XZ)
                _StringBuilder.AppendLine("G18");
            else if (CoordinateSystem.Origin.Plan == EnumPlan.ZY)
                _StringBuilder.AppendLine("G19");

            // With no functions, only the plane line is written. Otherwise a G0 move from (0,0) to
            // the first function's FirstPoint comes first, in that function's plan, so the program
            // begins at the start of the path.
            var _FirstFunctionDefault = new LinearMoveFunction("G0", 0) ;
            if (Functions.Count > 0)
            {
                var _FirstFunction = Functions[0] as MoveFunctionBase;
                _FirstFunctionDefault.Plan = _FirstFunction.Plan;
                _FirstFunctionDefault.Initialize(new Point(0,0));
                // Update receives a clone of FirstPoint rather than the first function's own point
                // object.
                _FirstFunctionDefault.Update(new Point(0, 0), (Point)_FirstFunction.FirstPoint.Clone());
                // Trimmed so surrounding whitespace is dropped before AppendLine adds exactly one
                // line break.
                _StringBuilder.AppendLine(_FirstFunctionDefault.ToCode(CoordinateSystem.DecimalPoint)?.Trim());
            }

            // Each function is read as MoveFunctionBase and rendered with the document's decimal
            // count; null or empty results add no line.
            foreach (MoveFunctionBase _Function in Functions)
            {
                var _StrCode = _Function.ToCode(CoordinateSystem.DecimalPoint)?.Trim();
                if(!string.IsNullOrEmpty(_StrCode))
                    _StringBuilder.AppendLine(_StrCode);
            }

            return _StringBuilder.ToString();
        }

        public List<AnchorPointBase> GetAnchorPoints()
        {
            var _Anchors = new List<AnchorPointBase>();
            try
            {
                // If Background is null, the file is unreadable or any later step throws, control
                // goes to the catch below, so the caller gets a list instead of an exception.
                var _Image = CvInvoke.Imread(Background.LocalPath, ImreadModes.Grayscale);
                var _Height = _Image.GetData().GetLength(0);
                var _Width = _Image.GetData().GetLength(1);

                var _KernelSize = 7;
                var _Iterations = 0;

                var _BlackAndWhiteImage = new Image<Gray, byte>(_Height, _Width);
                var _Array = new byte[_Height, _Width, 1];
                // Pixels brighter than 200 become white (255) and all others black, giving a
                // two-level image for the gradient filters.
                const byte _Threshold = 200;

                var _ImageData = _Image.GetData(true);
                for (var i = 0; i < _Height; i++)
                {
                    for (var j = 0; j < _Width; j++)
                    {
                        var _Value = _ImageData.GetValue(i, j) == null ? (byte)0 : (byte)_ImageData.GetValue(i, j);
                        _Array[i, j, 0] = _Value > _Threshold ? (byte) 255 : (byte) 0;
                    }
                }
                // All three Sobel passes read this image before _Array is reused for the result,
                // so that order must hold.
                _BlackAndWhiteImage.Data = _Array;
                Mat _XSobel = new Mat(), _YSobel = new Mat(), _XYSobel = new Mat();

                // First-order X derivative with a 7x7 kernel; DepthType.Default keeps the source's
                // byte depth, so responses saturate to 0..255 and negative gradients become 0.
                CvInvoke.Sobel(_BlackAndWhiteImage, _XSobel, DepthType.Default, 1, 0, _KernelSize, 1, 0, BorderType.Default);
                CvInvoke.Erode(_XSobel, _XSobel, null, new DrawingPoint(-1, -1), _Iterations, BorderType.Constant, new MCvScalar(0, 0, 0));
                CvInvoke.Dilate(_XSobel, _XSobel, null, new DrawingPoint(-1, -1), _Iterations, BorderType.Constant, new MCvScalar(0, 0, 0));

                CvInvoke.Sobel(_BlackAndWhiteImage, _YSobel, DepthType.Default, 0, 1, _KernelSize, 1, 0, BorderType.Default);
                CvInvoke.Erode(_YSobel, _YSobel, null, new DrawingPoint(-1, -1), _Iterations, BorderType.Constant, new MCvScalar(0, 0, 0));
                CvInvoke.Dilate(_YSobel, _YSobel, null, new DrawingPoint(-1, -1), _Iterations, BorderType.Constant, new MCvScalar(0, 0, 0));

                CvInvoke.Sobel(_BlackAndWhiteImage, _XYSobel, DepthType.Default, 2, 2, _KernelSize, 1, 0, BorderType.Default);
                CvInvoke.Erode(_XYSobel, _XYSobel, null, new DrawingPoint(-1, -1), _Iterations, BorderType.Constant, new MCvScalar(0, 0, 0));
                CvInvoke.Dilate(_XYSobel, _XYSobel, null, new DrawingPoint(-1, -1), _Iterations, BorderType.Constant, new MCvScalar(0, 0, 0));

                var _XSobelData = _XSobel.GetData(true);
                var _YSobelData = _YSobel.GetData(true);

                for (var i = 0; i < _Height; i++)
                {
                    for (var j = 0; j < _Width; j++)
                    {
                        var _Value1 = _XSobelData.GetValue(i, j) == null ? (byte)0 : (byte)_XSobelData.GetValue(i, j);
                        var _Value2 = _YSobelData.GetValue(i, j) == null ? (byte)0 : (byte)_YSobelData.GetValue(i, j);
                        
                        // A pixel is kept only when both the X and Y responses exceed 200, which
                        // selects points that change strongly in both directions, such as corners.
                        _Array[i, j, 0] = _Value1 > _Threshold && _Value2 > _Threshold ? (byte)255 : (byte)0;
                    }
                }
                for (var i = 0; i < _Height; i++)
                {
                    for (var j = 0; j < _Width; j++)
                    {
                        if (_Array[i, j, 0] == 255)
                        {
                            // Column and row are divided by width and height, so anchors lie in
                            // 0..1 space. In a 400-wide, 200-high image, the pixel at row 50,
                            // column 100 becomes (0.25, 0.25). These anchors carry no function.
                            var _AnchorSegment = new SegmentAnchorPoint(null, new Point(1.0 * j / _Width, 1.0 * i / _Height)) ;
                            _Anchors.Add(_AnchorSegment);
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }

            // Contains whatever was gathered before any exception, and is empty when the image
            // cannot be read.
            return _Anchors;
        }
    }
}
