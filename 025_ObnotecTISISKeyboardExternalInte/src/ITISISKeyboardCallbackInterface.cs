/*
 * Declares the one-way WCF callbacks that the keyboard service raises on subscribed clients when
 * it collapses, expands or changes layout.
 */
using System.ServiceModel;

namespace Obnotec.TISIS.Keyboard.ExternalInterface
{
    public interface ITISISKeyboardCallbackInterface
    {
        [OperationContract(IsOneWay = true)]
        void OnCollapsed();

        [OperationContract(IsOneWay = true)]
        void OnExpanded();

        [OperationContract(IsOneWay = true)]
        void OnLayoutChange();
    }
}
