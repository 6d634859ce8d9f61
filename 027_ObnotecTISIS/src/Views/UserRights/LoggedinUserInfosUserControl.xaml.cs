namespace Obnotec.TISIS.Views.UserRights
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Common.Utils;
    using global::TISIS.UserRights.Data;
    using global::TISIS.UserRights.Data.Constants;

    /// <summary>
    ///     A User Control used to show infos about the currently logged, if any, user.
    /// </summary>
    public partial class LoggedinUserInfosUserControl : UserControl, System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        #region Routed Events
        /// <summary>
        ///     The disconnect on click routed event.
        /// </summary>
        public static readonly RoutedEvent DisconnectOnClickEvent = EventManager.RegisterRoutedEvent("DisconnectOnClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LoggedinUserInfosUserControl));
        #endregion

        #region Instance Members
        /// <summary>
        ///     The backing storage for the URManager property.
        /// </summary>
        private UserRightsManager _URManager;
        #endregion
        
        #region Routed Events

        /// <summary>
        ///     Occurs when the disconnect on click.
        /// </summary>
        public event RoutedEventHandler DisconnectOnClick
        {
            // Handlers are stored by the routed event system rather than a delegate field, so they
            // are invoked as the event bubbles.
            add { AddHandler(DisconnectOnClickEvent, value); }
            remove { RemoveHandler(DisconnectOnClickEvent, value); }
        }
        #endregion

        #region Constructors
        /// <summary>
        ///     Initializes a new instance of the <see cref="LoggedinUserInfosUserControl" /> class.
        /// </summary>
        public LoggedinUserInfosUserControl()
        {
            this.InitializeComponent();
            // Bindings in the XAML resolve against this control itself, for example against
            // URManager.
            this.DataContext = this;
            // Applied once at construction so the initial visibility matches the current mode
            // before any RightsChanged event arrives.
            this.SetToInvisibleWhenDisciplineMode();
            // RightsChanged is static, so this subscription keeps the control reachable from
            // UserRightsManager until Dispose removes it. Every instance must therefore be
            // disposed, or it stays alive and keeps reacting to rights changes.
            UserRightsManager.RightsChanged += this.UserRightsManagerOnRightsChanged;
        }
        #endregion

        #region Properties
        /// <summary>
        ///     Gets or sets the manager of ur.
        /// </summary>
        public UserRightsManager URManager
        {
            get { return _URManager; }
            set
            {
                _URManager = value;
                // CallerMemberName supplies "URManager" as the property name here.
                this.OnPropertyChanged();
            }
        }
        #endregion


        #region Event Handling

        #region PropertyChanged
        /// <summary>
        ///     Event queue for all listeners interested in PropertyChanged events.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     Called when [property changed].
        /// </summary>
        /// <param name="_PropertyName">Name of the _ property.</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local so that a listener unsubscribing between the null
            // check and the call cannot cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler == null)
            {
                return;
            }
            handler(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        /// <summary>
        ///     Handles the UR Manager OnRightsChanged.
        /// </summary>
        /// <param name="_Sender">The _Sender.</param>
        /// <param name="_EventArgs">The _EventArgs.</param>
        private void UserRightsManagerOnRightsChanged(object _Sender, EventArgs _EventArgs)
        {
            this.SetToInvisibleWhenDisciplineMode();
        }

        /// <summary>
        ///     Called when [click].
        /// </summary>
        /// <param name="_Sender">The _Sender.</param>
        /// <param name="_E">The _E.</param>
        private void ButtonBase_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.SetToInvisibleWhenDisciplineMode();
            // Leaves the Click routed event unhandled, so it keeps bubbling to ancestors alongside
            // DisconnectOnClick.
            _E.Handled = false;
            // Bubbles up from this control, so a hosting screen can handle the sign-out by
            // attaching DisconnectOnClick on any ancestor element.
            RaiseEvent(new RoutedEventArgs(DisconnectOnClickEvent, this));
        }
        #endregion

        #region IDisposable
        /// <summary>
        ///     Performs application-defined tasks associated with freeing, releasing, or resetting
        ///     unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Detaches from the static RightsChanged event. This is the only place the
            // subscription made in the constructor is released.
            UserRightsManager.RightsChanged -= this.UserRightsManagerOnRightsChanged;
        }
        #endregion
    }
}
