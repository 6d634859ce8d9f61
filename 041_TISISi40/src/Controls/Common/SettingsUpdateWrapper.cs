/*
 * Base for user controls that refresh chosen bindings whenever the application settings are saved.
 * The constructor listens to the Saved event of Settings.Default through a weak event manager, so
 * the settings object holds no strong reference to the control. It then lets the subclass register
 * the dependency properties to refresh. On each save, OnSettingsSaved makes every registered
 * binding on the content element and on its direct Rectangle children re-read its source value.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using TISIS.i40.Configuration;

namespace TISIS.i40.Controls.Common
{
    public abstract class SettingsUpdateWrapper : UserControl
    {
        /// <summary>
        /// The set is static, so properties registered by any instance of any subclass are
        /// refreshed for all of them. A HashSet ignores duplicates, so many constructors
        /// registering the same property leave one entry.
        /// </summary>
        private static readonly ISet<DependencyProperty> PROPERTIES_TO_UPDATE_TARGET = new HashSet<DependencyProperty>();

        public SettingsUpdateWrapper()
        {
            WeakEventManager<Settings, System.EventArgs>.AddHandler(
                Settings.Default,
                "Saved",
                SettingsSaved);

            // This runs from the base constructor, so an override executes before the subclass
            // constructor body.
            RegisterProperties();
        }

        protected virtual void RegisterProperties()
        {
        }

        protected void RegisterProperty(DependencyProperty _DependencyProperty)
        {
            PROPERTIES_TO_UPDATE_TARGET.Add(_DependencyProperty);
        }

        protected virtual void OnSettingsSaved()
        {
            FrameworkElement frameworkElement = Content as FrameworkElement;

            if (frameworkElement == null)
            {
                return;
            }

            foreach (var dependencyProperty in PROPERTIES_TO_UPDATE_TARGET)
            {
                BindingExpressionBase bindingExpressionBase = frameworkElement.GetBindingExpression(dependencyProperty);
                bindingExpressionBase?.UpdateTarget();
            }

            // Only one level of the visual tree is visited. Children that are not Rectangles
            // become null and are skipped by the null-conditional calls.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(frameworkElement); i++)
            {
                Rectangle frameworkElementChild = VisualTreeHelper.GetChild(frameworkElement, i) as Rectangle;

                foreach (var dependencyProperty in PROPERTIES_TO_UPDATE_TARGET)
                {
                    frameworkElementChild?.GetBindingExpression(dependencyProperty)?.UpdateTarget();
                }
            }
        }

        private void SettingsSaved(object _Sender, System.EventArgs _EventArgs)
        {
            OnSettingsSaved();
        }
    }
}
