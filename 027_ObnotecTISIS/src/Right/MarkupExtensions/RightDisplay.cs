/*
 * Computes a Visibility for a XAML property by comparing RightManager.GetApplicationOption(Option)
 * with VisibleWhenRightEnabled, then keeps it current. ProvideValue records each target object
 * under a weak reference with its target property, and subscribes to RightManager.RightChanged on
 * the first record. On each change, OnRenderChange recomputes the value, writes it to every live
 * target, drops collected ones and unsubscribes once none remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;


namespace Obnotec.TISIS.Right.MarkupExtensions
{
    /// <summary>
    /// Classe qui si déclare dans une element d xml
    /// a la façon d'un balisage htlm <RigthDisplay Option=ConstructionEvaluationMode>
    /// Affiche ou pas un élément selon sa valeur d'option
    /// </summary>
    [MarkupExtensionReturnType(typeof(Visibility))]
    public class RightDisplay : MarkupExtension
    {
        public RightDisplay()
        {
            collection = new Dictionary<WeakReference, object>();
        }
        public RightDisplay(string _Option) : this()//note: chainage de constructeurs
        {
            Option = _Option;
        }

        private string _option;


        /// <summary>
        /// Option TISIS accessible
        /// 
        /// <see cref="AccessRight.IsEnableOption(EnumApplicationOption)"/>
        /// </summary>
        /// <remarks>
        /// <see cref="ConstructorArgumentAttribute"/> cette attribute est nécessaire et
        /// elle doit etre en namespace "System.Windows.Markup"
        /// </remarks>
 
        [ConstructorArgument("_Option")]

        public string Option
        {
            get
            {
                return _option;
            }
            set
            {
                _option = value;
            }
        }

        private bool _IsTransaction;

        /// <summary>
        /// Visible results when the option's value equals this flag: left at its default false, an
        /// option that returns true gives Collapsed and one that returns false gives Visible.
        /// </summary>
        public bool VisibleWhenRightEnabled
        {
            get
            {
                return _IsTransaction;
            }
            set
            {
                _IsTransaction = value;
            }
        }

        bool bDocumentReady;

        /// <summary>
        /// Maps each weakly held target to its target property; WeakReference keys compare by
        /// reference, so finding a target goes through Any on Target rather than the indexer.
        /// </summary>
        private Dictionary<WeakReference, object> collection;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            IProvideValueTarget provideValueTarget = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;

            if (provideValueTarget != null)
            {

                // A target whose type's full name is exactly TransactionSummaryPage gets the
                // extension object itself instead of a Visibility, and is not registered for
                // updates.
                if (provideValueTarget.TargetObject.GetType().FullName == "TransactionSummaryPage")
                    return this;
                if (provideValueTarget.TargetObject != null)
                {
                    if (provideValueTarget.TargetProperty != null)
                    {
                        // Each target object is registered at most once per extension instance,
                        // keeping only the first property recorded for it.
                        if (!collection.Any(c => c.Key.Target == provideValueTarget.TargetObject))
                        {
                            var wr = new WeakReference(provideValueTarget.TargetObject);
                            var pp = provideValueTarget.TargetProperty;
                            collection[wr] = pp;
                            // Attaches the RightChanged handler on the first registration only,
                            // not once per target.
                            if (!bDocumentReady)
                            {
                                bDocumentReady = true;
                                RightManager.RightChanged += OnRenderChange;
                            }
                        }
                    }
                }
            }
            return RightManager.GetApplicationOption(Option) == VisibleWhenRightEnabled ? Visibility.Visible : Visibility.Collapsed;
        }

        private void OnRenderChange(object sender, EventArgs e)
        {
            OnRenderChange();
        }
        private void OnRenderChange()
        {
            // Iterates over a copy because dead entries are removed from the dictionary inside the
            // loop, which would break enumerating the dictionary itself.
            var list = collection.ToList();
            foreach (var kvp in list)
            {
                var key = kvp.Key;
                var value = kvp.Value;
                if (key.IsAlive)
                {
                    Visibility visibility;
                    visibility = RightManager.GetApplicationOption(Option) == VisibleWhenRightEnabled ? Visibility.Visible : Visibility.Collapsed;
                    if (value is DependencyProperty dependencyProperty)
                    {
                        if (key.Target is DependencyObject)
                        {
                            var dp = key.Target as DependencyObject;
                            // A target owned by another thread cannot be set directly, so the
                            // write is queued on its dispatcher at ContextIdle and happens later.
                            if (!dp.CheckAccess())
                            {
                                dp.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() => { dp.SetValue(dependencyProperty, visibility); }));
                            }
                            else
                            {
                                dp.SetValue(dependencyProperty, visibility);
                            }

                            continue;
                        }
                    }

                    try
                    {
                        var item = value as PropertyInfo;
                        item.SetValue(key.Target, visibility);
                    }
                    catch (Exception)
                    {
                        var obj = key.Target;
                        var item = value as PropertyInfo;
                        item.SetValue(obj, visibility);
                    }
                }
                else
                {
                    collection.Remove(key);
                }
            }
            // With no live targets left, the handler is detached so RightManager no longer
            // references this instance.
            if (collection.Count == 0)
            {
                RightManager.RightChanged -= OnRenderChange;
            }
        }
    }
}
