// Missing template chooser of the new-part dialog (NewPartWindow, x:Name partTemplateSelector), written
// from its callers: it offers the machine subtypes the window's filter lets through, the unit (fixed
// by the window when a part file is imported), the ISO type, lathe-inline and macro options, and the
// part templates that PartTemplateManager finds for the chosen subtype and unit.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Templates;

namespace Obnotec.TISIS.Controls.NewPartAssistant
{
    public class PartTemplateSelector : UserControl, INotifyPropertyChanged
    {
        private readonly ComboBox m_MachineSubtypes = new ComboBox();
        private readonly CheckBox m_Imperial = new CheckBox { Content = "Imperial" };
        private readonly CheckBox m_IsoCType = new CheckBox { Content = "ISO", IsChecked = true };
        private readonly CheckBox m_LatheInline = new CheckBox { Content = "Lathe inline" };
        private readonly CheckBox m_MachineMacro = new CheckBox { Content = "Macro" };
        private readonly ListBox m_Templates = new ListBox { DisplayMemberPath = nameof(PartTemplate.Name) };

        public PartTemplateSelector()
        {
            StackPanel options = new StackPanel();
            options.Children.Add(m_MachineSubtypes);
            options.Children.Add(m_Imperial);
            options.Children.Add(m_IsoCType);
            options.Children.Add(m_LatheInline);
            options.Children.Add(m_MachineMacro);
            DockPanel.SetDock(options, Dock.Top);
            DockPanel panel = new DockPanel();
            panel.Children.Add(options);
            panel.Children.Add(m_Templates);
            Content = panel;

            m_MachineSubtypes.SelectionChanged += (_Sender, _E) => RefreshTemplates(nameof(SelectedMachineSubType));
            m_Imperial.Click += (_Sender, _E) => RefreshTemplates(nameof(IsImperial));
            m_IsoCType.Click += (_Sender, _E) => OnPropertyChanged(nameof(IsIsoCType));
            m_LatheInline.Click += (_Sender, _E) => OnPropertyChanged(nameof(IsLatheInlineChecked));
            m_MachineMacro.Click += (_Sender, _E) => OnPropertyChanged(nameof(IsMachineMacroEnabled));
            m_Templates.SelectionChanged += (_Sender, _E) => OnPropertyChanged(nameof(SelectedTemplate));
            Loaded += (_Sender, _E) => Fill();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public EnumMachineSubtype? SelectedMachineSubType => m_MachineSubtypes.SelectedItem as EnumMachineSubtype?;

        public bool IsImperial => m_Imperial.IsChecked == true;

        public bool IsIsoCType => m_IsoCType.IsChecked == true;

        public bool? IsLatheInlineChecked => m_LatheInline.IsChecked;

        public bool? IsMachineMacroEnabled => m_MachineMacro.IsChecked;

        public PartTemplate SelectedTemplate => m_Templates.SelectedItem as PartTemplate;

        public bool IsLANBENORProject => SelectedTemplate?.IsLANBENORProject == true;

        public bool IsLANBENORAvailable => m_Templates.Items.OfType<PartTemplate>().Any(_Template => _Template.IsLANBENORProject);

        public bool HasMultiIsoLanguage => m_Templates.Items.OfType<PartTemplate>().Select(_Template => _Template.LCID).Distinct().Count() > 1;

        private NewPartWindow Window => DataContext as NewPartWindow;

        private void Fill()
        {
            NewPartWindow window = Window;
            if (window == null)
            {
                return;
            }

            m_MachineSubtypes.ItemsSource = Enum.GetValues(typeof(EnumMachineSubtype)).Cast<EnumMachineSubtype>()
                .Where(_Subtype => _Subtype != EnumMachineSubtype.None && window.MachineSubTypeFilter(_Subtype)).ToList();
            if (window.FixedUnit.HasValue)
            {
                m_Imperial.IsChecked = window.FixedUnit.Value == EnumUnit.INCH;
                m_Imperial.IsEnabled = false;
            }
            m_IsoCType.IsEnabled = window.AllowMasterCam;
            m_MachineSubtypes.SelectedIndex = 0;
        }

        private void RefreshTemplates(string _PropertyName)
        {
            NewPartWindow window = Window;
            EnumMachineSubtype? subtype = SelectedMachineSubType;
            IEnumerable<PartTemplate> templates = Enumerable.Empty<PartTemplate>();
            if (window?.MainViewModel != null && subtype.HasValue)
            {
                templates = new PartTemplateManager(window.MainViewModel)
                    .GetTemplates(subtype.Value, IsImperial ? EnumUnit.INCH : EnumUnit.MM)
                    .OrderBy(_Template => _Template.Position);
            }
            m_Templates.ItemsSource = templates.ToList();
            m_Templates.SelectedIndex = 0;
            OnPropertyChanged(_PropertyName);
        }

        private void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
