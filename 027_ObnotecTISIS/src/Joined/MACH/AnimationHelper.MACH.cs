using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Obnotec.TISIS.Views.MonitorView.PartLibrary.PartViewer.ImageViewer
{
    /// <summary>Animates a property of an element to a value, as the image viewer fades its zoom rectangle.</summary>
    internal static class AnimationHelper
    {
        /// <summary>Animates <paramref name="_Property"/> to <paramref name="_ToValue"/> over the given seconds, then calls the handler.</summary>
        public static void StartAnimation(UIElement _Element, DependencyProperty _Property, double _ToValue, double _DurationSeconds, EventHandler _Completed)
        {
            DoubleAnimation lAnimation = new DoubleAnimation(_ToValue, new Duration(TimeSpan.FromSeconds(_DurationSeconds)));
            if (_Completed != null)
            {
                lAnimation.Completed += _Completed;
            }
            _Element.BeginAnimation(_Property, lAnimation);
        }
    }
}
