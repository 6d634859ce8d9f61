/*
 * Carries an error about a Program together with a list of detail strings, and turns them into the
 * overridden ErrorMessage and ErrorDetails. Both backing properties are plain and start unset, so
 * Program and ErrorDetailMessages must be assigned before either override is read. The part or
 * pallet wording in the message follows _programCharacteristics.IsPartProgram.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.ProgramingError
{
    public partial class SuccessionGraphError : ProgramingErrorBase
    {
        #region attribut(s)

        /// <summary>
        /// _program
        /// </summary>
        private Program _program;

        /// <summary>
        /// _errorDetailMessages
        /// </summary>
        private List<String> _errorDetailMessages;

        #endregion

        #region constructeur(s)

        /// <summary>
        /// SuccessionGraphError
        /// </summary>
        public SuccessionGraphError()
            : base()
        { 
        }

        #endregion

        #region propriete(s)

        /// <summary>
        /// Gets or sets the Program.
        /// </summary>
        public Program Program
        {
            get { return this._program; }
            set { this._program = value; }
        }

        /// <summary>
        /// Gets or sets the ErrorDetailMessages.
        /// </summary>
        public List<string> ErrorDetailMessages
        {
            get { return this._errorDetailMessages; }
            set { this._errorDetailMessages = value; }
        }

        #endregion

        #region méthode(s)

        /// <summary>
        /// Gets the ErrorMessage.
        /// </summary>
        public override string ErrorMessage
        {
            get
            {
                // The first format argument is the enum member name, "PartProgram" when
                // IsPartProgram is true and "PalletProgram" otherwise, and the second is
                // Program.Name. A null Program throws here.
                return String.Format(TISIS.Localization.Resources.messageErrorProgramFormat,
                    (this._programCharacteristics.IsPartProgram == true)
                    ? DataUI.Model.CommandMode.PartProgram.ToString() : DataUI.Model.CommandMode.PalletProgram.ToString(), this.Program.Name);
            }
        }

        /// <summary>
        /// Gets the ErrorDetails.
        /// </summary>
        public override ObservableCollection<ErrorDetail> ErrorDetails
        {
            get
            {
                // A new collection is built on every read, with one ErrorDetail per message in
                // list order, so changes to it are not kept. An empty list gives an empty
                // collection, and a null list throws in the foreach.
                ObservableCollection<ErrorDetail> errorDetails = new ObservableCollection<ErrorDetail>();

                foreach (String item in this._errorDetailMessages)
                {
                    errorDetails.Add(new ErrorDetail() { ErrorDetailMessage = item });
                }

                return errorDetails;
            }  
        }
        #endregion
    }
}
