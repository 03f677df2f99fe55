#pragma warning disable CS0108

#pragma warning disable CS1591

namespace TelraVik {
    
    
    /// <summary>
    /// Plate color schema
    /// </summary>
    public enum PlateColorSchemaEnum
    {
        
        /// <summary>
        /// Schema is unknown
        /// </summary>
        PCS_Unknown = 0,
        
        /// <summary>
        /// Black text on white plate
        /// </summary>
        PCS_BlackOnWhite = 1,
        
        /// <summary>
        /// White text on black plate
        /// </summary>
        PCS_WhiteOnBlack = 2,
        
        /// <summary>
        /// All schemas
        /// </summary>
        PCS_All = 3,
    }
}

#pragma warning restore CS1591
