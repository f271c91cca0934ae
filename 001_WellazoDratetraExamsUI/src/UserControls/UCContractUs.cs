using System.Windows.Forms;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// “联系我们”页（WinForms，由 ContractUs 承载）。调用方不用它的任何成员，内容由各版本自行放入。
    /// </summary>
    public class UCContractUs : UserControl
    {
    }
}
