#pragma warning disable CS0108

#pragma warning disable CS1591

namespace TelraVik {
    
    
    /// <summary>
    /// Plate confidence level
    /// </summary>
    public enum ConfidenceLevelEnum
    {
        
        /// <summary>
        /// Confidence level is unknown
        /// </summary>
        CL_Unknown = 0,
        
        /// <summary>
        /// Confidence level is excellent
        /// </summary>
        CL_Excellent = 1,
        
        /// <summary>
        /// Confidence level is good
        /// </summary>
        CL_Good = 2,
        
        /// <summary>
        /// Confidence level is moderate
        /// </summary>
        CL_Moderate = 3,
        
        /// <summary>
        /// Confidence level is fair
        /// </summary>
        CL_Fair = 4,
        
        /// <summary>
        /// Confidence level is poor
        /// </summary>
        CL_Poor = 5,
    }
}

#pragma warning restore CS1591
