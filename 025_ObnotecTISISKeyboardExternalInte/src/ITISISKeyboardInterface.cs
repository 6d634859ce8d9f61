/*
 * Defines the WCF contract for driving a keyboard window from another process: show or hide it and
 * its border, read and set its position, sizes, input locale, state and mode, and subscribe to
 * change notifications. Every getter and setter is request-reply and waits for the service; only
 * the subscription pair is one-way.
 */
using System;
using System.ServiceModel;

namespace Obnotec.TISIS.Keyboard.ExternalInterface
{
    /// <summary>
    /// CallbackContract requires a duplex-capable binding, and each client has to supply an
    /// ITISISKeyboardCallbackInterface implementation when it opens the channel.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ITISISKeyboardCallbackInterface))]
    public interface ITISISKeyboardInterface
    {
        [OperationContract]
        void Show();

        [OperationContract]
        void Hide();

        [OperationContract]
        void ShowWindowBorder();

        [OperationContract]
        void HideWindowBorder();

        [OperationContract]
        Double GetLeft();

        [OperationContract]
        Double GetTop();

        [OperationContract]
        Double GetWidth();

        [OperationContract]
        Double GetHeight();

        [OperationContract]
        Double GetToolbarHeight();

        [OperationContract]
        Double GetKeyboardHeight();

        [OperationContract]
        string GetInputLocale();

        [OperationContract]
        EnumKeyboardState GetKeyboardState();

        [OperationContract]
        EnumKeyboardMode GetKeyboardMode();

        [OperationContract]
        bool IsLastKeyboardModeInitialized();

        [OperationContract]
        void SetLeft(Double _Left);

        [OperationContract]
        void SetTop(Double _Top);

        [OperationContract]
        void SetWidth(Double _Width);

        [OperationContract]
        void SetHeight(Double _Height);

        [OperationContract]
        void SetToolbarHeight(Double _ToolbarHeight);

        [OperationContract]
        void SetKeyboardHeight(Double _KeyboardHeight);

        [OperationContract]
        void SetInputLocale(string _KeyboardCulture);

        [OperationContract]
        void SetKeyboardState(EnumKeyboardState _State);

        [OperationContract]
        void SetKeyboardDraggable(bool _Mode);

        /// <summary>
        /// Alphanumeric and Standard share the value 1, so the service receives the same mode for
        /// both.
        /// </summary>
        [OperationContract]
        void SetKeyboardMode(EnumKeyboardMode _Mode);

        [OperationContract]
        void SetLastViewKeyboardMode();

        /// <summary>
        /// Being one-way, this returns without waiting, and a failure while subscribing is not
        /// reported to the caller.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SubscribeToEvents();

        [OperationContract(IsOneWay = true)]
        void UnsubscribeFromEvents();
    }
}
