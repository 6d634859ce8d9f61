/*
 * Holds the progress state that a wait screen binds to and announces each change through
 * INotifyPropertyChanged, so a bound view refreshes when a setter runs. The constructor sets the
 * indeterminate flag, visibility and range from the integer resource table, and each setter stores
 * its value and then raises a notification whose name is read from the string table.
 * PercentageValue is computed on read from the stored value and maximum.
 */
namespace Obnotec.TISIS.Services.Focas.Data
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using Singletons;

    public partial class WaitScreenInfo : INotifyPropertyChanged
    {
        private int minimum;
        private int currentValue;
        private int maximum;
        private string message;
        private bool isIndeterminate;
        private Visibility visibility;
        private Visibility cancelVisibility;
        private bool cancelEnabled;

        /// <summary>
        /// The cancel fields are not set here, so they keep their defaults: CancelEnabled is false
        /// and CancelVisibility is Visibility.Visible, the enum's zero value.
        /// </summary>
        public WaitScreenInfo()
        {
            this.IsIndeterminate = ResourceReader.ReadInt32(27284) != 0;
            // The stored integer is cast straight to the Visibility enum, so it must match one of
            // that enum's defined values.
            this.Visibility = (Visibility)ResourceReader.ReadInt32(27288);
            this.Minimum = ResourceReader.ReadInt32(27292);
            this.Maximum = ResourceReader.ReadInt32(27296);
        }
        public int Minimum
        {
            get
            {
                return minimum;
            }
            set
            {
                minimum = value;
                this.OnPropertyChanged(StringResources.ReadInternedString(66006));
            }
        }
        public int Value
        {
            get
            {
                return currentValue;
            }
            set
            {
                // Raises two notifications, each name read from the string table, so a single
                // assignment can refresh more than one binding.
                currentValue = value;
                this.OnPropertyChanged(StringResources.ReadInternedString(37856));
                this.OnPropertyChanged(StringResources.ReadInternedString(66021));
            }
        }
        public int PercentageValue
        {
            get
            {
                // A zero maximum returns a fixed resource value instead of dividing, because
                // dividing by zero here would give Infinity or NaN.
                if (maximum == 0)
                {
                    return ResourceReader.ReadInt32(27272);
                }
                // The ratio is scaled by a resource factor and rounded with Math.Round's default
                // to-even rule. For example, with a value of 3 and a maximum of 4 the ratio is
                // 0.75 before scaling. A ratio that lands exactly on .5 after scaling rounds to
                // the even neighbour.
                return (int)Math.Round(currentValue / (double)maximum * ResourceReader.ReadDouble(27276));
            }
        }
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
                this.OnPropertyChanged(StringResources.ReadInternedString(5275));
            }
        }
        public int Maximum
        {
            get
            {
                return maximum;
            }
            set
            {
                maximum = value;
                this.OnPropertyChanged(StringResources.ReadInternedString(66052));
            }
        }
        public bool IsIndeterminate
        {
            get
            {
                return isIndeterminate;
            }
            set
            {
                isIndeterminate = value;
                this.OnPropertyChanged(StringResources.ReadInternedString(66067));
            }
        }
        public Visibility Visibility
        {
            get
            {
                return visibility;
            }
            set
            {
                visibility = value;
                this.OnPropertyChanged(StringResources.ReadInternedString(66098));
            }
        }
        public bool CancelEnabled
        {
            get
            {
                return cancelEnabled;
            }
            set
            {
                cancelEnabled = value;
                this.OnPropertyChanged(StringResources.ReadInternedString(66119));
            }
        }
        public Visibility CancelVisibility
        {
            get
            {
                return cancelVisibility;
            }
            set
            {
                cancelVisibility = value;
                this.OnPropertyChanged(StringResources.ReadInternedString(66146));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the handler to a local first means a subscriber removed on another thread
            // between the null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged == null)
            {
                return;
            }
            propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
