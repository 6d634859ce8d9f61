using System.ComponentModel;
using System.Runtime.CompilerServices;
using LanbeNor.Client.SubCam;

namespace Obnotec.TISIS.Monitoring
{
    /// <summary>
    /// One camera of a monitored machine: the camera client's subscriber of one camera stream and
    /// the id the machine gives it.
    /// </summary>
    public partial class TRICamera : INotifyPropertyChanged
    {
        private Subscriber m_Subscriber;
        private string m_SubscriberID;

        public event PropertyChangedEventHandler PropertyChanged;

        public Subscriber Subscriber
        {
            get { return m_Subscriber; }
            set { m_Subscriber = value; OnPropertyChanged(); }
        }

        public string SubscriberID
        {
            get { return m_SubscriberID; }
            set { m_SubscriberID = value; OnPropertyChanged(); }
        }

        /// <summary>Stops receiving the camera stream.</summary>
        public void Stop()
        {
            if (m_Subscriber != null)
            {
                m_Subscriber.UnSubscribe();
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
