using System;
using Puma.Net;

namespace EmguAnpr.Utilities
{
    /// <summary>
    /// Maps a language name to the PumaLanguage of that name.
    /// </summary>
    public static class LanguageStrings
    {
        public static PumaLanguage GetSupportedLanguage(PumaPage page, string name)
        {
            return (PumaLanguage)Enum.Parse(typeof(PumaLanguage), name);
        }
    }

    /// <summary>
    /// Maps a file format name to the PumaFileFormat of that name.
    /// </summary>
    public static class FileFormatStrings
    {
        public static PumaFileFormat GetFormat(string name)
        {
            return (PumaFileFormat)Enum.Parse(typeof(PumaFileFormat), name);
        }
    }
}
