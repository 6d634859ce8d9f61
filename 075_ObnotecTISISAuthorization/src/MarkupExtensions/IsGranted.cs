/*
 * Supplies a XAML boolean that reflects whether the current role holds PermissionName, optionally
 * inverted, and keeps it up to date. ProvideValue records each target object weakly together with
 * its target property and, the first time, subscribes to both AuthorizationManager events. On
 * either event UpdateTargetObjects recomputes the value and writes it into every living target,
 * dropping collected ones and unsubscribing once none remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
namespace Obnotec.TISIS.Authorization.MarkupExtensions
{
  [MarkupExtensionReturnType(typeof(bool))]
  public class IsGranted : MarkupExtension
  {
    public IsGranted()
    {
      TargetObjects = new Dictionary<WeakReference, object>();
    }
    public IsGranted( string _PermissionName )
      : this()
    {
      PermissionName = _PermissionName;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      IProvideValueTarget lTarget = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
      if (null != lTarget)
      {
        // For this target type the extension returns itself instead of a value, and no target is
        // registered.
        if (lTarget.TargetObject.GetType().FullName == "System.Windows.SharedDp")
        {
          return this;
        }

        if ( null != lTarget.TargetObject && null != lTarget.TargetProperty )
        {
          // A target object that is already registered is not added again, even when the property
          // differs.
          if ( TargetObjects.Any( aKVP => aKVP.Key.Target == lTarget.TargetObject ) == false )
          {
            // Held weakly so the registry does not keep UI elements alive.
            WeakReference lTargetObject = new WeakReference(lTarget.TargetObject);
            object lProperty = lTarget.TargetProperty;
            TargetObjects.Add( lTargetObject, lProperty );
            // Initialized keeps the handlers from being subscribed more than once per instance.
            if ( false == Initialized )
            {
              AuthorizationManager.AuthrizationChanged += new EventHandler<AuthorizationChangedEventArgs>(OnAuthrizationChanged);
              AuthorizationManager.CurrentRoleChanged += OnCurrentRoleChanged;
              Initialized = true;
            }            
          }
        }
      }
      bool lIsGranted = AuthorizationManager.IsGranted(PermissionName);
      return (Invert ? !lIsGranted : lIsGranted);
    }

    private void OnCurrentRoleChanged( object sender, EventArgs e )
    {
      UpdateTargetObjects();
    }

    private void OnAuthrizationChanged(object sender, AuthorizationChangedEventArgs e)
    {
      UpdateTargetObjects();
    }

    private void UpdateTargetObjects()
    {
      // Iterates over a copy so that dead entries can be removed from the dictionary during the
      // loop.
      foreach (KeyValuePair<WeakReference, object> lKVP in TargetObjects.ToList())
      {
        WeakReference lTargetObject = lKVP.Key;
        object lProperty = lKVP.Value;

        if (lTargetObject.IsAlive == false)
        {
          TargetObjects.Remove(lTargetObject);
          continue;
        }
        bool lIsGranted = AuthorizationManager.IsGranted(PermissionName);
        lIsGranted = Invert ? !lIsGranted : lIsGranted;

        // Dependency properties are set through the owning DependencyObject; any other target
        // property is treated as a PropertyInfo and set by reflection.
        if (lProperty is DependencyProperty && lTargetObject.Target is DependencyObject)
        {
          ((DependencyObject)lTargetObject.Target).SetValue(lProperty as DependencyProperty, lIsGranted);
        }
        else
        {
          (lProperty as PropertyInfo).SetValue(lTargetObject.Target, lIsGranted, null);
        }
      }

      // Once every target is collected, detaches from the manager so the instance can be freed.
      // Initialized is reset, so a later ProvideValue call on this instance subscribes
      // again.
      if ( TargetObjects.Count == 0 )
      {
        AuthorizationManager.AuthrizationChanged -= new EventHandler<AuthorizationChangedEventArgs>(OnAuthrizationChanged);
        AuthorizationManager.CurrentRoleChanged -= new EventHandler(OnCurrentRoleChanged);
        Initialized = false;
      }
    }

    protected Dictionary<WeakReference, object> TargetObjects
    {
      get { return fTargetObjects; }
      set { fTargetObjects = value; }
    }

    /// <summary>
    /// Lets XAML pass the permission name positionally, as in {IsGranted Edit}, by mapping it to
    /// the constructor parameter.
    /// </summary>
    [ConstructorArgument("_PermissionName")]
    public string PermissionName
    {
      get { return fPermissionName; }
      set { fPermissionName = value; }
    }
    /// <summary>
    /// When true, the provided and updated values are the negation of the grant result.
    /// </summary>
    public bool Invert
    {
      get { return fInvert; }
      set { fInvert = value; }
    }

    protected bool Initialized
    {
      get { return fInitialized; }
      set { fInitialized = value; }
    }

    private Dictionary<WeakReference, object> fTargetObjects;
    private bool fInitialized;
    private bool fInvert;
    private string fPermissionName;

  }


}
