namespace Obnotec.TISIS.Right
{
    /// <summary>
    /// RightManager reads and sets an option's state as Value; the class keeps it as IsOptionActive.
    /// The change notification is raised through Notify for the holder the setters call.
    /// </summary>
    public partial class ApplicationOption
    {
        public bool Value
        {
            get { return IsOptionActive; }
            set { IsOptionActive = value; }
        }

        internal void Notify(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }
    }
}
