namespace MotionStarter
{
    public class Enums
    {
        /// <summary>
        /// How a camera raises its alerts. CameraConfig keeps it as an int, so a config that was
        /// never given one reads back as None.
        /// </summary>
        public enum AlertMode
        {
            None = 0
        }
    }
}
