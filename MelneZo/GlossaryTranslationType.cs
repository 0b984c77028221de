using System;

namespace MelneZo
{
    /// <summary>
    /// Type of the glossary translation
    /// Used in settings when <test>LoadAddIn</test> is called
    /// </summary>
    /// <remark>
    /// Translate, Concordance and Terminology may be combined. Call QUASATO_SetAddInProperty to
    /// combine the values.
    /// </remark>
    public enum GlossaryTranslationType
    {
        /// <summary>
        /// The values are bits, so TRANSLATE, CONCORDANCE and TERMINOLOGY can be combined; DEFAULT
        /// is zero.
        /// </summary>
        DEFAULT = 0,
        TRANSLATE = 1,
        CONCORDANCE = 2,
        TERMINOLOGY = 4
    }
}
