/*
 * Keeps the print options a user can change: two on/off flags for printing the geometry value and
 * the file path, and the printer settings to use. Each setter stores the new value and then raises
 * PropertyChanged with its own property name, so bound views refresh; the event fires even when
 * the value is unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;

namespace Obnotec.TISIS.Printing
{
    public partial class PrintSupportConfiguration : INotifyPropertyChanged
    {
        private PrinterSettings mPrinterSettings;

        private Boolean mPrintGeometryValue;
        private Boolean mPrintFilePath;


        /// <summary>
        /// Defaults go through the setters, so each raises PropertyChanged, but no handler can be
        /// attached yet inside the constructor.
        /// </summary>
        public PrintSupportConfiguration()
        {
            PrintGeometryValue = true;
            PrintFilePath = true;
            PrinterSettings = new PrinterSettings();
        }
        
        public Boolean PrintGeometryValue
        {
            get { return mPrintGeometryValue; }
            set
            {
                mPrintGeometryValue = value;

                OnPropertyChanged();
            }
        }

        public Boolean PrintFilePath
        {
            get { return mPrintFilePath; }
            set
            {
                mPrintFilePath = value;

                OnPropertyChanged();
            }
        }

        public PrinterSettings PrinterSettings
        {
            get { return mPrinterSettings; }
            set
            {
                mPrinterSettings = value;

                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local first so a subscriber removed between the null
            // check and the call cannot cause a null reference.
            PropertyChangedEventHandler lHandler = PropertyChanged;

            if (lHandler != null)
                lHandler(this, new PropertyChangedEventArgs(_PropertyName));
        }


    }
}
