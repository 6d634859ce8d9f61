namespace Obnotec.TISIS.Views.PartVariableView
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using Obnotec.DNCLib.Part.Data;

    /// <summary>The variable page.</summary>
    public class VariablePage : INotifyPropertyChanged
    {
        /// <summary>The name.</summary>
        private string name;

        /// <summary>The category.</summary>
        private EnumVariableCategory category;

        /// <summary>The content.</summary>
        private UIElement content;

        /// <summary>The is activated.</summary>
        private bool isActivated;

        /// <summary>Event Called when [property changed].</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets or sets the name.</summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // Every assignment raises PropertyChanged, even when the new value equals the old
                // one.
                this.name = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>Gets or sets the category.</summary>
        public EnumVariableCategory Category
        {
            get
            {
                return this.category;
            }

            set
            {
                this.category = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>Gets or sets the content.</summary>
        public UIElement Content
        {
            get
            {
                return this.content;
            }

            set
            {
                this.content = value;
                // The page holds the UIElement itself, so that element can appear in only one
                // place in the visual tree at a time.
                this.OnPropertyChanged();
            }
        }

        /// <summary>Gets or sets a value indicating whether this instance is activated.</summary>
        public bool IsActivated
        {
            get
            {
                return this.isActivated;
            }

            set
            {
                this.isActivated = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="_PropertyName">Name of the _ property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copies the handler into a local first, so a subscriber removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                // The property name comes from CallerMemberName, so a setter that calls this
                // without an argument reports its own property name.
                propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
