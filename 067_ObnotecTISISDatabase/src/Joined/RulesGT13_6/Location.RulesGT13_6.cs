namespace Obnotec.TISIS.Database.Model
{
    public partial class Location
    {
        /// <summary>
        /// Location with its six values given at once (as the SwissGT13_6Base machine lists its
        /// locations): reference, description, top-left point and rectangle size.
        /// </summary>
        public Location(string _LocationReference, string _LocationDescription, int _LocationDrawX, int _LocationDrawY, int _WidthRectangle, int _HeightRectangle)
        {
            this._LocationReference = _LocationReference;
            this._LocationDescription = _LocationDescription;
            this._LocationDrawX = _LocationDrawX;
            this._LocationDrawY = _LocationDrawY;
            this._WidthRectangle = _WidthRectangle;
            this._HeightRectangle = _HeightRectangle;
        }
    }
}
