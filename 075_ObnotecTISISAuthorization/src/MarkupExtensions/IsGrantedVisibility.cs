namespace Obnotec.TISIS.Authorization.MarkupExtensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Markup;

    /// <summary>
    /// Makes a visibility based on combinaton of permissions' roles (compliant with <see cref="AuthorizationManager"/>).
    /// </summary>
    [MarkupExtensionReturnType(typeof(Visibility))]
    public class IsGrantedVisibility : MarkupExtension
    {

        #region Fields

        /// <summary>
        /// Stores Element for value provider.
        /// </summary>
        private Dictionary<WeakReference, object> targetObjects;

        /// <summary>
        /// States of initialization.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Backs <see cref="Invert"/>.
        /// </summary>
        private bool invert;

        /// <summary>
        /// Backs <see cref="PermissionName"/>.
        /// </summary>
        private string permissionName;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes an instance of <see cref="IsGrantedVisibility"/> class.
        /// </summary>
        public IsGrantedVisibility()
        {
            this.TargetObjects = new Dictionary<WeakReference, object>();
        }

        /// <summary>
        /// Initializes an instance of <see cref="IsGrantedVisibility"/> class.
        /// </summary>
        /// <param name="_PermissionName">Permission's name.</param>
        public IsGrantedVisibility(string _PermissionName)
            : this()
        {
            this.PermissionName = _PermissionName;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets, sets permission name.
        /// </summary>
        [ConstructorArgument("_PermissionName")]
        public string PermissionName
        {
            get { return this.permissionName; }
            set { this.permissionName = value; }
        }

        /// <summary>
        /// Gets, sets visibility choice.
        /// true, form is visible when permition's state is Denied. (reverse with tag 'IsDeniedVisibility')
        /// false, form is visible when permitions state is Granted. (directly with tag 'IsGrantedVisibility')
        /// </summary>
        public bool Invert
        {
            get { return this.invert; }
            set { this.invert = value; }
        }

        /// <summary>
        /// Gets, sets target objects.
        /// </summary>
        protected Dictionary<WeakReference, object> TargetObjects
        {
            get { return this.targetObjects; }
            set { this.targetObjects = value; }
        }

        /// <summary>
        /// Gets, sets initialization. 
        /// By its value the <see cref="AuthorizationManager"/> is handled.
        /// </summary>
        protected bool Initialized
        {
            get { return this.initialized; }
            set { this.initialized = value; }
        }
        #endregion

        #region Methods

        /// <inheritdoc />
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var service = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            if (service != null)
            {
                // A template-shared property returns the extension itself so WPF re-evaluates it
                // for each real element the template creates.
                if (service.TargetObject.GetType().FullName == "System.Windows.SharedDp")
                {
                    return this;
                }

                if (service.TargetObject != null && service.TargetProperty != null)
                {
                    // Each element is tracked once, so re-applying the extension to the same
                    // object neither duplicates the entry nor re-subscribes.
                    if (!this.TargetObjects.Any(a => a.Key.Target == service.TargetObject))
                    {
                        // Held weakly so this extension, which the static events keep alive, does
                        // not also keep the elements alive.
                        WeakReference targetObject = new WeakReference(service.TargetObject);
                        object targetProperty = service.TargetProperty;
                        this.TargetObjects.Add(targetObject, targetProperty);

                        // Handlers are added once per instance; they are removed again when no
                        // tracked element remains, which resets this flag.
                        if (!this.Initialized)
                        {
                            // Start listening for authorization changes once per instance.
                            AuthorizationManager.AuthrizationChanged += this.AuthorizationManager_AuthrizationChanged;
                            AuthorizationManager.CurrentRoleChanged += this.AuthorizationManager_CurrentRoleChanged;
                            this.Initialized = true;
                        }
                    }
                }
            }

            // The same rule is reapplied on every refresh: Invert flips the result, and anything
            // not granted collapses the element rather than hiding it, so it takes no layout
            // space.
            bool granted = AuthorizationManager.IsGranted(this.PermissionName);
            granted = this.Invert ? !granted : granted;
            return granted ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Handle event where <see cref="AuthorizationManager.CurrentRole"/> has changed.
        /// </summary>
        /// <param name="sender">Source of event that should be <see cref="AuthorizationManager"/>.</param>
        /// <param name="e">Arguments of event.</param>
        private void AuthorizationManager_CurrentRoleChanged(object sender, EventArgs e)
        {
            this.UpdateTargetObjects();
        }

        /// <summary>
        /// Handles event where authorization has changed.
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">Arguments of event.</param>
        private void AuthorizationManager_AuthrizationChanged(object sender, AuthorizationChangedEventArgs e)
        {
            this.UpdateTargetObjects();
        }

        /// <summary>
        /// Updates objects depended permitions state.
        /// </summary>
        private void UpdateTargetObjects()
        {
            // Iterates over a copy because dead entries are removed from the dictionary inside the
            // loop.
            foreach (KeyValuePair<WeakReference, object> targets in this.TargetObjects.ToList())
            {
                WeakReference targetObject = targets.Key;
                object targetProperty = targets.Value;

                // Collected elements are dropped here; this is the only cleanup path for the list.
                if (!targetObject.IsAlive)
                {
                    this.TargetObjects.Remove(targetObject);
                }
                else
                {
                    bool granted = AuthorizationManager.IsGranted(this.PermissionName);
                    granted = this.Invert ? !granted : granted;
                    Visibility visibility = granted ? Visibility.Visible : Visibility.Collapsed;

                    // Elements set through XAML on a dependency property are updated via SetValue;
                    // otherwise the target property is assumed to be a CLR property set by
                    // reflection.
                    if (targetProperty is DependencyProperty && targetObject.Target is DependencyObject)
                    {
                        DependencyObject dependencyObject = targetObject.Target as DependencyObject;
                        DependencyProperty dependencyProperty = targetProperty as DependencyProperty;
                        dependencyObject.SetValue(dependencyProperty, visibility);
                    }
                    else
                    {
                        object obj = targetObject.Target;
                        (targetProperty as PropertyInfo).SetValue(obj, visibility, null);
                    }
                }
            }

            // Unsubscribing once nothing is tracked lets the static events release this instance;
            // a later ProvideValue subscribes again.
            if (this.TargetObjects.Count == 0)
            {
                AuthorizationManager.AuthrizationChanged -= this.AuthorizationManager_AuthrizationChanged;
                AuthorizationManager.CurrentRoleChanged -= this.AuthorizationManager_CurrentRoleChanged;
                this.Initialized = false;
            }
        }
        #endregion
    }
}
