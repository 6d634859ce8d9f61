/*
 * Drawable element with visibility, hover and selection state. Intersect tests a mouse point, and
 * each paired method switches one state on or off.
 */
using ISOTracer.Data.System;

namespace ISOTracer.Drawing
{
    interface IDrawableElement : IDrawable
    {
        bool IsVisible { get; set; }
        string Name { get; set; }
        bool IsMouseHover { get; }
        bool IsSelected { get; }

        bool Intersect(Point _MousePoint);
        void Hover();
        void Unhover();
        void Select();
        void Unselect();
        void Show();
        void Hide();
    }
}
