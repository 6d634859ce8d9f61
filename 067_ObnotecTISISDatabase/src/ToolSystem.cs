namespace Obnotec.TISIS.Database
{
    using System;
    using System.Collections.Generic;
    using System.Collections;

    /// <summary>
    /// Classe che implementa un sistema utensile
    /// </summary>
    public class ToolSystem : ICloneable
    {
        private int _Identifier;
        private string _Description;
        private int _DisplayGroup;
        private int _DisplayPosition;
        private string _ImagePath;
        private int _PathNumber;
        private int _DefaultPresetterXFormulaNumber;
        private int _DefaultPresetterYFormulaNumber;
        private int _DefaultPresetterZFormulaNumber;
        private IList<Position> _Positions;
        private EnumToolSystemType _Type;
        private bool _Turret;
        private string _RotaryAxisUsualNameTurret;
        private int _FirstPosition;
        private int _NumberPosition;
        private bool _AlwaysVisible;

        /// <summary>
        /// Instantiate the object.
        /// </summary>
        public ToolSystem()
        {
            // Defaults: empty description and turret axis name, an empty position list, Feed type,
            // no turret, zero first position and count, not always visible. ImagePath stays null
            // until set.
            this._Description = string.Empty;
            // Clone relies on this list existing, since it adds the copied positions straight into
            // it.
            this._Positions = new List<Position>();
            this._Type = EnumToolSystemType.Feed;
            this._Turret = false;
            this._RotaryAxisUsualNameTurret = "";
            this._FirstPosition = 0;
            this._NumberPosition = 0;
            this._AlwaysVisible = false;
        }

        /// <summary>
        /// Ottiene o imposta il valore della proprietà Identifier per identificare l'utensile
        /// </summary>
        public int Identifier
        {
            get
            {
                return _Identifier;
            }
            set
            {
                this._Identifier = value;
            }
        }

        /// <summary>
        /// Ottiene o imposta il valore della proprietà Description per la descrizione utensile
        /// </summary>
        public string Description
        {
            get { return this._Description; }
            set { this._Description = value; }
        }

        /// <summary>
        /// Ottiene o imposta il valore della proprietà DisplayGroup per il gruppo di appartenenza
        /// </summary>
        public int DisplayGroup
        {
            get { return this._DisplayGroup; }
            set { this._DisplayGroup = value; }
        }

        /// <summary>
        /// Ottiene o imposta il valore della proprietà DisplayPosition per la posizione sul display
        /// </summary>
        public int DisplayPosition
        {
            get { return this._DisplayPosition; }
            set { this._DisplayPosition = value; }
        }

        /// <summary>
        /// Ottiene o imposta il valore della proprietà ImagePath per il percorso dell'immagine
        /// </summary>
        public string ImagePath
        {
            get { return this._ImagePath; }
            set { this._ImagePath = value; }
        }

        /// <summary>
        /// Ottiene o imposta il numero del percorso utensile
        /// </summary>
        public int PathNumber
        {
            get { return _PathNumber; }
            set { _PathNumber = value; }
        }

        /// <summary>
        /// Ottiene o imposta il numero di formula presetter X di default
        /// </summary>
        public int DefaultPresetterXFormulaNumber
        {
            get { return _DefaultPresetterXFormulaNumber; }
            set { _DefaultPresetterXFormulaNumber = value; }
        }

        /// <summary>
        /// Ottiene o imposta il numero di formula presetter Y di default
        /// </summary>
        public int DefaultPresetterYFormulaNumber
        {
            get { return _DefaultPresetterYFormulaNumber; }
            set { _DefaultPresetterYFormulaNumber = value; }
        }

        /// <summary>
        /// Ottiene o imposta il numero di formula presetter Z di default
        /// </summary>
        public int DefaultPresetterZFormulaNumber
        {
            get { return _DefaultPresetterZFormulaNumber; }
            set { _DefaultPresetterZFormulaNumber = value; }
        }

        public IList<Position> Positions
        {
            get { return this._Positions; }
            // Replaces the whole list reference; the caller's list is stored as given, and a null
            // here makes Clone fail when it iterates.
            set { this._Positions = value; }
        }

        /// <summary>
        /// Ottiene o imposta il valore della proprietà Type sul tipo di utensile
        /// </summary>
        public EnumToolSystemType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public bool Turret
        {
            get { return this._Turret; }
            set { this._Turret = value; }
        }

        public string RotaryAxisUsualNameTurret
        {
            get { return this._RotaryAxisUsualNameTurret; }
            set { this._RotaryAxisUsualNameTurret = value; }
        }

        public int FirstPosition
        {
            get { return this._FirstPosition; }
            set { this._FirstPosition = value; }
        }

        public int NumberPosition
        {
            get { return this._NumberPosition; }
            set { this._NumberPosition = value; }
        }

        public bool AlwaysVisible
        {
            get { return this._AlwaysVisible; }
            set { this._AlwaysVisible = value; }
        }

        /// <summary>
        /// Clona l'oggetto corrente
        /// </summary>
        /// <returns>Restituisce l'oggetto clonato</returns>
        public object Clone()
        {
            // Builds a new tool system field by field; the new instance starts with its own empty
            // Positions list from the constructor, so positions are added rather than shared.
            ToolSystem toolSystem = new ToolSystem();
            // Identifier is copied as is, so the clone and the source share the same identifier
            // until the caller assigns a new one.
            toolSystem.Identifier = Identifier;
            toolSystem.Description = Description;
            toolSystem.DisplayGroup = DisplayGroup;
            toolSystem.DisplayPosition = DisplayPosition;
            toolSystem.ImagePath = ImagePath;
            toolSystem.PathNumber = PathNumber;
            toolSystem.DefaultPresetterXFormulaNumber = DefaultPresetterXFormulaNumber;
            toolSystem.DefaultPresetterYFormulaNumber = DefaultPresetterYFormulaNumber;
            toolSystem.DefaultPresetterZFormulaNumber = DefaultPresetterZFormulaNumber;
            // Each position is cloned and re-pointed at the copy, so editing or removing a
            // position on the clone leaves the source tool system and its positions untouched.
            // Throws if Positions has been set to null.
            foreach (Position position in this.Positions)
            {
                Position posClone = (Position)position.Clone();
                // Without this the cloned position would still refer to the source tool system,
                // and navigating from a copied position back to its owner would reach the wrong
                // object.
                posClone.ToolSystem = toolSystem;
                toolSystem.Positions.Add(posClone);
            }
            // Type, turret settings and visibility are copied after the positions; the order does
            // not matter because the position clones do not read these values during copying.
            toolSystem.Type = this.Type;
            toolSystem.Turret = this.Turret;
            toolSystem.RotaryAxisUsualNameTurret = this.RotaryAxisUsualNameTurret;
            toolSystem.FirstPosition = this.FirstPosition;
            toolSystem.NumberPosition = this.NumberPosition;
            toolSystem.AlwaysVisible = this.AlwaysVisible;

            return toolSystem;
        }
    }
}
