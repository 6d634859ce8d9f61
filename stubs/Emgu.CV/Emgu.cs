// Stand-in for Emgu.CV (Emgu.CV: CvInvoke, Mat, Image<TColor,TDepth>, IInputArray, IOutputArray;
// Emgu.CV.CvEnum: ImreadModes, DepthType, BorderType; Emgu.CV.Structure: Gray, MCvScalar), not
// served here. 8-bit images only, as the parts use: reading a file as grey levels, the Sobel
// derivative and erosion/dilation are computed for real.
using System;
using System.IO;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using StbImageSharp;

namespace Emgu.CV.CvEnum
{
    /// <summary>How an image file is read.</summary>
    public enum ImreadModes
    {
        Grayscale = 0
    }

    /// <summary>Depth of the result; Default keeps the depth of the source.</summary>
    public enum DepthType
    {
        Default = -1,
        Cv8U = 0
    }

    /// <summary>How pixels outside the image are made up.</summary>
    public enum BorderType
    {
        Constant = 0,
        Replicate = 1,
        Reflect = 2,
        Reflect101 = 4,
        Default = Reflect101
    }
}

namespace Emgu.CV.Structure
{
    /// <summary>The grey colour type (one channel).</summary>
    public struct Gray
    {
    }

    /// <summary>A value of up to four channels.</summary>
    public struct MCvScalar
    {
        public double V0;
        public double V1;
        public double V2;
        public double V3;

        public MCvScalar(double v0, double v1 = 0, double v2 = 0, double v3 = 0)
        {
            V0 = v0;
            V1 = v1;
            V2 = v2;
            V3 = v3;
        }
    }
}

namespace Emgu.CV
{
    /// <summary>An array that can be read.</summary>
    public interface IInputArray : IDisposable
    {
    }

    /// <summary>An array that can be written.</summary>
    public interface IOutputArray : IInputArray
    {
    }

    // the 8-bit single-channel pixels of an array, row by row
    internal interface IPixels
    {
        int Rows { get; }
        int Cols { get; }
        byte[,] GetPixels();
        void SetPixels(byte[,] pixels);
    }

    /// <summary>A matrix of 8-bit grey pixels (empty until something is written to it).</summary>
    public class Mat : IOutputArray, IPixels
    {
        private byte[,] m_Pixels;

        public Mat()
        {
        }

        int IPixels.Rows { get { return m_Pixels == null ? 0 : m_Pixels.GetLength(0); } }

        int IPixels.Cols { get { return m_Pixels == null ? 0 : m_Pixels.GetLength(1); } }

        /// <summary>A copy of the pixels as byte[rows, cols], or null when the matrix is empty.</summary>
        public Array GetData(bool jagged = true)
        {
            return m_Pixels == null ? null : (byte[,])m_Pixels.Clone();
        }

        byte[,] IPixels.GetPixels() { return m_Pixels; }

        void IPixels.SetPixels(byte[,] pixels) { m_Pixels = pixels; }

        public void Dispose()
        {
            m_Pixels = null;
        }
    }

    /// <summary>An image of TColor pixels of TDepth; Data is [rows, columns, channels].</summary>
    public class Image<TColor, TDepth> : IOutputArray, IPixels where TColor : struct
    {
        private byte[,,] m_Data;

        public Image(int width, int height)
        {
            if (typeof(TDepth) != typeof(byte) || typeof(TColor) != typeof(Gray))
                throw new NotSupportedException("Only Image<Gray, byte> is available.");
            m_Data = new byte[height, width, 1];
        }

        public int Width { get { return m_Data.GetLength(1); } }

        public int Height { get { return m_Data.GetLength(0); } }

        public TDepth[,,] Data
        {
            get { return (TDepth[,,])(object)m_Data; }
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                m_Data = (byte[,,])(object)value;
            }
        }

        int IPixels.Rows { get { return m_Data.GetLength(0); } }

        int IPixels.Cols { get { return m_Data.GetLength(1); } }

        byte[,] IPixels.GetPixels()
        {
            int rows = m_Data.GetLength(0), cols = m_Data.GetLength(1);
            var pixels = new byte[rows, cols];
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++) pixels[i, j] = m_Data[i, j, 0];
            return pixels;
        }

        void IPixels.SetPixels(byte[,] pixels)
        {
            int rows = pixels.GetLength(0), cols = pixels.GetLength(1);
            m_Data = new byte[rows, cols, 1];
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++) m_Data[i, j, 0] = pixels[i, j];
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The image functions that the parts call.</summary>
    public static class CvInvoke
    {
        /// <summary>Reads an image file as grey levels (0.299 R + 0.587 G + 0.114 B); an unreadable file
        /// gives an empty matrix.</summary>
        public static Mat Imread(string filename, ImreadModes loadType = ImreadModes.Grayscale)
        {
            var mat = new Mat();
            ImageResult image;
            try
            {
                image = ImageResult.FromMemory(File.ReadAllBytes(filename), ColorComponents.RedGreenBlue);
            }
            catch (Exception)
            {
                return mat;
            }
            var pixels = new byte[image.Height, image.Width];
            for (int i = 0; i < image.Height; i++)
            {
                for (int j = 0; j < image.Width; j++)
                {
                    int k = (i * image.Width + j) * 3;
                    double grey = 0.299 * image.Data[k] + 0.587 * image.Data[k + 1] + 0.114 * image.Data[k + 2];
                    pixels[i, j] = Saturate(grey);
                }
            }
            ((IPixels)mat).SetPixels(pixels);
            return mat;
        }

        /// <summary>The Sobel derivative of order (xorder, yorder) with a kSize x kSize kernel,
        /// scaled, shifted by delta and saturated to 8 bits.</summary>
        public static void Sobel(IInputArray src, IOutputArray dst, DepthType ddepth, int xorder, int yorder,
            int kSize = 3, double scale = 1, double delta = 0, BorderType borderType = BorderType.Reflect101)
        {
            if (ddepth != DepthType.Default && ddepth != DepthType.Cv8U) throw new NotSupportedException("Only 8-bit results are available.");
            if (kSize < 3 || kSize % 2 == 0) throw new ArgumentException("kSize must be odd and at least 3.", nameof(kSize));
            if (xorder >= kSize || yorder >= kSize) throw new ArgumentException("The derivative order must be less than kSize.");
            byte[,] source = Pixels(src).GetPixels();
            int rows = source.GetLength(0), cols = source.GetLength(1);
            double[] kx = DerivativeKernel(xorder, kSize);
            double[] ky = DerivativeKernel(yorder, kSize);
            int r = kSize / 2;

            // separable correlation: the rows with kx, then the columns with ky
            var horizontal = new double[rows, cols];
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    double sum = 0;
                    for (int k = -r; k <= r; k++) sum += kx[k + r] * PixelAt(source, i, j + k, borderType, 0);
                    horizontal[i, j] = sum;
                }
            }
            var result = new byte[rows, cols];
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    double sum = 0;
                    for (int k = -r; k <= r; k++) sum += ky[k + r] * RowValueAt(horizontal, i + k, j, borderType);
                    result[i, j] = Saturate(sum * scale + delta);
                }
            }
            Pixels(dst).SetPixels(result);
        }

        /// <summary>Erosion (the minimum over a 3 x 3 square, element null), repeated iterations times;
        /// 0 iterations copy the source.</summary>
        public static void Erode(IInputArray src, IOutputArray dst, IInputArray element, System.Drawing.Point anchor,
            int iterations, BorderType borderType, MCvScalar borderValue)
        {
            Morphology(src, dst, element, iterations, borderType, borderValue, true);
        }

        /// <summary>Dilation (the maximum over a 3 x 3 square, element null), repeated iterations times;
        /// 0 iterations copy the source.</summary>
        public static void Dilate(IInputArray src, IOutputArray dst, IInputArray element, System.Drawing.Point anchor,
            int iterations, BorderType borderType, MCvScalar borderValue)
        {
            Morphology(src, dst, element, iterations, borderType, borderValue, false);
        }

        private static void Morphology(IInputArray src, IOutputArray dst, IInputArray element, int iterations,
            BorderType borderType, MCvScalar borderValue, bool erode)
        {
            if (element != null) throw new NotSupportedException("Only the default 3 x 3 element is available.");
            byte[,] pixels = (byte[,])Pixels(src).GetPixels().Clone();
            int rows = pixels.GetLength(0), cols = pixels.GetLength(1);
            // outside the image, a constant border takes no part unless it is given as a value
            byte outside = borderType == BorderType.Constant ? Saturate(borderValue.V0) : (erode ? byte.MaxValue : byte.MinValue);
            for (int n = 0; n < iterations; n++)
            {
                var next = new byte[rows, cols];
                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        byte v = erode ? byte.MaxValue : byte.MinValue;
                        for (int di = -1; di <= 1; di++)
                        {
                            for (int dj = -1; dj <= 1; dj++)
                            {
                                int y = i + di, x = j + dj;
                                byte p = (y < 0 || y >= rows || x < 0 || x >= cols)
                                    ? (borderType == BorderType.Constant ? outside : PixelAt(pixels, y, x, borderType, 0))
                                    : pixels[y, x];
                                v = erode ? Math.Min(v, p) : Math.Max(v, p);
                            }
                        }
                        next[i, j] = v;
                    }
                }
                pixels = next;
            }
            Pixels(dst).SetPixels(pixels);
        }

        // the 1-D kernel of a derivative of the given order over size taps: the binomial smoothing
        // of size - order taps, differenced order times with [-1, 1]
        private static double[] DerivativeKernel(int order, int size)
        {
            double[] kernel = { 1 };
            for (int n = 1; n < size - order; n++) kernel = Convolve(kernel, new double[] { 1, 1 });
            for (int n = 0; n < order; n++) kernel = Convolve(kernel, new double[] { -1, 1 });
            return kernel;
        }

        private static double[] Convolve(double[] a, double[] b)
        {
            var result = new double[a.Length + b.Length - 1];
            for (int i = 0; i < a.Length; i++)
                for (int j = 0; j < b.Length; j++) result[i + j] += a[i] * b[j];
            return result;
        }

        private static byte PixelAt(byte[,] pixels, int i, int j, BorderType borderType, byte constant)
        {
            int rows = pixels.GetLength(0), cols = pixels.GetLength(1);
            if (borderType == BorderType.Constant && (i < 0 || i >= rows || j < 0 || j >= cols)) return constant;
            return pixels[BorderIndex(i, rows, borderType), BorderIndex(j, cols, borderType)];
        }

        private static double RowValueAt(double[,] values, int i, int j, BorderType borderType)
        {
            int rows = values.GetLength(0);
            if (borderType == BorderType.Constant && (i < 0 || i >= rows)) return 0;
            return values[BorderIndex(i, rows, borderType), j];
        }

        // index of the pixel that stands for position p of a line of n pixels
        private static int BorderIndex(int p, int n, BorderType borderType)
        {
            if (p >= 0 && p < n) return p;
            if (n == 1) return 0;
            switch (borderType)
            {
                case BorderType.Replicate:
                    return p < 0 ? 0 : n - 1;
                case BorderType.Reflect:
                    while (p < 0 || p >= n) p = p < 0 ? -p - 1 : 2 * n - p - 1;
                    return p;
                case BorderType.Reflect101:
                    while (p < 0 || p >= n) p = p < 0 ? -p : 2 * n - p - 2;
                    return p;
                default:
                    throw new NotSupportedException("Border type " + borderType + " is not available.");
            }
        }

        private static byte Saturate(double value)
        {
            double rounded = Math.Round(value, MidpointRounding.ToEven);
            if (rounded < 0) return 0;
            if (rounded > 255) return 255;
            return (byte)rounded;
        }

        private static IPixels Pixels(IInputArray array)
        {
            var pixels = array as IPixels;
            if (pixels == null) throw new NotSupportedException("Unknown array type " + (array == null ? "null" : array.GetType().Name) + ".");
            return pixels;
        }
    }
}
