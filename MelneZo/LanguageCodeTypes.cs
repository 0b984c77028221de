namespace MelneZo
{
    /// <summary>
    /// Formats to display a language as string
    /// </summary>
    public enum LanguageCodeTypes
    {
        /// <summary>
        /// LCTYPE_WIN to LCTYPE_ISO take implicit values 0 to 4.
        /// </summary>
        LCTYPE_WIN, /* hex word without "0x" */
        LCTYPE_639_2B,/* bibliographic three chars code with ";" */
        LCTYPE_639_2T,/* terminological three chars code with ";" */
        LCTYPE_639_1, /* iso 639-1 two char code */
        LCTYPE_ISO,   /* iso (same as LCTYPE_ISO639_1) */
        /// <summary>
        /// Explicit values are set here: ISO3166_1 is 6 and ISO3166_2 is 5, so they are not in
        /// declaration order.
        /// </summary>
        LCTYPE_ISO3166_1 = 6, /* Country code: iso 3166-1 two char country code */
        LCTYPE_ISO3166_2 = 5, /* Country code: iso 3166-2 country part (after dash) */
        /// <summary>
        /// WIN_RGN is 7 and the later members count up from it, so LANG_RGN is 8 and DECIMAL is 13.
        /// </summary>
        LCTYPE_WIN_RGN = 7,   /* hex region part without "0x" */
        LCTYPE_LANG_RGN,  /* hex lang-region word without "0x" */
        LCTYPE_HEX,   /* hexadecimal without "0x" */
        LCTYPE_TEXT,  /* full language name text */
        LCTYPE_UNKNOWN,/* If language unknown: unknown text */
        LCTYPE_ENGLISH_TEXT, /* full language name in English */
        LCTYPE_DECIMAL   /* decimal string */
    }
}
