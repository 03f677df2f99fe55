/*
 * Holds one camera's settings as plain auto-properties: source, detection and post-processing
 * choices, alert thresholds and intervals, a region given by X, Y, Width and Height, and display
 * flags. The alert mode is stored as an int in a private property and exposed as the AlertMode
 * enum.
 */
using System;
using System.Drawing;

namespace MotionStarter
{
    public class CameraConfig
    {
        public int CameraID { get; set; }
        public int SourceIndex { get; set; }
        public string MotionDetector { get; set; }
        public string PostProcessor { get; set; }
        public int ObjectCountAlert { get; set; }
        private int _AlertMode { get; set; }
        /// <summary>
        /// The setter converts the enum to its int value, and the getter casts it back without
        /// checking that it is a defined member.
        /// </summary>
        public Enums.AlertMode AlertMode
        {
            get { return (Enums.AlertMode)_AlertMode; }
            set { _AlertMode = Convert.ToInt32(value); }
        }
        public int NoMovementInterval { get; set; }
        public int MovementInterval { get; set; }
        public int CalibrationDelay { get; set; }
        public int FrameInterval { get; set; }
        public int MinimumInterval { get; set; }
        public int Sensitivity { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string VideoSourceString { get; set; }
        public string CameraName { get; set; }
        public string Execute { get; set; }
        public string AlertOptions { get; set; }
        public Size Size { get; set; }
        public bool Highlight { get; set; }
        public bool MovementAlerts { get; set; }
        public bool Active { get; set; }
        public bool SupressNoise { get; set; }
        public bool KeepObjectEdges { get; set; }
    }
}
