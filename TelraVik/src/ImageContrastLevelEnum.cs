#pragma warning disable CS0108

#pragma warning disable CS1591

namespace TelraVik {
    
    
    /// <summary>
    /// Image contrast level
    /// </summary>
    public enum ImageContrastLevelEnum
    {
        
        /// <summary>
        /// Level is unknown
        /// </summary>
        ICL_Unknown = 0,
        
        /// <summary>
        /// Image has low contrast
        /// </summary>
        ICL_Low = 1,
        
        /// <summary>
        /// Image has medium contrast
        /// </summary>
        ICL_Medium = 2,
        
        /// <summary>
        /// Image has high contrast
        /// </summary>
        ICL_High = 3,
    }
}

#pragma warning restore CS1591
