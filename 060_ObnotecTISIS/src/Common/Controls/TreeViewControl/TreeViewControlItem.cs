/*
 * A bindable tree node that carries a header string, arbitrary content, child items and display
 * state, raising PropertyChanged with the setter's own name on every assignment. Children can be
 * written directly inside the element in XAML because they fill SubItems. Each item subscribes to
 * the thread leak detector's DisposeChainOf event on construction and answers it by re-announcing
 * Header. Dispose removes that subscription, and until then the detector's event holds a reference
 * to the item.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Markup;

namespace Obnotec.TISIS.Common.Controls.TreeViewControl
{
    /// <summary>
    /// Item for TreeViewControl
    /// </summary>
    [ContentProperty("SubItems")]
    public partial class TreeViewControlItem :INotifyPropertyChanged,IDisposable
    {
        #region Fields
        
        private object content;
        private string header;
        private bool isExpanded;
        private bool isSelected;
        private ObservableCollection<TreeViewControlItem> subItems;
        private Visibility visibility;
        private double fontSize;
        private bool isLast;
        private TreeViewControl parentTreeView;

        // This event gets raised to tell that a property has been changed
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Fields

        #region Constructors
        public TreeViewControlItem()
        {
            // Initialize Lists
            this.SubItems = new ObservableCollection<TreeViewControlItem>();
            // These assignments raise PropertyChanged, but no handler can be attached yet, so they
            // only set the fields; fontSize is not set here and stays 0.
            this.IsExpanded = false;
            this.IsSelected = false;
            this.Visibility = Visibility.Visible;
            this.Header = "";
            this.Content = null;
            ThreadLeakDetection.ThreadLeakDetector.Instance.DisposeChainOf += Instance_DisposeChainOf;
        }

        private void Instance_DisposeChainOf(object sender, EventArgs e)
        {
            this.OnPropertyChanged(nameof(this.Header));
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Raises PropertyChanged for the given property.
        /// </summary>
        /// <param name="_PropertyName">Name of the property used to notify listeners.  This
        /// parameter is optional and can be skipped to use name of the calling member.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate into a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null reference.
            PropertyChangedEventHandler eventHandler = this.PropertyChanged;
            if ((eventHandler != null))
            {
                eventHandler(this, new PropertyChangedEventArgs((_PropertyName)));
            }
        }
        #endregion Methods

        #region Properties
        public string Header
        {
            get
            {
                // A null header is reported as an empty string, so bindings and callers never read
                // null from this property.
                return ((string.IsNullOrEmpty(this.header) == false) ? this.header : "" );
            }
            set
            {
                this.header = value;
                // No equality check: every set raises PropertyChanged, even when the value is
                // unchanged.
                this.OnPropertyChanged();
            }
        }

        public double FontSize
        {
            get
            {
                return this.fontSize;
            }
            set
            {
                this.fontSize = value;
                // The size is pushed down to each current child, whose own setter passes it
                // further down, so one assignment at the root resizes the whole existing subtree;
                // items added to SubItems afterwards keep their own size.
                foreach (var i in this.SubItems)
                {
                    i.FontSize = value;
                }
                this.OnPropertyChanged();
            }
        }

        public object Content
        {
            get
            {
                return this.content;
            }
            set
            {
                this.content = value;
                this.OnPropertyChanged();
            }
        }

        public ObservableCollection<TreeViewControlItem> SubItems
        {
            get
            {
                return this.subItems;
            }
            set
            {
                // Replacing the collection does not reapply FontSize to the new children.
                this.subItems = value;
                this.OnPropertyChanged();
            }
        }

        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }
            set
            {
                this.isExpanded = value;
                this.OnPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
                this.OnPropertyChanged();
            }
        }

        public Visibility Visibility
        {
            get
            {
                return this.visibility;
            }
            set
            {
                this.visibility = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set by the owning TreeViewControl: whether the item is the last of its list, and the
        /// tree view it was added to.
        /// </summary>
        public bool IsLast
        {
            get
            {
                return this.isLast;
            }
            set
            {
                this.isLast = value;
                this.OnPropertyChanged();
            }
        }

        public TreeViewControl ParentTreeView
        {
            get
            {
                return this.parentTreeView;
            }
            set
            {
                this.parentTreeView = value;
                this.OnPropertyChanged();
            }
        }
        #endregion Properties

        public void Dispose()
        {
            // Only the event subscription is released; child items in SubItems are not disposed
            // here, so each needs its own Dispose call.
            ThreadLeakDetection.ThreadLeakDetector.Instance.DisposeChainOf -= Instance_DisposeChainOf;
        }
    }
}
