/*
 * Declares what a keyboard client exposes: connecting, showing and hiding the window and its
 * border, paired getters and setters for position, size, toolbar and keyboard heights, input
 * locale, state and mode, and collapse and expand notifications.
 */
using System;

namespace Obnotec.TISIS.Keyboard.Client
{
    public interface IKeyboardClient
    {
        void Connect();
        void Show();
        void Hide();
        void ShowWindowBorder();
        void HideWindowBorder();

        double GetLeft();
        double GetTop();
        double GetWidth();
        double GetHeight();
        double GetToolbarHeight();
        double GetKeyboardHeight();
        string GetInputLocale();
        ExternalInterface.EnumKeyboardState GetKeyboardState();
        ExternalInterface.EnumKeyboardMode GetKeyboardMode();

        /// <summary>
        /// Each setter pairs with the getter of the same name above it.
        /// </summary>
        void SetLeft(double _Left);
        void SetTop(double _Top);
        void SetWidth(double _Width);
        void SetHeight(double _Height);
        void SetToolbarHeight(double _ToolbarHeight);
        void SetKeyboardHeight(double _KeyboardHeight);
        void SetInputLocale(string _KeyboardCulture);
        void SetKeyboardState(ExternalInterface.EnumKeyboardState _State);
        void SetKeyboardMode(ExternalInterface.EnumKeyboardMode _Mode);

        /// <summary>
        /// Plain EventHandler carries no payload, so handlers must call the getters to read the new
        /// state.
        /// </summary>
        event EventHandler Collapsed;
        event EventHandler Expanded;
    }
}
