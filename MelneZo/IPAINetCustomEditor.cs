/*
 * Contract for an add-in supplied resource editor, created through
 * IPAINetCustomGUI.CreateCustomEditor; beyond the custom controls calls it reports its Size,
 * paints and receives resizes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MelneZo
{
    public interface IPAINetCustomEditor
    {
        int Destroy();
        int GetInfoData(ref CPAICEInfo info);
        Size GetSize();
        int OnSelChange(CPAITokenSelection tokensel, ref bool redraw);
        int OnWindowMessage(Message msg, ref bool cancel);
        int Paint(int hdc);
        int OnSize(Size size);
        int UpdateCtrl(int inx, int flags);
        int OnTextInput(CPAITokenSelection toksel, string text);
    }
}
