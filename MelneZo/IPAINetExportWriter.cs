namespace MelneZo
{
    /// <summary>
    /// Behaviour of the Export Writer
    /// </summary>
    public interface IPAINetExportWriter
    {
         /// <summary>
         /// The host calls Open first, then Write, then Close, and Destroy frees the writer.
         /// </summary>
         int Write(string filename, CPAIStringList stringlist, CPAIExportOptions expoptions);
         int Open(string filename);
         int Close(string filename);
         int Destroy();
    }
}
