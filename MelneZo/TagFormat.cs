namespace MelneZo
{
    /// <summary>
    /// Export file available tag formats
    /// </summary>
    /// <remarks>Tag format
    /// For file format tag support, there are currently two values apllicable. More values may be
    /// available in future versions of QUAROVIO.
    ///
    /// @item TF_RTF(101)
    ///
    /// Tag syntax is <doc-variable id="tagtext">tagged text</doc-variable>
    ///
    /// @item TF_TMX(100)
    ///
    /// Used by TMX file export. Tag syntax is <bpt>tagtext</bpt>tagged text<ept>tagtext</ept>
    ///
    /// @item QUASATO_TAGFORMAT_DEFAULT (1)
    ///
    /// Customer's export file specific format
    ///
    /// @item QUASATO_TAGFORMAT_NONE (0)
    ///
    /// No tags support</remarks>
    /// 
    public enum TagFormat
    {
        /// <summary>
        /// The numeric values are fixed by the host: TMX is 100 and RTF is 101.
        /// </summary>
        NONE = 0,
        DEFAULT = 1,
        TMX = 100,
        RTF = 101
    }
}
