/*
 * Holds two machine option flags, linear correction and external corrections, as data items bound
 * to ApiData option identifiers and created with TimeSpan.Zero. The properties expose these items
 * directly, and their setters swap in the object itself. The class implements
 * INotifyPropertyChanged, but its event is raised only through OnPropertyChanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System;
using TISIS.MachineBackend.Access.Data;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public class OptionsInfos : INotifyPropertyChanged
    {
        private SingleValueData<bool> SingleValueData_LinearCorrection;

        private SingleValueData<bool> SingleValueData_ExternalCorrections;

        public OptionsInfos()
        {
            SingleValueData_LinearCorrection = new SingleValueData<bool>(ApiData.ODOOPTIONLIN, TimeSpan.Zero);
            SingleValueData_ExternalCorrections = new SingleValueData<bool>(ApiData.ODOOPTIONFex, TimeSpan.Zero);
        }

        public SingleValueData<bool> LinearCorrectionsOption
        {
            // Returns the item created in the constructor unless a setter has since replaced it.
            get { return SingleValueData_LinearCorrection; }
            // Unlike MCodeInfos, this setter does not call OnPropertyChanged.
            set
            { SingleValueData_LinearCorrection = value; }
        }


        public SingleValueData<bool> ExternalCorrectionsOption
        {
            get { return SingleValueData_ExternalCorrections; }
            set
            { SingleValueData_ExternalCorrections = value; }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the event into a local keeps a handler that is removed between the null
            // check and the call from causing a null invocation.
            var _Handler = PropertyChanged;
            _Handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
