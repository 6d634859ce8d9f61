namespace LanbeNor.DataContracts
{
    /// <summary>
    /// Value, range and visibility of the two filter sliders of a subscriber view.
    /// </summary>
    public class SliderProperties
    {
        public int Slider1_Val { get; set; }
        public int Slider1_Min { get; set; }
        public int Slider1_Max { get; set; }
        public int Slider2_Val { get; set; }
        public int Slider2_Min { get; set; }
        public int Slider2_Max { get; set; }
        public bool Displayslider1 { get; set; }
        public bool Displayslider2 { get; set; }
    }
}
