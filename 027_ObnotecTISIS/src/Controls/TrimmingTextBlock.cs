namespace Obnotec.TISIS.Controls
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// Displays a string that is automatically trimmed with ellipses (...) on AutoEllipsis.
    /// </summary>
    public class TrimmingTextBlock : Label, INotifyPropertyChanged, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// The minimum end character
        /// </summary>
        private int minEndChar;

        /// <summary>
        /// The TEXT displayed in this element.
        /// </summary>
        private string localText;

        /// <summary>
        /// The TEXT being edited in this entry.
        /// </summary>
        private string text;

        /// <summary>
        /// INotifyPropertyChanged - The event that is called when data in this view model has changed.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// True if this type has been initialized.
        /// </summary>
        private bool contentLoaded;

        /// <summary>
        /// Initializes a new instance of the TrimmingTextBlock class.
        /// </summary>
        public TrimmingTextBlock()
        {
            this.InitializeComponent();
            this.SizeChanged += this.TrimmingTextBlock_SizeChanged;
            this.TargetUpdated += this.TrimmingTextBlock_TargetUpdated;
        }


        /// <summary>
        /// Gets or sets Show visible [minimum end character]
        /// </summary>
        public int MinEndChar
        {
            get
            {
                return this.minEndChar;
            }

            set
            {
                this.minEndChar = value;
            }
        }

        /// <summary>
        /// Calculates the displayed text when the target changes.
        /// </summary>
        /// <param name="sender">The object that called this method</param>
        /// <param name="e">The arguments describing the event call</param>
        private void TrimmingTextBlock_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            this.localText = (string)this.GetValue(ContentProperty);
            this.CalculateText();
        }

        /// <summary>
        /// Calculates the displayed text when the size / length changes.
        /// </summary>
        /// <param name="sender">The object that called this method</param>
        /// <param name="e">The arguments describing the event call</param>
        private void TrimmingTextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.CalculateText();
        }

        /// <summary>
        /// Calculates if the text fits in the control. if not apply trimming.
        /// </summary>
        private void CalculateText()
        {
            string testString = this.localText;
            if (testString != null)
            {
                int minChar = 0;
                double textWidth;
                do
                {
                    if (minChar != 0)
                    {
                        testString = $"{this.localText.Substring(0, this.localText.Length - (this.MinEndChar + minChar))}{"..".ToString()}{this.localText.Substring(this.localText.Length - this.MinEndChar)}";
                    }

                    textWidth = new FormattedText(
                        testString,
                        CultureInfo.CurrentUICulture,
                        FlowDirection.LeftToRight,
                        this.FontFamily.GetTypefaces().First(),
                         this.FontSize,
                         this.Foreground).Width;

                    minChar = minChar + 1;
                }
                while (textWidth > this.ActualWidth - 15 && minChar < this.localText.Length - this.MinEndChar);
                this.SetCurrentValue(ContentProperty, testString);
            }
        }

        /// <summary>
        /// Gets or sets the TEXT to be edited.
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }

            set
            {
                this.text = value;
                this.OnPropertyChanged(nameof(this.Text));
            }
        }

        /// <summary>
        /// INotifyPropertyChanged - The event that is called when data in this view model has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler oldHandler = this.propertyChanged;
                PropertyChangedEventHandler comparand;
                do
                {
                    comparand = oldHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref this.propertyChanged, newHandler, comparand);
                }
                while (oldHandler != comparand);
            }

            remove
            {
                PropertyChangedEventHandler oldHandler = this.propertyChanged;
                PropertyChangedEventHandler comparand;
                do
                {
                    comparand = oldHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref this.propertyChanged, newHandler, comparand);
                }
                while (oldHandler != comparand);
            }
        }

        /// <summary>
        /// Method to call when this object's properties have changed.
        /// </summary>
        /// <param name="_PropertyName">The name of the property changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler invocationList = this.propertyChanged;
            if (invocationList != null)
            {
                invocationList(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this.contentLoaded)
            {
                return;
            }
            this.contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/TISIS.Base;component/views/trimmingtextblock.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            this.contentLoaded = true;
        }
    }
}
