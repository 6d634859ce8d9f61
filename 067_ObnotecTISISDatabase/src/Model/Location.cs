/*
 * Holds a location's reference text, its description, an integer drawing origin, and a rectangle
 * width and height, all as plain get/set properties with no checks. Clone builds a fresh Location
 * and copies each of the six values across through the property setters, so the copy can be moved
 * or resized without altering the source.
 */
using System;
using Obnotec.TISIS.Database.Model;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Database.Model
{
    public partial class Location : ICloneable
    {
        #region Datenfelder
        /// <summary>
        /// Stays null until assigned, because the constructor sets nothing; the same holds for the
        /// description field below.
        /// </summary>
        private string _LocationReference;
        private string _LocationDescription;
        /// <summary>
        /// These four integers start at 0 and accept any value, including negatives, since the
        /// setters store whatever they are given without checks.
        /// </summary>
        private int _LocationDrawX;
        private int _LocationDrawY;
        private int _WidthRectangle;
        private int _HeightRectangle;
        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor 
        /// </summary> 
        public Location()
        {

        }

       #endregion

        #region Eigenschaften

        /// <summary>
        /// Eigenschaft LocationReference
        /// </summary>
        public string LocationReference
        {
            get
            {
                return _LocationReference;
            }
            set
            {
                _LocationReference = value;
            }
        }

        /// <summary>
        /// Eigenschaft LocationDescription
        /// </summary>
        public string LocationDescription
        {
            get
            {
                return _LocationDescription;
            }
            set
            {
                _LocationDescription = value;
            }
        }

        /// <summary>
        /// Eigenschaft LocationDrawX
        /// </summary>
        public int LocationDrawX
        {
            get
            {
                return _LocationDrawX;
            }
            set
            {
                _LocationDrawX = value;
            }
        }

        /// <summary>
        /// Eigenschaft LocationDrawY
        /// </summary>
        public int LocationDrawY
        {
            get
            {
                return _LocationDrawY;
            }
            set
            {
                _LocationDrawY = value;
            }
        }

        /// <summary>
        /// Eigenschaft WidthRectangle
        /// </summary>
        public int WidthRectangle
        {
            get
            {
                return _WidthRectangle;
            }
            set
            {
                _WidthRectangle = value;
            }
        }

        /// <summary>
        /// Eigenschaft HeightRectangle
        /// </summary>
        public int HeightRectangle
        {
            get
            {
                return _HeightRectangle;
            }
            set
            {
                _HeightRectangle = value;
            }
        }

        #endregion

        /// <summary>
        /// Returns object, as ICloneable requires, so callers must cast the result back to
        /// Location. The integers are copied by value and the strings by reference, which links
        /// nothing between the two objects because strings are immutable; a source whose texts are
        /// null yields a clone whose texts are null.
        /// </summary>
        public object Clone()
        {
            Location NewLocation = new Location();
            NewLocation.LocationReference = this.LocationReference;
            NewLocation.LocationDescription = this.LocationDescription;
            NewLocation.LocationDrawX = this.LocationDrawX;
            NewLocation.LocationDrawY = this.LocationDrawY;
            NewLocation.WidthRectangle = this.WidthRectangle;
            NewLocation.HeightRectangle = this.HeightRectangle;

            return NewLocation;
        }
    }
}
