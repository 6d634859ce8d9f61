// The assistant-parameter observers the part-info pages unregister, the context
// help they open and the message box the document view asks with.
using System;
using System.Collections.Generic;
using System.Windows;
using Obnotec.TISIS.Help;

namespace Obnotec.TISIS.ISOAssistant
{
    /// <summary>Observers of the parameters of the assistants, by assistant.</summary>
    public static class ISOAssistantParameterObserver
    {
        private static readonly Dictionary<ISOAssistantBase, List<EventHandler>> s_Observers = new Dictionary<ISOAssistantBase, List<EventHandler>>();

        /// <summary>Registers an observer of the assistant's parameters.</summary>
        public static void Register(ISOAssistantBase _Assistant, EventHandler _Observer)
        {
            if (_Assistant == null || _Observer == null)
                return;
            List<EventHandler> lObservers;
            if (!s_Observers.TryGetValue(_Assistant, out lObservers))
                s_Observers[_Assistant] = lObservers = new List<EventHandler>();
            lObservers.Add(_Observer);
        }

        /// <summary>Tells the assistant's observers that a parameter changed.</summary>
        public static void Notify(ISOAssistantBase _Assistant)
        {
            List<EventHandler> lObservers;
            if (_Assistant != null && s_Observers.TryGetValue(_Assistant, out lObservers))
            {
                foreach (EventHandler lObserver in lObservers.ToArray())
                    lObserver(_Assistant, EventArgs.Empty);
            }
        }

        /// <summary>Removes every observer of the assistant.</summary>
        public static void UnregisterAll(ISOAssistantBase _Assistant)
        {
            if (_Assistant != null)
                s_Observers.Remove(_Assistant);
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>Help of a view's context.</summary>
    internal static class ContextHelp
    {
        /// <summary>Shows the help topic (<see cref="HelpManager.OpenHelp(MainViewModel, EnumHelpType, string)"/>).</summary>
        public static void OpenContextHelp(MainViewModel _MainViewModel, EnumHelpType _Type, string _Topic)
        {
            HelpManager.OpenHelp(_MainViewModel, _Type, _Topic);
        }
    }

    /// <summary>The program's message box (the system one).</summary>
    internal static class ObnotecMessageBox
    {
        public static MessageBoxResult Show(string _Text, string _Caption, MessageBoxButton _Buttons, MessageBoxImage _Image)
        {
            return MessageBox.Show(_Text, _Caption, _Buttons, _Image);
        }
    }
}
