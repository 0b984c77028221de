namespace MelneZo
{
    public enum enmHandleTokenFlags
    {
        /// <summary>
        /// This is the same value as QuarovioConstant.HTF_GETCURRENTDATA.
        /// </summary>
        GETCURRENTDATA = 0x10000
    }
}
