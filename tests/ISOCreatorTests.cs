using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using ISOTracer.Data.Background;
using ISOTracer.Data.System;
using ISOTracer.Functions;
using ISOTracer.Utilities;
using ObnotecFeaturesServiceInterface;
using SolroTro.ServiceInterface;
using TISIS.ExtendedOption;
using TISIS.ExtendedOption.Data;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// 053 (ISO creator): the jobs that run without WPF. The moves (G0-G3) and their code, the
    /// .tifx package, the coordinate system and the DXF-to-shape conversion carry WPF geometry,
    /// brushes or images and are not run here.
    /// </summary>
    public class ISOTracerTests
    {
        [Fact]
        public void Scaling_RealMeasureBetweenTwoPickedPoints_GivesTheScaleFactor()
        {
            Scaling scaling = new Scaling { FirstPoint = new Point(0, 0), SecondPoint = new Point(120, 160) };

            // the two points are 200 screen units apart and measure 50 in reality
            scaling.RealMeasure = 50;

            Assert.Equal(0.25, scaling.ScaleFactor, 10);
        }

        [Fact]
        public void Scaling_WithoutPoints_Clones()
        {
            var scaling = new Scaling { Size = 2, ScaleFactor = 0.25 };

            var clone = (Scaling)scaling.Clone();

            Assert.Null(clone.FirstPoint);
            Assert.Null(clone.SecondPoint);
            Assert.Equal(0.25, clone.ScaleFactor);
            Assert.Equal(2, clone.Size);
        }

        [Theory]
        [InlineData(0.05, (byte)3, "F0.05")]
        [InlineData(1.23456, (byte)3, "F1.235")]
        [InlineData(2.0, (byte)0, "F2")]
        public void Parameter_ToCode_RoundsAndWritesAPointWhateverTheCulture(double _Value, byte _Decimals, string _Expected)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                Assert.Equal(_Expected, new Parameter { Code = "F", Name = "Feed", Value = _Value }.ToCode(_Decimals));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Parameter_ToCode_WithoutValue_WritesTheCodeAlone()
        {
            Assert.Equal("M", new Parameter { Code = "M" }.ToCode(3));
        }

        [Theory]
        [InlineData(0.000001, true)]
        [InlineData(0.001, false)]
        public void Point_Equality_HoldsWithinTheTolerance(double _Offset, bool _Equal)
        {
            Point point = new Point(10, 20);
            Point other = new Point(10 + _Offset, 20);

            Assert.Equal(_Equal, point == other);
            Assert.Equal(!_Equal, point != other);
            Assert.Equal(_Equal, point.Equals(other));
        }

        [Theory]
        [InlineData("drawing.dxf", new byte[] { 0x30, 0x0A }, EnumBackgroundType.Dxf)]
        [InlineData("plan.pdf", new byte[] { 0x25, 0x50, 0x44, 0x46 }, EnumBackgroundType.Pdf)]
        [InlineData("photo.bin", new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00 }, EnumBackgroundType.Image)]
        [InlineData("scan.jpg", new byte[] { 0xFF, 0xD8, 0xFF }, EnumBackgroundType.Image)]
        [InlineData("notes.txt", new byte[] { 0x47, 0x31 }, EnumBackgroundType.Unknown)]
        [InlineData("other.png", new byte[] { 0x25, 0x50, 0x44, 0x46 }, EnumBackgroundType.Unknown)]
        public void GetBackgroundType_ClassifiesAFileByExtensionThenHeader(string _Name, byte[] _Content, EnumBackgroundType _Expected)
        {
            string directory = Path.Combine(Path.GetTempPath(), "iso creator " + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                string path = Path.Combine(directory, _Name);
                File.WriteAllBytes(path, _Content);

                Assert.Equal(_Expected, BackgroundUtilities.GetBackgroundType(path));
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        [Theory]
        [InlineData("https://example.com/part.png", EnumBackgroundType.Web)]
        [InlineData("", EnumBackgroundType.Unknown)]
        [InlineData("no such file.png", EnumBackgroundType.Unknown)]
        public void GetBackgroundType_WebAddressOrNoFile(string _Path, EnumBackgroundType _Expected)
        {
            Assert.Equal(_Expected, BackgroundUtilities.GetBackgroundType(_Path));
        }

        [Fact]
        public void GetBackgroundType_ExistingImageWithAPlainPath_IsAnImage()
        {
            string directory = Path.Combine(Path.GetTempPath(), "isocreator-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                string path = Path.Combine(directory, "photo.png");
                File.WriteAllBytes(path, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00 });

                Assert.Equal(EnumBackgroundType.Image, BackgroundUtilities.GetBackgroundType(path));
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void Licence_WithoutTISISLicenceFile_ReadsNoProductKey()
        {
            // the evaluation window then never contacts the activation service
            Assert.Null(LicenseReader.ReadLicenceFile());
        }

        [Fact]
        public void Activation_WithoutService_Fails()
        {
            // a port on this machine where nothing listens
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            IObnotecFeaturesService service = new ObnotecFeatureServiceProxyFactory().CreateProxy(EnumServiceType.Http, "https://127.0.0.1:" + port + "/ObnotecFeaturesService.svc");

            // the evaluation window catches this and leaves the licence refused
            Assert.ThrowsAny<CommunicationException>(() => service.AddNewConnection("PRODUCT-KEY", "ISOCreator"));
        }

        [Fact]
        public void OptionFile_WrittenInPlainText_DoesNotGrantTheEvaluation()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".optx");
            File.WriteAllText(path, "<OptionFile><Date>2099-01-01</Date><Options><EnumExtendedOption>EvaluationLicense</EnumExtendedOption></Options></OptionFile>");
            try
            {
                OptionManager manager = OptionManager.InstanceOf;

                Assert.NotNull(manager.Initialize(path));
                Assert.False(manager.IsOptionActivated(EnumExtendedOption.EvaluationLicense));
                // nor can an option file be written here
                Assert.False(OptionManager.SaveOption(manager.OptionFile, path + ".saved"));
                Assert.False(File.Exists(path + ".saved"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
