#pragma warning disable CS0108

#pragma warning disable CS1591

namespace TelraVik {
    
    
    /// <summary>
    /// Engine precise mode
    /// </summary>
    public enum PreciseModeEnum
    {
        
        /// <summary>
        /// Engine uses its normal recognition mode
        /// </summary>
        PM_Normal = 0,
        
        /// <summary>
        /// OCR is performed using faster algorithm, but works best for LED plates
        /// </summary>
        PM_Mode1 = 1,
        
        /// <summary>
        /// OCR is performed using a bit slower algorithm, but works best for LED plates
        /// </summary>
        PM_Mode2 = 2,
        
        /// <summary>
        /// OCR is adjusted for night-time conditions
        /// </summary>
        PM_Night = 3,
    }
}

#pragma warning restore CS1591
