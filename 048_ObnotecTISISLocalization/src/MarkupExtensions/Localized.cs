/*
 * Supplies localized text to XAML properties and keeps it current when the language changes.
 * ProvideValue returns the Res value for Name and records each target object weakly, together with
 * the property it set. The first recorded target subscribes the extension to Res.LanguageChanged.
 * On that event LocaliseTargets writes the fresh value into every live target, using SetValue for
 * dependency properties or reflection for CLR properties. It drops collected targets and
 * unsubscribes once none remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;

namespace Obnotec.TISIS.Localization.MarkupExtensions
{
    [MarkupExtensionReturnType(typeof(string))]
    public class Localized : MarkupExtension
    {
        /// <summary>
        /// Every constructor chains here, so Targets is never null.
        /// </summary>
        public Localized()
        {
            this.Targets = new Dictionary<WeakReference, object>();
        }

        public Localized(string _Name) : this()
        {
            Name = _Name;
        }

        [ConstructorArgument("_Name")]
        public string Name { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            try
            {
                var provideValueTarget = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
                if (null != provideValueTarget)
                {
                    // With no Name, no lookup is done and the extension object itself is the
                    // result.
                    if (string.IsNullOrWhiteSpace(this.Name))
                    {
                        return this;
                    }
                    if (provideValueTarget.TargetObject != null)
                    {
                        if (provideValueTarget.TargetProperty != null)
                        {
                            // Each target object is recorded only once; a collected reference has
                            // a null Target and so never matches a live object.
                            if (!this.Targets.Any((t) => t.Key.Target == provideValueTarget.TargetObject))
                            {
                                var targetReference = new WeakReference(provideValueTarget.TargetObject);
                                var targetProperty = provideValueTarget.TargetProperty;
                                // In a style Setter the target object is the Setter itself, so the
                                // property stored is the one the Setter assigns rather than the
                                // one reported by the service.
                                var setter = provideValueTarget.TargetObject as Setter;
                                if (null != setter)
                                {
                                    targetProperty = setter.Property;
                                }
                                this.Targets.Add(targetReference, targetProperty);
                                // The flag keeps a single subscription however many targets are
                                // added.
                                if (!this.LanguageChangedHandlerAttached)
                                {
                                    Res.LanguageChanged += this.HandleLanguageChanged;
                                    this.LanguageChangedHandlerAttached = true;
                                }
                            }
                        }
                    }
                    // Recorded or not, each call yields the current value for Name, fetched with
                    // false as the second argument.
                    return Res.GetBindingSourceValue(this.Name, false);
                }
            }
            catch (Exception _Ex)
            {
                // Failures are logged and not rethrown; the fallback below still returns the
                // value.
                Logger.Instance.WriteExceptionToLogWithMsg("Localized.ProvideValue(serviceProvider)", _Ex);
            }
            // Also reached when no IProvideValueTarget service is available.
            return Res.GetBindingSourceValue(this.Name, false);
        }

        private void HandleLanguageChanged(object _Sender, EventArgs _E)
        {
            this.LocaliseTargets();
        }

        private void LocaliseTargets()
        {
            try
            {
                // ToList copies the entries so that dead ones can be removed from Targets inside
                // the loop.
                foreach (var target in Targets.ToList())
                {
                    var targetObject = target.Key;
                    var targetProperty = target.Value;

                    if (!targetObject.IsAlive)
                    {
                        this.Targets.Remove(targetObject);
                        continue;
                    }

                    var localizedValue = Res.GetBindingSourceValue(this.Name, false);
                    if (targetProperty is DependencyProperty && targetObject.Target is DependencyObject)
                    {
                        var dependencyObject = targetObject.Target as DependencyObject;
                        var dependencyProperty = targetProperty as DependencyProperty;
                        dependencyObject.SetValue(dependencyProperty, localizedValue);
                    }
                    else
                    {
                        // instance starts as the WeakReference key and is unwrapped to the object
                        // it points to before reflection sets the property on it.
                        object instance = targetObject;
                        if (instance is WeakReference)
                        {
                            instance = ((WeakReference)instance).Target;
                        }
                        var propertyInfo = targetProperty as PropertyInfo;
                        if (null != propertyInfo)
                        {
                            propertyInfo.SetValue(instance, localizedValue, null);
                        }
                    }
                }
                // Once every target has been collected and removed, the handler is detached and
                // the flag cleared, so a later ProvideValue subscribes again.
                if (this.Targets.Count == 0)
                {
                    Res.LanguageChanged -= this.HandleLanguageChanged;
                    this.LanguageChangedHandlerAttached = false;
                }
            }
            catch (Exception _Ex)
            {
                Logger.Instance.WriteExceptionToLogWithMsg("Localized.LocaliseTargets()", _Ex);
            }
        }

        private bool LanguageChangedHandlerAttached;

        /// <summary>
        /// Keys are weak references so recorded targets can be garbage collected; values are the
        /// DependencyProperty or PropertyInfo to update.
        /// </summary>
        private Dictionary<WeakReference, object> Targets;
    }
}
