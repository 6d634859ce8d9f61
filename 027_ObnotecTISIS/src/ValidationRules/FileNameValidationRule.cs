/*
 * Checks a proposed file or directory name through a chain of tests, and the first failing test
 * returns its error. The name must not be blank, must fit MaxLength when that is set, and must
 * avoid path and wildcard characters. If OldPath holds a path, the new name is placed in the same
 * folder as the old item, and it fails if a file or directory already exists there. IsDirectory
 * decides how that folder is found and whether the document extension is added.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Controls;

namespace Obnotec.TISIS.ValidationRules
{
    public class FileNameValidationRule : ValidationRule
    {
        private StringDependency _OldPath;
        private BooleanDependency _IsDirectory;
        private int _MaxLength;

        public FileNameValidationRule()
            : base()
        {

        }

        public StringDependency OldPath
        {
            get
            {
                return this._OldPath;
            }
            set
            {
                this._OldPath = value;
            }
        }

        public BooleanDependency IsDirectory
        {
            get
            {
                return this._IsDirectory;
            }
            set
            {
                this._IsDirectory = value;
            }
        }

        public int MaxLength
        {
            get
            {
                return this._MaxLength;
            }
            set
            {
                this._MaxLength = value;
            }
        }

        public override ValidationResult Validate(object _Value, CultureInfo _CultureInfo)
        {
            // A null, empty or whitespace-only value fails before any other check.
            if(_Value == null || String.IsNullOrWhiteSpace(_Value.ToString()))
            {
                return new ValidationResult(false, Obnotec.TISIS.Base.Properties.Resources.ValidationRuleErrorNoValue);
            }

            // A MaxLength of 0 or less turns the length check off. For example, with MaxLength 8
            // the nine-character "report123" fails, and the message shows 8.
            if(this.MaxLength > 0)
            {
                if(_Value.ToString().Length > this.MaxLength)
                {
                    return new ValidationResult(false, String.Format(Obnotec.TISIS.Base.Properties.Resources.ValidationRuleErrorMaximumCount, this.MaxLength));
                }
            }

            char[] InvalidChars = { '\\', '/', ':', '*', '?', '<', '>', '|' };
            // The check compares the distinct characters of the name with the set above, so one
            // forbidden character anywhere, such as "a:b", is enough to fail.
            if(InvalidChars.Intersect(_Value.ToString().ToList()).Any())
            {
                return new ValidationResult(false, Obnotec.TISIS.Base.Properties.Resources.ValidationRuleErrorNoValidSign);
            }

            // The existence check runs only when OldPath is set and its value is not blank.
            // IsDirectory must then be non-null, because its Value is read.
            if(this.OldPath != null)
            {
                if(!String.IsNullOrWhiteSpace(this.OldPath.Value))
                {
                    String Path = null;
                    if(this.IsDirectory.Value)
                    {
                        // For a directory, the new name goes beside the old one, so "C:\data\old"
                        // gives the parent "C:\data".
                        Path = System.IO.Path.GetDirectoryName(this.OldPath.Value);
                    }
                    else
                    {
                        Char[] SeparatorChars = { System.IO.Path.DirectorySeparatorChar };
                        // For a file, the folder is the text before the last directory separator,
                        // so "C:\data\plan.x" gives "C:\data".
                        Path = this.OldPath.Value.Substring(0, this.OldPath.Value.LastIndexOfAny(SeparatorChars));
                    }
                    String NewPathString = _Value.ToString();
                    if(!this.IsDirectory.Value)
                    {
                        // Only file names get the document extension, so the existence check looks
                        // for the name the file would actually be saved under.
                        NewPathString = NewPathString + Obnotec.TISIS.Document.WorkProgramDocument.FILE_EXTENSION;
                    }
                    String NewPath = System.IO.Path.Combine(Path, NewPathString);
                    // A clash with either an existing file or an existing directory of that name
                    // counts as taken.
                    if(File.Exists(NewPath) || Directory.Exists(NewPath))
                    {
                        return new ValidationResult(false, Obnotec.TISIS.Base.Properties.Resources.ValidationRuleErrorFileAlreadyExists);
                    }
                }
            }
            return ValidationResult.ValidResult;
        }
    }
}
