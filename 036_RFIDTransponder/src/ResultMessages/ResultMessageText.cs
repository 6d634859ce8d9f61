using RFID.Transponder.Configurations;

namespace RFID.Transponder.ResultMessages
{
    /// <summary>
    /// A reply that the reader accepted; Text is what follows its status word, e.g. the data of a
    /// block read ("OK 00112233..." gives "00112233...").
    /// </summary>
    public class ResultMessageText : ResultMessageBase
    {
        public string Text { get; private set; }

        public override void UpdateFromIAcknowledgement(string _Acknowledgement)
        {
            base.UpdateFromIAcknowledgement(_Acknowledgement);
            Text = Mfrc522.GetAcknowledgementData(_Acknowledgement);
        }
    }
}
