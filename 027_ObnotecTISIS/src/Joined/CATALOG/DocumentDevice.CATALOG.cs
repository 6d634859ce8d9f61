using ISOTextEditor.Settings;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// The device a document generates for, as the library's operation editor reads it
    /// (Document.Device.GeneratorDevice.Options.EditorSettings): the ISO text editor settings of the
    /// user's edition settings.
    /// </summary>
    public class DocumentDevice
    {
        public DocumentDevice(TextEditorSettings _EditorSettings)
        {
            GeneratorDevice = new DocumentGeneratorDevice(_EditorSettings);
        }

        public DocumentGeneratorDevice GeneratorDevice { get; private set; }
    }

    public class DocumentGeneratorDevice
    {
        public DocumentGeneratorDevice(TextEditorSettings _EditorSettings)
        {
            Options = new DocumentGeneratorOptions(_EditorSettings);
        }

        public DocumentGeneratorOptions Options { get; private set; }
    }

    public class DocumentGeneratorOptions
    {
        public DocumentGeneratorOptions(TextEditorSettings _EditorSettings)
        {
            EditorSettings = _EditorSettings ?? new TextEditorSettings();
        }

        public TextEditorSettings EditorSettings { get; private set; }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The device of the document, with the editor settings of the user's edition settings.</summary>
        public DocumentDevice Device
        {
            get
            {
                MainViewModel l_Main = MainViewModel ?? MainViewModel.Instance;
                TextEditorSettings l_Settings = l_Main != null && l_Main.Settings != null && l_Main.Settings.Edition != null ? l_Main.Settings.Edition.TextEditor : null;
                return new DocumentDevice(l_Settings);
            }
        }
    }
}
