/*
 * Holds one tool geometry (X, Y, Z, radius, quadrant, geometry number, fourth value and comment)
 * copied from a DNCLib Geometry, with each setter reporting the old and new value through
 * OnPropertyChanged. The parameterless constructor makes a placeholder with IsNotNull false and an
 * empty comment. The other constructor sets IsNotNull true, builds an image path from the quadrant
 * and then copies the values. It holds no collections, unlike Article and Tool, so Clone is a
 * plain MemberwiseClone.
 */
using System;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISISDiff.Diff.ToolsDiff.Items
{
    public class Geometry : TrackableBase, ICloneable
    {
        /// <summary>
        /// The image path is this prefix, then the quadrant number, then ".jpg".
        /// </summary>
        private const string CURRENT_IMAGE_SRC = "/Images/Tool/Quadrant/";

        private int TheGeometryNumber = 0;

        private double TheX = 0.0;
        private double TheY = 0.0;
        private double TheZ = 0.0;
        private double TheRadius = 0.0;
        private double TheFourthGeometry = 0.0;

        private int TheQuadrant = 0;

        private string TheComment = null;

        private string TheSourceImage = null;

        /// <summary>
        /// False marks a placeholder, and Tool.Clone skips any geometry whose flag is false.
        /// </summary>
        private bool TheIsNotNull = false;

        /// <summary>
        /// As a placeholder, every number stays 0, and Comment is an empty string rather than null.
        /// </summary>
        public Geometry()
        {
            IsNotNull = false;
            this.Comment = "";
        }

        public Geometry(Obnotec.DNCLib.Part.Data.Geometry _Geometry)
        {
            IsNotNull = true;
            this.Comment = "";
            // For quadrant 3, this yields "/Images/Tool/Quadrant/3.jpg". The path is read from the
            // source, before ToBusinessObject sets Quadrant on this object.
            this.SourceImage = CURRENT_IMAGE_SRC+ _Geometry.Quadrant.ToString() + ".jpg";
            ToBusinessObject(_Geometry);
        }

        /// <summary>
        /// Copies each value through its setter, so each one raises a change notification. Comment
        /// is overwritten with the source comment, replacing the empty string the constructor set
        /// just before.
        /// </summary>
        private void ToBusinessObject(Obnotec.DNCLib.Part.Data.Geometry geometry)
        {
            this.X = geometry.X;
            this.Y = geometry.Y;
            this.Z = geometry.Z;
            this.Quadrant = geometry.Quadrant;
            this.Radius = geometry.Radius;
            this.Comment = geometry.Comment;
            this.GeometryNumber = geometry.GeometryNumber;
            this.FourthGeometry = geometry.FourthGeometry;
        }

        /// <summary>
        /// The fields declared here are numbers, strings or a bool, so the shallow copy already
        /// holds its own values. Any reference fields of TrackableBase point to the same objects as
        /// in the original.
        /// </summary>
        public object Clone()
        {
            Geometry clone = this.MemberwiseClone() as Geometry;
            return clone;
        }


        public bool IsNotNull
        {
            get
            {
                return this.TheIsNotNull;
            }
            set
            {
                // Every setter in this class keeps the previous value and passes it, with the new
                // one, to OnPropertyChanged.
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


        /// <summary>
        /// X, Y, Z, Radius and FourthGeometry default to 0.0 and take the source values unchanged.
        /// </summary>
        public double X
        {
            get
            {
                return this.TheX;
            }
            set
            {
                double saveValue = this.TheX;
                this.TheX = value;
                OnPropertyChanged("X", saveValue, value);
            }
        }

        public double Y
        {
            get
            {
                return this.TheY;
            }
            set
            {
                double saveValue = this.TheY;
                this.TheY = value;
                OnPropertyChanged("Y", saveValue, value);
            }
        }

        public double Z
        {
            get
            {
                return this.TheZ;
            }
            set
            {
                double saveValue = this.TheZ;
                this.TheZ = value;
                OnPropertyChanged("Z", saveValue, value);
            }
        }

        public double Radius
        {
            get
            {
                return this.TheRadius;
            }
            set
            {
                double saveValue = this.TheRadius;
                this.TheRadius = value;
                OnPropertyChanged("Radius", saveValue, value);
            }
        }

        /// <summary>
        /// Only the copying constructor uses the quadrant for the image, so setting Quadrant later
        /// leaves SourceImage unchanged.
        /// </summary>
        public int Quadrant
        {
            get
            {
                return this.TheQuadrant;
            }
            set
            {
                int saveValue = this.TheQuadrant;
                this.TheQuadrant = value;
                OnPropertyChanged("Quadrant", saveValue, value);
            }
        }

        public int GeometryNumber
        {
            get
            {
                return this.TheGeometryNumber;
            }
            set
            {
                int saveValue = this.TheGeometryNumber;
                this.TheGeometryNumber = value;
                OnPropertyChanged("GeometryNumber", saveValue, value);
            }
        }

        public double FourthGeometry
        {
            get
            {
                return this.TheFourthGeometry;
            }
            set
            {
                double saveValue = this.TheFourthGeometry;
                this.TheFourthGeometry = value;
                OnPropertyChanged("FourthGeometry", saveValue, value);
            }
        }

        /// <summary>
        /// Both constructors start this as an empty string, and the copying constructor then
        /// replaces it with the source comment.
        /// </summary>
        public string Comment
        {
            get
            {
                return this.TheComment;
            }
            set
            {
                string saveValue = this.TheComment;
                this.TheComment = value;
                OnPropertyChanged("Comment", saveValue, value);
            }
        }

    }
}
