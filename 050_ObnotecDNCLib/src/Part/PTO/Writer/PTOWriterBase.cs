/*
 * Serializes a PartFile back to PTO XML, into a file or into a string, after rewriting each
 * program's text in place. Both virtual methods make the same two edits. They replace every "(Eff.
 * …)" segment with a single space. For a positive StandDistance that is a multiple of 100, they
 * add ".0" to each occurrence of its text. These edits change the PartFile that the caller passes
 * in, not a copy.
 */
using System.Text.RegularExpressions;
using Obnotec.DNCLib.Part.Data;
using System.Xml.Serialization;
using System.Text;
using System.IO;

namespace Obnotec.DNCLib.Part.PTO.Writer
{
    public class PTOWriterBase
    {
        public virtual void WriteToFile(PartFile _File,string _FileName)
        {
            XmlSerializer _xmlSerial = new XmlSerializer(typeof(PartFile));
            // (?s) lets the dot match newlines, so a segment that spans lines is removed too. The
            // lazy .*? stops at the first ")", so in "(Eff. 80%) X (Y)" only "(Eff. 80%)" is
            // replaced.
            Regex _regEffReplace = new Regex(@"(?s)\(Eff\..*?\)");

            foreach (var _Job in _File.Jobs)
            {
                if (_Job.Programs.Count > 0)
                {
                    foreach (var _Prog in _Job.Programs)
                    {
                        _Prog.Text = _regEffReplace.Replace(_Prog.Text," ");
                        if (_Prog.StandDistance > 0)
                        {
                            // For example, 200 or 1500 qualifies and 250 does not. String.Replace
                            // then turns every "200" in the text into "200.0".
                            if (_Prog.StandDistance % 100 == 0)
                            {
                                _Prog.Text = _Prog.Text.Replace(_Prog.StandDistance.ToString(), _Prog.StandDistance.ToString() + ".0");
                            }
                        }
                    }
                }
            }

            // FileMode.Create truncates an existing file, so the file holds only the new XML.
            using (var _filstr = new FileStream(_FileName, FileMode.Create))
            {
                _xmlSerial.Serialize(_filstr, _File);
                _filstr.Flush(true); //Schreibpuffer mit Dateisystem synchronisieren
            }
        }


        /// <summary>
        /// Applies the same text edits as WriteToFile, changing the passed PartFile in the same
        /// way.
        /// </summary>
        public virtual string WriteToString(PartFile _File)
        {
            XmlSerializer _xmlSerial = new XmlSerializer(typeof(PartFile));
            Regex _regEffReplace = new Regex(@"(?s)\(Eff\..*?\)");

            foreach (var _Job in _File.Jobs)
            {
                if (_Job.Programs.Count > 0)
                {
                    foreach (var _Prog in _Job.Programs)
                    {
                        _Prog.Text = _regEffReplace.Replace(_Prog.Text, " ");
                        if (_Prog.StandDistance > 0)
                        {
                            if (_Prog.StandDistance % 100 == 0)
                            {
                                _Prog.Text = _Prog.Text.Replace(_Prog.StandDistance.ToString(), _Prog.StandDistance.ToString() + ".0");
                            }
                        }
                    }
                }
            }


            // StringWriter reports UTF-16 as its encoding, so the XML declaration in the returned
            // string says utf-16, not the encoding of any file it is later saved to.
            var builder = new StringBuilder();
            using (var sw = new StringWriter(builder))
            {
                _xmlSerial.Serialize(sw, _File);
                sw.Flush();
            }
            return builder.ToString();
        }

    }
}
