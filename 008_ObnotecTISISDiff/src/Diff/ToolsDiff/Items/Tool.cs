/*
 * Represents one tool with its geometries in a change-tracked form. Built from a DNCLib Tool, it
 * copies the number, position, numbering, type and active flag. It wraps each source geometry as a
 * Geometry using the current command manager and builds an image path from the tool type. The
 * parameterless constructor yields a placeholder with IsNotNull false and an empty geometry list.
 * InitializeTrackable passes the command manager to the Geometries collection, and Clone makes a
 * copy that keeps only geometries whose IsNotNull is true.
 */
using System;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISISDiff.Diff.ToolsDiff.Items
{
    public class Tool : TrackableBase, ICloneable
    {
        /// <summary>
        /// The image path is this prefix, then the tool type's ToString value, then ".jpg".
        /// </summary>
        private const string CURRENT_IMAGE_SRC = "/Images/Tool/ToolType/";

        private int TheToolNumber = 0;
        private int TheToolPosition = 0;
        private int TheToolNumbering = 0;

        private EnumToolType TheToolType;

        private ObservableTrackableCollection<Geometry> TheGeometries;

        private string TheSourceImage = null;

        private bool TheIsNotNull = false;
        /// <summary>
        /// Set from the source tool, but, unlike the other values, changed without a notification.
        /// </summary>
        private bool TheIsActive = false;


        /// <summary>
        /// Geometries is created here, so it is never null on a placeholder.
        /// </summary>
        public Tool()
        {
            IsNotNull = false;
            this.Geometries = new ObservableTrackableCollection<Geometry>();
        }

        public Tool(Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            IsNotNull = true;
            // Geometries must exist before Copy runs, because Copy appends to it.
            this.Geometries = new ObservableTrackableCollection<Geometry>();
            // Enum ToString gives the member name, or the number when the value is not a defined
            // member.
            this.SourceImage = CURRENT_IMAGE_SRC + _Tool.ToolType.ToString() + ".jpg";
            this.Copy(_Tool);
        }

        /// <summary>
        /// Passes the same manager to this object and to the Geometries collection.
        /// </summary>
        public override void InitializeTrackable(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            Geometries.InitializeTrackable(_CommandManager);
        }

        /// <summary>
        /// Scalars go through their setters, so each one raises a notification, except IsActive.
        /// Geometries are appended to the existing list, so calling Copy twice adds the source
        /// geometries again.
        /// </summary>
        public void Copy(Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            ToolNumber = _Tool.ToolNumber;
            ToolPosition = _Tool.ToolPosition;
            ToolNumbering = _Tool.ToolNumbering;
            ToolType = _Tool.ToolType;
            IsActive = _Tool.IsActive ;
            
            foreach (var geo in _Tool.Geometries)
            {
                Geometry geometry = new Geometry(geo);
                // Each geometry gets this tool's CommandManager as it stands when Copy runs.
                geometry.InitializeTrackable(this.CommandManager);
                Geometries.Add(geometry);
            }
        }

        /// <summary>
        /// MemberwiseClone shares the other fields with the original. The geometry list is replaced
        /// with clones of the non-placeholder geometries, so placeholder geometries are dropped
        /// from the copy.
        /// </summary>
        public object Clone()
        {
            Tool clone = this.MemberwiseClone() as Tool;
            if (clone != null)
            {
                // Through the setter, the new list is initialized with the clone's manager, which
                // was copied from the original.
                clone.Geometries = new ObservableTrackableCollection<Geometry>();
                foreach (var item in Geometries)
                {
                    if(item.IsNotNull)
                    {
                        clone.Geometries.Add(item.Clone() as Geometry);
                    }
                }
 
            }
            return clone;
        }

        /// <summary>
        /// This is a plain property, so setting it raises no change notification.
        /// </summary>
        public bool IsActive 
        {
            get { return TheIsActive; }
            set { TheIsActive = value; }
        }

        public bool IsNotNull
        {
            get
            {
                return this.TheIsNotNull;
            }
            set
            {
                bool saveValue = this.TheIsNotNull;
                this.TheIsNotNull = value;
                OnPropertyChanged("IsNotNull", saveValue, value);
            }
        }

        public string SourceImage
        {
            get
            {
                return this.TheSourceImage;
            }
            set
            {
                string saveValue = this.TheSourceImage;
                this.TheSourceImage = value;
                OnPropertyChanged("SourceImage", saveValue, value);
            }
        }

        public int ToolNumber
        {
            get
            {
                return this.TheToolNumber;
            }
            set
            {
                int saveValue = this.TheToolNumber;
                this.TheToolNumber = value;
                OnPropertyChanged("ToolNumber", saveValue, value);
            }
        }

        public int ToolPosition
        {
            get
            {
                return this.TheToolPosition;
            }
            set
            {
                int saveValue = this.TheToolPosition;
                this.TheToolPosition = value;
                OnPropertyChanged("ToolPosition", saveValue, value);
            }
        }

        public int ToolNumbering
        {
            get
            {
                return this.TheToolNumbering;
            }
            set
            {
                int saveValue = this.TheToolNumbering;
                this.TheToolNumbering = value;
                OnPropertyChanged("ToolNumbering", saveValue, value);
            }
        }

        public EnumToolType ToolType
        {
            get
            {
                return this.TheToolType;
            }
            set
            {
                EnumToolType saveValue = this.TheToolType;
                this.TheToolType = value;
                OnPropertyChanged("ToolType", saveValue, value);
            }
        }

        public ObservableTrackableCollection<Geometry> Geometries
        {
            get
            {
                return this.TheGeometries;
            }
            set
            {
                ObservableTrackableCollection<Geometry> saveValue = this.TheGeometries;
                this.TheGeometries = value;
                // A null value throws a NullReferenceException here, because InitializeTrackable
                // is called on it. The new list gets this tool's current manager before the change
                // is reported.
                TheGeometries.InitializeTrackable(this.CommandManager);
                OnPropertyChanged("Geometries", saveValue, value);
            }
        }

    }
}
