/*
 * A WPF user control that lists the parts of the machine bound to SelectedMachine and lets the
 * user add a new part with its files. The SelectedPart setter raises change notifications for
 * itself and for IsPartDetailVisible, so bindings on the detail area update together. On load, it
 * picks the machine's first part when nothing is selected or the selection is no longer among that
 * machine's parts. Both create buttons run the same dialog flow in CreateNewPart.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.IO.Packaging;
using System.Windows.Markup;
using System.Windows.Xps.Packaging;

using Obnotec.TISIS.Monitoring;

using Encryptor;
using Obnotec.TISIS.Controls.PartEditor;
using SolroTro.ServiceInterface.DataModel;
using Part = SolroTro.ServiceInterface.DataModel.Part;
using FileInfo = SolroTro.ServiceInterface.DataModel.FileInfo;
using FileReference = SolroTro.ServiceInterface.DataModel.FileReference;

namespace Obnotec.TISIS.Views.MonitorView.PartLibrary
{
   public partial class PartLibraryView : UserControl, INotifyPropertyChanged
   {
      private Part mSelectedPart;
      /// <summary>
      /// Registered to bind two-way by default, so a host binding receives values set here without
      /// declaring a mode.
      /// </summary>
      public static readonly DependencyProperty SelectedMachineProperty = DependencyProperty.Register("SelectedMachine", typeof(TRIMachine), typeof(PartLibraryView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

      public PartLibraryView() {
         this.InitializeComponent();
      }

      public Part SelectedPart {
         get {
            return this.mSelectedPart;
         }

         set {
            this.mSelectedPart = value;
            this.OnPropertyChanged("SelectedPart");
            this.OnPropertyChanged("IsPartDetailVisible");
         }
      }
      /// <summary>
      /// Has no notification of its own; it depends on the SelectedPart setter raising its name.
      /// </summary>
      public bool IsPartDetailVisible { get {
            return this.SelectedPart != null;
      } }

      public TRIMachine SelectedMachine {
         get {
            return (TRIMachine)this.GetValue(SelectedMachineProperty);
         }
         set {
            this.SetValue(SelectedMachineProperty, value);
         }
      }

      public void CreateNewPart() {
         PartController partController = new PartController();
         // ShowDialog returns bool?, so comparing with true treats both false and null as a
         // cancel.
         if (true == partController.ShowDialog())
         {
            Part part = partController.Part;
            var machine = this.SelectedMachine;
            // With no machine bound, the part entered in the dialog is dropped without any
            // message.
            if (machine != null) {
               try {
                  // The part returned by AddPart replaces the dialog's part, so the ID passed to
                  // CreateFile below comes from the created part.
                  part = machine.AddPart(part.Code, part.Desig, part.Sheet_Code, part.Comment, part.Description);
                  // Files are added only after the part exists. If one fails, the part and any
                  // files already created stay in place, and a single warning is shown.
                  foreach (PartFile file in partController.Attachments) {
                     machine.CreateFile(file.FileInfo.ToString(), file.Filename, SolroTro.ServiceInterface.DataModel.FileType.Attachment,part.ID);
                  }
                  foreach (PartFile file in partController.Forms) {
                     machine.CreateFile(file.FileInfo.ToString(), file.Filename, SolroTro.ServiceInterface.DataModel.FileType.Form,part.ID);
                  }
               } catch (Exception) {
                  this.SelectedMachine.Platform.MessageWarning("PART_CREATE_ERROR",false);
               }
            }
         }
      }

      public event PropertyChangedEventHandler PropertyChanged;
      protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) {
         if (this.PropertyChanged != null)
            this.PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
      }

      private void PartLibraryView_OnLoaded(Object _Sender, RoutedEventArgs _E) {
         if (this.SelectedMachine != null) {
            // Reselects when nothing is selected or the selection is missing from the machine's
            // current parts, for example after the bound machine changes.
            if (this.SelectedPart == null || !this.SelectedMachine.GetParts().Any(part => part == this.SelectedPart)) {
               this.SelectedPart = this.SelectedMachine.GetParts().FirstOrDefault();
               // Keeps the list's highlighted row in step with the selection. With no parts,
               // FirstOrDefault yields null, which hides the detail area.
               this.partListView.SelectedIndex = 0;
            }
         } 
      }

      private void ButtonCreatePart_OnClick(Object _Sender, RoutedEventArgs _E) {
         this.CreateNewPart();
      }

      private void ButtonNewPart_OnClick(Object _Sender, RoutedEventArgs _E) {
         this.CreateNewPart();
      }
   }
}
