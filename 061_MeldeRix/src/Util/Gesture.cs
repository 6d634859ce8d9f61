namespace MeldeRix.Util
{
    /// <summary>
    /// One step of a touch gesture as the camera applies it: a pan from one screen point to
    /// another, a zoom by a factor about a screen point and a rotation by an angle about a scene
    /// point. Pan, Zoom and Rotate tell which of the three the gesture holds.
    /// </summary>
    public class Gesture
    {
        public bool Pan { get; private set; }
        public Vector2f PanFrom { get; private set; }
        public Vector2f PanTo { get; private set; }

        public bool Zoom { get; private set; }
        public float ZoomFactor { get; private set; }
        public Vector2f ZoomPosition { get; private set; }

        public bool Rotate { get; private set; }
        public Vectorf RotationCenter { get; private set; }
        public float RotationAngleRadians { get; private set; }

        /// <summary>A gesture that pans, zooms and rotates at once.</summary>
        public static Gesture CreatePanZoomRotationGesture(Vector2f panFrom, Vector2f panTo, float zoomFactor,
            Vector2f zoomPosition, Vectorf rotationCenter, float rotationAngleRadians)
        {
            Gesture gesture = new Gesture();
            gesture.Pan = true;
            gesture.PanFrom = panFrom;
            gesture.PanTo = panTo;
            gesture.Zoom = true;
            gesture.ZoomFactor = zoomFactor;
            gesture.ZoomPosition = zoomPosition;
            gesture.Rotate = true;
            gesture.RotationCenter = rotationCenter;
            gesture.RotationAngleRadians = rotationAngleRadians;
            return gesture;
        }
    }
}
