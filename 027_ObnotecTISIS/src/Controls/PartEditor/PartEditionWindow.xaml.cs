using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using Singletons;
using Obnotec.TISIS.Common.Controls;
using SolroTro.ServiceInterface.DataModel;
using Button = System.Windows.Controls.Button;
using Image = System.Drawing.Image;
using Size = System.Drawing.Size;
using File = System.IO.File;

namespace Obnotec.TISIS.Controls.PartEditor
{
    // ReSharper disable once SuspiciousTypeConversion.Global
    public class PartEditionWindow : TISISWindow, INotifyPropertyChanged, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        #region Declarations

        private Part part;
        private ObservableCollection<PartFile> setupFiles;
        private ObservableCollection<PartFile> infoFiles;
        private PropertyChangedEventHandler propertyChanged;
        private bool contentLoaded;

        #endregion

        #region Public interface

        public PartEditionWindow()
        {
            InitializeComponent();
            Part = new Part();
            SetupFiles = new ObservableCollection<PartFile>();
            InfoFiles = new ObservableCollection<PartFile>();
        }

        public Part Part
        {
            get => part;
            set
            {
                part = value;
                OnPropertyChanged(StringResources.ReadInternedString(29118));
            }
        }

        public ObservableCollection<PartFile> SetupFiles
        {
            get => setupFiles;
            set
            {
                setupFiles = value;
                OnPropertyChanged(StringResources.ReadInternedString(88172));
            }
        }

        public ObservableCollection<PartFile> InfoFiles
        {
            get => infoFiles;
            set
            {
                infoFiles = value;
                OnPropertyChanged(StringResources.ReadInternedString(88193));
            }
        }

        #endregion

        #region Event handlers

        private void ButtonAddInfoFile_OnClick(object _Sender, RoutedEventArgs _E)
        {
            //Prompt the user for a file.
            var xDialog = new OpenFileDialog();
            xDialog.Filter = StringResources.ReadInternedString(88212);
            if (xDialog.ShowDialog() ?? false)
            {
                //Get the bitmap data from the file.
                var xData = File.ReadAllBytes(xDialog.FileName);
                var xType = EnumFileType.INVALID;

                //Determine the format based on the extension.
                var xDataExtension = Path.GetExtension(xDialog.FileName).ToLower();
                if (xDataExtension == StringResources.ReadInternedString(88287) ||
                    xDataExtension == StringResources.ReadInternedString(88296))
                {
                    //JPG/JPEG format.
                    xType = EnumFileType.JPEG;
                    xData = ResizeImage(xData, new Size(512, 512));
                }
                else if (xDataExtension == StringResources.ReadInternedString(88305))
                {
                    //PNG format.
                    xType = EnumFileType.PNG;
                }

                var xPartFile = new PartFile(xType, xData, xDialog.SafeFileName, PartFile.EnumViewMode.CadView);

                InfoFiles.Add(xPartFile);
            }
        }

        /// <summary>
        /// Function used to resize a bitmap.
        /// </summary>
        private byte[] ResizeImage(byte[] _FileData, Size _TargetSize)
        {
            Size xTargetSize;

            //Load input bitmap.
            Image xImage = Image.FromStream(new MemoryStream(_FileData));

            //Calculate the new size of the image
            if (xImage.Width <= _TargetSize.Width &&
                xImage.Height <= _TargetSize.Height)
            {
                //Image is smaller than requested image. Use original size.
                xTargetSize = xImage.Size;
            }
            else if (xImage.Width > xImage.Height)
            {
                //Width is larger than height
                var xWidth = _TargetSize.Width;
                var xFactor = (double)_TargetSize.Width / xImage.Width;
                xTargetSize = new Size(xWidth, (int)(xFactor * xImage.Height));
            }
            else
            {
                var xHeight = _TargetSize.Height;
                var xFactor = (double)_TargetSize.Height / xImage.Height;
                xTargetSize = new Size((int)(xFactor * xImage.Width), xHeight);
            }

            //Create new Bitmap.
            var xResized = new Bitmap(xImage, xTargetSize);

            //Save as new bitmap.
            var xMemory = new MemoryStream();
            xResized.Save(xMemory, ImageFormat.Jpeg);

            return xMemory.ToArray();
        }

        private void ButtonDeleteInfoFile_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var xFile = (_Sender as Button).DataContext as PartFile;
            InfoFiles.Remove(xFile);
        }

        private void ButtonAddSetupFile_OnClick(object _Sender, RoutedEventArgs _E)
        {
            //Prompt the user for a file.
            var xDialog = new OpenFileDialog();
            xDialog.Filter = StringResources.ReadInternedString(88212);
            if (xDialog.ShowDialog() ?? false)
            {
                //Get the bitmap data from the file.
                var xData = File.ReadAllBytes(xDialog.FileName);
                var xType = EnumFileType.INVALID;

                //Determine the format based on the extension.
                var xDataExtension = Path.GetExtension(xDialog.FileName).ToLower();
                if (xDataExtension == StringResources.ReadInternedString(88287) ||
                    xDataExtension == StringResources.ReadInternedString(88296))
                {
                    //JPG/JPEG format.
                    xType = EnumFileType.JPEG;
                }
                else if (xDataExtension == StringResources.ReadInternedString(88305))
                {
                    //PNG format.
                    xType = EnumFileType.PNG;
                }

                var xPartFile = new PartFile(xType, xData, xDialog.SafeFileName, PartFile.EnumViewMode.ByHand);

                SetupFiles.Add(xPartFile);
            }
        }

        private void ButtonDeleteSetupFile_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var xFile = (_Sender as Button).DataContext as PartFile;
            var xSucces = SetupFiles.Remove(xFile);
        }

        /// <summary>
        /// Event must be fired when the edition dialog must be closed.
        /// </summary>
        private void ButtonOk_OnClick(object _Sender, RoutedEventArgs _E)
        {
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Event must be fired when the edition dialog must be closed.
        /// </summary>
        private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
        {
            DialogResult = false;
            Close();
        }

        #endregion

        #region Implementation of interface INotifyPropertyChanged

        /// <summary>
        /// Raised each time the value of a property has been changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler xOriginal = propertyChanged;
                PropertyChangedEventHandler xHandler;

                do
                {
                    xHandler = xOriginal;
                    var xCombined = (PropertyChangedEventHandler)Delegate.Combine(xHandler, value);
                    xOriginal = Interlocked.CompareExchange(ref propertyChanged, xCombined, xHandler);
                } while (xOriginal != xHandler);
            }
            remove
            {
                PropertyChangedEventHandler xOriginal = propertyChanged;
                PropertyChangedEventHandler xHandler;

                do
                {
                    xHandler = xOriginal;
                    var xRemoved = (PropertyChangedEventHandler)Delegate.Remove(xHandler, value);
                    xOriginal = Interlocked.CompareExchange(ref propertyChanged, xRemoved, xHandler);
                } while (xOriginal != xHandler);
            }
        }

        /// <summary>
        /// This method is used to notify the UI to update the new value to all bindings related to the notified property.
        /// </summary>
        /// <remarks>The attribute CallerMemberName set the value of _PropertyName to the 
        /// member name of the method where it is used.
        /// </remarks>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {

            //Make a temporary copy of the event to avoid possibility of 
            //a race condition if the last subscriber unsubscribes 
            //immediately after the null check and before the event is raised.

            PropertyChangedEventHandler xEvent = propertyChanged;

            //Event will be null if there are no subscribers. 
            if (xEvent != null)
            {

                //Call to raise the event.
                xEvent(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion

        #region Other methods

        private void PartEditionWindow_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
            if (_E.Key == Key.Escape)
            {
                DialogResult = false;
                Close();
            }
        }

        #endregion

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (contentLoaded)
            {
                return;
            }
            contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(StringResources.ReadInternedString(88314), System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((PartEditionWindow)(target)).KeyDown += new System.Windows.Input.KeyEventHandler(this.PartEditionWindow_OnKeyDown);
                    return;
                case 2:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonAddInfoFile_OnClick);
                    return;
                case 4:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonAddSetupFile_OnClick);
                    return;
                case 6:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonOk_OnClick);
                    return;
                case 7:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonCancel_OnClick);
                    return;
                default:
                    this.contentLoaded = true;
                    return;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
        {
            if (((connectionId != 3) 
                        && (connectionId != 5)))
            {
                return;
            }
            if ((connectionId == 3))
            {
                System.Windows.Controls.Button temp = ((System.Windows.Controls.Button)(target));
                ((System.Windows.Controls.Button)(temp)).Click += new System.Windows.RoutedEventHandler(this.ButtonDeleteInfoFile_OnClick);
            }
            else
            {
                System.Windows.Controls.Button temp = ((System.Windows.Controls.Button)(target));
                ((System.Windows.Controls.Button)(temp)).Click += new System.Windows.RoutedEventHandler(this.ButtonDeleteSetupFile_OnClick);
            }
        }
    }
}
