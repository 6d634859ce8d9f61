using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using Obnotec.TISIS.Controls.SubProgram;
using Microsoft.Win32;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>
    /// Statische Methoden zum Arbeiten mit Unterprogrammen.
    /// </summary>
    public static class SubProgramUtils
    {
        #region private fields

        private static readonly string _SubProgramRegex = Resources.SUBPROGRAMREGEX;
        private static readonly string _SubProgramTemplate = Resources.TEMPLATE_SUBPROGRAM_DOCUMENT;
        private static readonly string _SubProgramTemplateWithoutPercent = Resources.TEMPLATE_SUBPROGRAM_DOCUMENT_ALT;

        #endregion

        #region public static methods

        /// <summary>
        /// Prüft, ob der gegebene Text in einem gültigen Isocode eines Unterprogrammes liegt. Falls dies zutrifft, wird das Unterprogramm zusammengesetzt 
        /// und der gewonnene Isocode zurückgegeben. Anschließend werden die Eigenschaften des SubProgramEditorDocuments entsprechend gesetzt.
        /// </summary>
        /// <param name="_OriginalText">Original-Text, der gültigen Isocode eines Unterprogrammes enthalten muss.</param>
        /// <param name="_SubProgramDocument">SubProgramEditorDocument-Objekt, auf welchem die Eigenschaften (Programm-Nr., Kommenatar, Pfad) gesetzt werden sollen.</param>
        /// <returns>Ergebnis, ob Isocode-Text erkannt und zurück gegeben wurde.</returns>
        public static bool ParseIsoCode(string _OriginalText, SubProgramEditorDocument _SubProgramDocument)
        {
            int number = 0;
            string comment = "";
            int channel = 0;
            string isoCode = "";
            // Document properties are changed only when parsing succeeds. On failure the document
            // keeps its old values.
            if (ParseIsoCode(_OriginalText, out number, out comment, out channel, out isoCode))
            {
                _SubProgramDocument.Number = number;
                _SubProgramDocument.Comment = comment;
                _SubProgramDocument.Channel = channel;
                _SubProgramDocument.IsoCode = isoCode;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob der gegebene Text in einem gültigen Isocode eines Unterprogrammes liegt. Falls dies zutrifft, wird das Unterprogramm zusammengesetzt 
        /// und der gewonnene Isocode zurückgegeben.
        /// </summary>
        /// <param name="_OriginalText">Original-Text, der gültigen Isocode eines Unterprogrammes enthalten muss.</param>
        /// <param name="_Number">Programm-Nr. (out-Parameter)</param>
        /// <param name="_Comment">Kommenatar (out-Parameter)</param>
        /// <param name="_Channel">Pfad (out-Parameter)</param>
        /// <param name="_IsoCode">Isocode des Unterprogrammes (out-Parameter)</param>
        /// <returns>Ergebnis, ob Isocode-Text erkannt und zurück gegeben wurde.</returns>
        public static bool ParseIsoCode(string _OriginalText, out int _Number, out string _Comment, out int _Channel, out string _IsoCode)
        {
            // Singleline lets '.' match line breaks, so the code group can span the whole
            // multi-line program body.
            Match match = Regex.Match(_OriginalText, _SubProgramRegex, RegexOptions.Singleline);
            if (match.Success)
            {
                // int.Parse throws if group 1 is not a valid int or overflows. Only the regex
                // resource limits what this group can hold.
                _Number = int.Parse(match.Groups[1].Value);
                _Comment = match.Groups[2].Value;
                // The channel group is upper-cased and only its first character is used, so "b"
                // and "B" both give channel 2. An empty group would throw here, not return false.
                _Channel = ConvertToChannelNumber(match.Groups[3].Value.ToUpper()[0]);
                _IsoCode = match.Groups[4].Value;
                return true;
            }
            else
            {
                // The out values are reset on failure so callers never see partial results from a
                // failed match.
                _Number = 0;
                _Comment = "";
                _Channel = 0;
                _IsoCode = "";
                return false;
            }
        }

        /// <summary>
        /// Öffnet das Dialogfenster zum Duplizieren von Unterprogrammen.
        /// </summary>
        /// <param name="_Filename">Bisheriger Dateiname (Duplikat wird im gleichen Verzeichnis erstellt).</param>
        public static void DuplicateSubProgram(string _Filename)
        {
            string content = File.ReadAllText(_Filename, Encoding.GetEncoding(1252));
            SubProgramEditorDocument subProgramDocument = new SubProgramEditorDocument();
            // The parse result is ignored. If the text does not match, the dialog opens with the
            // document's default values.
            SubProgramUtils.ParseIsoCode(content, subProgramDocument);

            Obnotec.TISIS.Controls.SubProgram.DuplicateSubProgram dialog = new Obnotec.TISIS.Controls.SubProgram.DuplicateSubProgram();

            dialog.SubProgramNr = subProgramDocument.Number;
            dialog.Comment = subProgramDocument.Comment;
            dialog.Channel = subProgramDocument.Channel;
            dialog.IsoCode = subProgramDocument.IsoCode;

            if (dialog.ShowDialog() == true)
            {
                // The suggested name is "<channel> <number>" in digits, for example "1 42". The
                // channel is not shown as a letter here.
                var fileName = dialog.Channel.ToString() + " " + dialog.SubProgramNr.ToString();
                string path = Path.GetDirectoryName(_Filename);
                var saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = FilterProvider.SubProgramOdFilePath;
                saveFileDialog.InitialDirectory = path;
                saveFileDialog.FileName = fileName;
                bool? res = saveFileDialog.ShowDialog();
                if (res == true)
                {
                    // The duplicate is written without percent signs around the code body.
                    string isoCode = FormatIsoCode(dialog.SubProgramNr, dialog.Comment, dialog.Channel, dialog.IsoCode, false);
                    File.WriteAllText(saveFileDialog.FileName, isoCode, Encoding.GetEncoding(1252));
                }
            }
        }

        /// <summary>
        /// Erstellt ein neues Unterprogramm und gibt dessen Dateipfad zurück.
        /// </summary>
        /// <param name="_MacroPath">Pfad, in welchem das neue Unterprogramm erstellt werden soll!</param>
        public static string CreateNewSubProgram(string _MacroPath)
        {
            if (!Directory.Exists(_MacroPath))
            {
                Directory.CreateDirectory(_MacroPath);
            }

            // create dialog to ask for parameters
            var dialog = new CreateSubProgramWindow();

            bool? result = dialog.ShowDialog();
            if (result == true)
            {
                string subProgramName = dialog.Channel.ToString() + " " + dialog.ProgramNr.ToString();

                bool Predicate(string _Filename)
                {
                    string text = Path.GetFileName(_Filename);
                    // The file name must start with "<channel> <number>" followed by a space or the
                    // extension. Only the first hit across all subfolders is considered.
                    return text.StartsWith(subProgramName + " ", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(text, subProgramName + ".ISO_OD", StringComparison.OrdinalIgnoreCase);
                }

                // The whole tree below the macro path is searched, while the new file is always
                // created in the top folder.
                string backupFile = Directory.GetFiles(_MacroPath, "*.ISO_OD", SearchOption.AllDirectories).FirstOrDefault(Predicate);
                if (backupFile != null)
                {
                    if (MessageBox.Show(string.Format(Resources.TEXT_SUBPROGRAM_CREATION_EXITS_ANOTHER_BACKUP_DATA, dialog.ProgramNr, dialog.Channel), "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        // Returning null means nothing was created, the same as cancelling the
                        // dialog.
                        return null;
                    }
                    // The existing file is deleted before the new one is written. If creation then
                    // fails, neither file exists.
                    File.Delete(backupFile);
                }

                // The file name becomes "<channel> <number>[ <comment>].ISO_OD", for example "1 42
                // Drill.ISO_OD". The comment is taken unchanged, so characters invalid in file
                // names make Path.Combine or the write throw.
                string destinationFileName = subProgramName;

                if (!String.IsNullOrWhiteSpace(dialog.Comment))
                {
                    destinationFileName += $" {dialog.Comment}";
                }

                destinationFileName += ".ISO_OD";
                string destinationPath = Path.Combine(_MacroPath, destinationFileName);

                CreateEmpty(destinationPath, dialog.ProgramNr, dialog.Comment, dialog.Channel);

                return destinationPath;
            }

            return null;
        }

        /// <summary>
        /// Sucht alle gültigen Isocode-Dateien eines Unterprogrammes im gegebenen Pfad und gibt diese in einem Dictionary zurück.
        /// </summary>
        /// <param name="_MacroPath">Pfad, in welchem die Isocode-Datein von Unterprogrammen gesucht werden sollen.</param>
        /// <returns>Dictionary, welches als Schlüssel die Programm-Nr. enthält. Die Werte sind tupel (int,string) der Kanalnummer und des Isocodes des Unterprogrammes.</returns>
        public static Dictionary<int, List<System.Tuple<int,string>>> InitializeSubPrograms(string _MacroPath)
        {
            var subPrograms = new Dictionary<int, List<System.Tuple<int, string>>>();

            if (!Directory.Exists(_MacroPath))
            {
                // ASSERTION: Verzeichnis muss bereits exisitieren
                return subPrograms;
            }

            string[] filepaths = Array.Empty<string>();

            try
            {
                filepaths = Directory.GetFiles(_MacroPath, "*.ISO_OD", SearchOption.AllDirectories);
            }
            catch (Exception ex)
            {
                // If the folder cannot be enumerated, an empty dictionary is returned rather than
                // a partial one.
                EM.EventLog.EventLogger.Instance.LogException(ex, 0, EventLogEntryType.Error, 0);
                return subPrograms;
            }

            foreach (string filepath in filepaths)
            {
                try
                {
                    // This read uses the default UTF-8 detection, not code page 1252 as in
                    // DuplicateSubProgram.
                    string file = File.ReadAllText(filepath);

                    int number = 0;
                    string comment = "";
                    int channel = 0;
                    string isoCode = "";
                    // Files whose text does not match the subprogram pattern are silently ignored.
                    if (!ParseIsoCode(file, out number, out comment, out channel, out isoCode))
                        continue;

                    // -> ok, add subprogran into dictionary

                    if (!subPrograms.ContainsKey(number))
                        subPrograms.Add(number, new List<System.Tuple<int, string>>());

                    // Several files may share one program number, for example one per channel, so
                    // each number keeps a list of (channel, code) entries.
                    subPrograms[number].Add(new System.Tuple<int,string>(channel, isoCode));

                }
                catch (Exception ex)
                {
                    EM.EventLog.EventLogger.Instance.LogException(ex, 0, EventLogEntryType.Error, 0);
                    // A file that cannot be read or parsed is logged and skipped, so one bad file
                    // does not stop the scan.
                    continue; // read as much files as is possible
                }
            }


            // return all subprogram-files
            return subPrograms;
        }

        /// <summary>
        /// Erstellt eine leere Isocode-Datei mit den gegebenen Parametern
        /// </summary>
        /// <param name="_Filename">Dateiname der zu erstellenden Datei</param>
        /// <param name="_Number">Programm-Nr.</param>
        /// <param name="_Comment">Kommentar</param>
        /// <param name="_Path">Pfad</param>
        public static void CreateEmpty(string _Filename, int _Number, string _Comment, int _Path)
        {
            using (var stream = new System.IO.FileStream(_Filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
            {
                // Only the header is written, with an empty code body, using the template without
                // percent signs.
                string content = SubProgramUtils.FormatIsoCode(_Number, _Comment, _Path, "", false);
                // This writes code page 1252, the same encoding duplication reads and writes.
                byte[] contentArray = Encoding.GetEncoding(1252).GetBytes(content);
                stream.Write(contentArray, 0, contentArray.Length);
            }
        }

        /// <summary>
        /// Formatiert einen Isocode eines Unterprogrammes zusammen mit der Programm-Nr, Kommenatar und Pfad,
        /// um den kompletten Isocode einer Datei zu erhalten.
        /// </summary>
        /// <param name="_Number">Programm-Nr.</param>
        /// <param name="_Comment">Kommentar</param>
        /// <param name="_Path">Pfad</param>
        /// <param name="_IsoCode">Isocode</param>
        /// <param name="_WithPercent">Bool, ob die Prozentzeichen um den Isocode gesetzt werden sollen.</param>
        /// <returns>Formartieren Isocode des Unterprogrammes</returns>
        public static string FormatIsoCode(int _Number, string _Comment, int _Path, string _IsoCode, bool _WithPercent = true)
        {
            if (_WithPercent)
                return String.Format(_SubProgramTemplate, _Number, _Comment, ConvertToChannelLetter(_Path), 
                                     _IsoCode.Replace("%", ""));
            else
                return String.Format(_SubProgramTemplateWithoutPercent, _Number, _Comment, ConvertToChannelLetter(_Path), 
                                     _IsoCode.Replace("%", ""));
        }

        /// <summary>
        /// Interpretiert einen int als Pfadnummer und gibt diese als char zurück.
        /// </summary>
        /// <param name="_Path">Kanalnummer</param>
        /// <returns>Kanalbuchstabe</returns>
        public static char ConvertToChannelLetter(int _Path)
        {
            // Channel numbers map onto upper-case letters by offset 64: 1 gives 'A', 2 gives 'B'.
            // Zero gives '@', and no range check is made here.
            return (char)(_Path + 64);
        }

        /// <summary>
        /// Interpretiert einen char als Pfadbuchstabe und gibt diese als Digit zurück.
        /// </summary>
        /// <param name="_Path">Kanalbuchstabe</param>
        /// <returns>Kanalnummer</returns>
        public static int ConvertToChannelNumber(char _Path)
        {
            // Inverse of ConvertToChannelLetter: 'A' (65) gives 1, 'B' gives 2. Callers pass the
            // letter upper-cased, so a lower-case letter would not map to the same number.
            return _Path - 64;
        }

        #endregion
    }
}
