using System.Windows.Forms;
using Telritix.Register;

namespace Telritix.Views
{
    /// <summary>
    /// A view the main window opens from its View menu. Views are found through their MEF export
    /// of this contract (see ViewsMEFHandler).
    /// </summary>
    public interface IViewsInterface
    {
        string GetName { get; }
        ViewType GetViewType { get; }
        Telritix.ViewsImporter.ClosingView ClosingDelegate { get; set; }
        ViewsMEFHandler ViewHandler { get; set; }

        /// <summary>Shows the view; false when it cannot work (no register access).</summary>
        bool CreateView(Form owner, RegisterClass rc, int x, int y);

        /// <summary>Stops and hides the view; final lets its window really close.</summary>
        bool DestroyView(bool final = false);

        /// <summary>Refreshes the view; null means "the registers changed".</summary>
        void Update(object obj);

        void MoveView(int x, int y);
    }
}
