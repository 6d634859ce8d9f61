/*
 * Yields true only when the current user holds every right in Options, checked through
 * UserRightsManager.HasRight. ProvideValue records each target object weakly together with the
 * property it is applied to, and subscribes to UserRightsManager.RightsChanged while not already
 * subscribed. When rights change, Refresh computes the result again and writes it into each live
 * target. A dependency property is set on the object's dispatcher thread, and any other property
 * is set through reflection. When no targets remain, the handler unsubscribes.
 */
namespace TISIS.UserRights.MarkupExtension {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Reflection;
  using System.Windows;
  using System.Windows.Markup;
  using System.Windows.Threading;
  using TISIS.UserRights.Data.Right;
  using TISIS.UserRights.Data;

  /// <summary>
  /// Definition of class <seealso cref="UserRightsDisplayBoolean"/>.
  /// Use as markup-extension to display data according to certain user right(s).
  /// </summary>
  [MarkupExtensionReturnTypeAttribute(typeof(bool))]
  public class UserRightsDisplayBoolean : MarkupExtension {
    /// <summary>
    /// Keeps the RightsChanged handler from being added twice; Refresh clears it again when the
    /// target list becomes empty.
    /// </summary>
    private bool m_Initialized;
    /// <summary>
    /// Maps a weak reference to each target object onto the DependencyProperty or PropertyInfo it
    /// was applied to, so the dictionary does not keep targets from being garbage collected.
    /// </summary>
    private Dictionary<WeakReference, object> m_TargetObjects;

    /// <summary>
    /// Initializes a new instance of the <seealso cref="UserRightsDisplayBoolean"/> class.
    /// </summary>
    public UserRightsDisplayBoolean() {
      this.m_TargetObjects = new Dictionary<WeakReference, object>();
    }

    /// <summary>
    /// Initializes a new instance of the <seealso cref="UserRightsDisplayBoolean"/> class.
    /// </summary>
    /// <param name="_Options">Needed user right(s).</param>
    public UserRightsDisplayBoolean(UserRightsEnum[] _Options)
      : this() {
      this.Options = _Options;
    }

    /// <summary>
    /// Gets or sets needed user right(s).
    /// </summary>
    [ConstructorArgument("_Option")]
    public UserRightsEnum[] Options { get; set; }

    /// <inheritdoc/>
    public override object ProvideValue(IServiceProvider _ServiceProvider) {
      IProvideValueTarget target = (_ServiceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget);

      if (target != null) {
        if (target.TargetObject.GetType().Name == "SharedResourceDictionary") {
          return this; // Don't calculate access if an "UserRightsEnabled"-Markup from SharedResourceDictionary should be found.
        }
        else if ((target.TargetObject != null) && (target.TargetProperty != null)) {
          // A target object is registered only once, compared by reference with the current
          // targets of the stored weak references.
          if (!this.m_TargetObjects.Any((KeyValuePair<WeakReference, object> o) => (o.Key.Target == target.TargetObject))) {
            WeakReference weakRef = new WeakReference(target.TargetObject);
            object target_prop = target.TargetProperty;

            this.m_TargetObjects.Add(weakRef, target_prop);

            if (!this.m_Initialized) {
              this.m_Initialized = true;
              UserRightsManager.RightsChanged += this.UserRightsManager_RightsChanged;
            }
          }
        }
      }

      // Rights are combined with AND, so an empty Options array gives true; for example, holding
      // right A but not B gives true & true & false = false.
      bool isAllowed = true;
      UserRightsEnum[] options = this.Options;

      for (int i = 0; i < options.Length; i++) {
        UserRightsEnum option = options[i];
        isAllowed &= UserRightsManager.HasRight(option);
      }

      return isAllowed;
    }

    private void UserRightsManager_RightsChanged(object _Sender, EventArgs _E) {
      this.Refresh();
    }

    private void Refresh() {
      // ToList copies the entries so that dead ones can be removed from the dictionary inside the
      // loop.
      foreach (var disp in this.m_TargetObjects.ToList()) {
        WeakReference weakRef = disp.Key;
        object target_prop = disp.Value;

        if (!weakRef.IsAlive) {
          this.m_TargetObjects.Remove(disp.Key);
          continue;
        }
        else {
          bool isAllowed = true;
          UserRightsEnum[] options = this.Options;

          for (int j = 0; j < options.Length; j++) {
            UserRightsEnum option = options[j];
            isAllowed = isAllowed & UserRightsManager.HasRight(option);
          }

          if (target_prop is DependencyProperty) {
            if (weakRef.Target is DependencyObject) {
              var dependencyObject = weakRef.Target as DependencyObject;
              var dependencyProperty = target_prop as DependencyProperty;

              // SetValue must run on the object's own thread; CheckAccess tests this, and
              // otherwise Dispatcher.Invoke runs the call there and waits for it.
              if (dependencyObject.CheckAccess()) {
                dependencyObject.SetValue(dependencyProperty, isAllowed);
              }
              else {
                dependencyObject.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => {
                  dependencyObject.SetValue(dependencyProperty, isAllowed);
                }));
              }
              continue;
            }
          }

          // Targets that are not dependency properties on a DependencyObject are treated as CLR
          // properties and set through reflection.
          object obj = weakRef.Target;
          PropertyInfo prop = target_prop as PropertyInfo;

          try {
            prop.SetValue(obj, isAllowed);
          }
          catch (Exception) {
            object targ = weakRef.Target;
            prop.SetValue(targ, isAllowed);
          }
        }
      }

      // After the last target has died the handler is removed and the flag reset, so a later
      // ProvideValue call subscribes again.
      if (this.m_TargetObjects.Count == 0) {
        UserRightsManager.RightsChanged -= this.UserRightsManager_RightsChanged;
        this.m_Initialized = false;
      }
    }
  }
}
