/*
 * Evaluates a WPF binding, or a property path on a given object, once, by attaching it to one
 * shared private dependency object and reading the bound value back. Both GetValue overloads use
 * that same static helper instance, so each call replaces the previous binding on it.
 */
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISIS.Common.Utils
{
    public static class BindingHelper
    {
        private class BindingEvaluator : DependencyObject
        {
            /// <summary>
            /// The attached property exists only as a target slot where a Binding can be resolved;
            /// its null default is what a read returns when nothing has been produced.
            /// </summary>
            public static readonly DependencyProperty ValueProperty =
                DependencyProperty.RegisterAttached("ValueBinding",
                    typeof(object),
                    typeof(BindingEvaluator),
                    new PropertyMetadata(null));
        }

        /// <summary>
        /// One instance serves every call; as a DependencyObject it belongs to the thread that
        /// created it.
        /// </summary>
        private static readonly BindingEvaluator mBindingEvaluationHelper = new BindingEvaluator();

        public static object GetValue(Binding _Binding)
        {
            var lBindingExpression = BindingOperations.SetBinding(mBindingEvaluationHelper,
                BindingEvaluator.ValueProperty, _Binding);
            var lValue = mBindingEvaluationHelper.GetValue(BindingEvaluator.ValueProperty);

            // Clearing after the read detaches the caller's binding from the shared helper.
            BindingOperations.ClearAllBindings(mBindingEvaluationHelper);

            return lValue;
        }

        public static object GetValue(object obj, string propertyPath)
        {
            var lBinding = new Binding(propertyPath);
            // OneTime reads the value once and does not subscribe to change notifications on the
            // source.
            lBinding.Mode = BindingMode.OneTime;
            lBinding.Source = obj;

            var lBindingExpression = BindingOperations.SetBinding(mBindingEvaluationHelper,
                BindingEvaluator.ValueProperty, lBinding);
            return mBindingEvaluationHelper.GetValue(BindingEvaluator.ValueProperty);
        }
    }
}
