/*
 * Holds the state of a transfer progress display (minimum, current value, maximum, message and an
 * indeterminate flag) and notifies listeners whenever any of them is set. Each setter stores the
 * new value in its backing field, then raises PropertyChanged with the property's name so bound
 * views refresh. No range checks are made, so Value is not kept between Minimum and Maximum.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Services.Focas.Data
{
    public class TransferProgress : INotifyPropertyChanged
    {
        /// <summary>
        /// Valor minimo del progreso
        /// </summary>
        int mMinimum;
        /// <summary>
        /// Valor actual del progreso
        /// </summary>
        int mValue;
        /// <summary>
        /// Valor maximo del progreso
        /// </summary>
        int mMaximum;
        /// <summary>
        /// Mensaje a mostrar
        /// </summary>
        string mMessage;
        /// <summary>
        /// Indica si el progreso es indeterminado
        /// </summary>
        bool mMsgIsIndeterminate;

        public TransferProgress()
        {
            // Going through the property raises PropertyChanged, but no handler can be attached
            // yet during construction.
            IsIndeterminate = false;
        }
        public int Minimum
        {
            get { return mMinimum; }
            set
            {
                mMinimum = value;
                OnPropertyChanged("Minimum");
            }
        }
        /// <summary>
        /// Raises the event even when the new value equals the old one.
        /// </summary>
        public int Value
        {
            get { return mValue; }
            set
            {
                mValue = value;
                OnPropertyChanged("Value");
            }
        }
        public string Message
        {
            get { return mMessage; }
            set
            {
                mMessage = value;
                OnPropertyChanged("Message");
            }
        }
        public int Maximum
        {
            get { return mMaximum; }
            set
            {
                mMaximum = value;
                OnPropertyChanged("Maximum");
            }
        }
        public bool IsIndeterminate
        {
            get { return mMsgIsIndeterminate; }
            set
            {
                mMsgIsIndeterminate = value;
                OnPropertyChanged("IsIndeterminate");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Setters pass the name explicitly; CallerMemberName only fills it in when the method is
        /// called without an argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
