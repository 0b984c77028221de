/*
 * Contract for custom controls an add-in creates for a resource, obtained through
 * IPAINetCustomGUI.CreateCustomControls; the caller addresses controls by index and gets results
 * back through int codes and ref parameters.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MelneZo
{
    public interface IPAINetCustomControls
    {
        int Destroy();
        int MapDialogRect(ref Rectangle rect, bool DLUToPixels);
        /// <summary>
        /// type chooses which rectangle is asked for, one of the four enmCtrlRectQueryType values
        /// GCR_CALC to GCR_CHECKSIZE.
        /// </summary>
        int GetCtrlRect(int inx, ref System.Drawing.Rectangle rect, enmCtrlRectQueryType type);
        int GetEditFlags(int inx, ref enmCtrlEditFlags flags);
        int UpdateCtrl(int inx, int flags);
        int GetInfoData(ref CPAICCInfo info);
        int OnWindowMessage(Message msg, ref bool cancel);
        int UpdateVisibility();
        int OnSelChange(CPAITokenSelection tokensel, ref bool redraw);
        int IsRightToLeft(int inx, ref bool isRightToLeft);
        int OnTextInput(CPAITokenSelection toksel, string text);
    }
}
