/*
 * A WPF markup extension that yields a Visibility from the current user's rights: Visible when the
 * user holds every right in Options, otherwise VisibilityOnNotAllowed. ProvideValue records each
 * target object weakly, together with its target property, and subscribes once to
 * RightManager.RightChanged. On each change, Refresh recomputes the value and pushes it to every
 * live target. Dead targets are pruned, and once none remain the handler is removed and the flag
 * reset, so a later ProvideValue subscribes again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using TISIS.UserRights.Data.Right;

namespace TISIS.UserRights.MarkupExtension
{
    [MarkupExtensionReturnType(typeof(Visibility))]
    public class UserRightDisplayVisibility : System.Windows.Markup.MarkupExtension
    {

        /// <summary>
        /// With the default Visible, a missing right leaves the element shown unless this is set,
        /// for example to Collapsed.
        /// </summary>
        public Visibility VisibilityOnNotAllowed { get; set; } = Visibility.Visible;

        /// <summary>
        /// True while the RightChanged handler is attached, so that it is added only once however
        /// many targets register.
        /// </summary>
        bool m_Initialized;
        /// <summary>
        /// Keyed by weak reference so the extension does not keep elements alive; the value is the
        /// target property, either a DependencyProperty or a PropertyInfo.
        /// </summary>
        Dictionary<WeakReference, object> m_TargetObjects;

        public UserRightDisplayVisibility()
        {
            m_TargetObjects = new Dictionary<WeakReference, object>();
        }

        public UserRightDisplayVisibility(UserRightsEnum[] _Options) : this()
        {
            this.Options = _Options;
        }

        [ConstructorArgument("_Option")]
        public UserRightsEnum[] Options { get; set; }


        public bool VisibleWhenRightEnabled { get; set; } = false;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {

            IProvideValueTarget target = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;

            if (target != null)
            {

                // For a MethodInfo target property the extension returns itself instead of a
                // Visibility.
                if (target.TargetProperty.GetType() == typeof(System.Reflection.MethodInfo))
                {
                    return this;
                }

                if (target.TargetObject != null && target.TargetProperty != null)
                {
                    // Matching on each reference's current target keeps one entry per object.
                    if (!m_TargetObjects.Any(o => o.Key.Target == target.TargetObject))
                    {
                        var targetObject = new WeakReference(target.TargetObject);
                        var targetProperty = target.TargetProperty;
                        m_TargetObjects.Add(targetObject, targetProperty);
                        if (!m_Initialized)
                        {
                            m_Initialized = true;
                            RightManager.RightChanged += UserRightManager_RightChanged;
                        }
                    }
                }
            }

            // Rights are ANDed: with Options {A, B} and only A granted, true & true & false gives
            // VisibilityOnNotAllowed. An empty Options array yields Visible.
            bool isEnabled = true;
            foreach (var o in this.Options)
            {
                isEnabled &= GlobalUserRightManager.Users.Current.HasRight(o);
            }

            return isEnabled ? Visibility.Visible : this.VisibilityOnNotAllowed;
        }


        void UserRightManager_RightChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        void Refresh()
        {
            // Iterates a snapshot because dead entries are removed from the dictionary inside the
            // loop.
            foreach (var o in m_TargetObjects.ToList())
            {
                var targetObject = o.Key;
                var targetProperty = o.Value;
                if (!targetObject.IsAlive)
                {
                    m_TargetObjects.Remove(targetObject);
                }
                else
                {
                    bool isEnabled = true;
                    foreach (var p in this.Options)
                    {
                        isEnabled &= GlobalUserRightManager.Users.Current.HasRight(p);
                    }

                    var visibility = isEnabled ? Visibility.Visible : this.VisibilityOnNotAllowed;

                    if (targetProperty is DependencyProperty)
                    {
                        if (targetObject.Target is DependencyObject)
                        {
                            var obj = targetObject.Target as DependencyObject;
                            var prop = targetProperty as DependencyProperty;
                            // On the owning UI thread the value is set at once; from another
                            // thread it is queued with BeginInvoke, so the update happens later.
                            if (obj.Dispatcher.CheckAccess())
                            {
                                obj.SetValue(prop, visibility);
                            }
                            else
                            {
                                obj.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => obj.SetValue(prop, visibility)));
                            }
                            // Dependency-property targets are done here and skip the reflection
                            // path below.
                            continue;
                        }
                    }

                    object target = targetObject;
                    var prop1 = targetProperty as PropertyInfo;
                    // Plain CLR properties are set through reflection; the catch retries with the
                    // object the weak reference points to.
                    try
                    {
                        prop1.SetValue(target, visibility);
                    }
                    catch (Exception)
                    {
                        var targetObject2 = targetObject.Target;
                        prop1.SetValue(targetObject2, visibility);

                    }

                }
            }

            // With no live targets left, unsubscribing frees the extension from the static event.
            if (m_TargetObjects.Count == 0)
            {
                RightManager.RightChanged -= UserRightManager_RightChanged;
                m_Initialized = false;
            }
        }

    }
}
