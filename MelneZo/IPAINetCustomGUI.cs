/*
 * Factory contract that returns either custom controls, which also receive a ref Form, or a custom
 * editor for one resource.
 */
using System.Windows.Forms;

namespace MelneZo
{
    /// <summary>
    /// UI behaviour for Elnemex's Customer_GUI 
    /// </summary>
    public interface IPAINetCustomGUI
    {
        IPAINetCustomControls CreateCustomControls(CPAIResourceEditor editor, CPAIResource resource, ref Form form);
        IPAINetCustomEditor CreateCustomEditor(CPAIResourceEditor editor, CPAIResource resource);
    }
}
