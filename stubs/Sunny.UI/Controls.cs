// Stand-in for Sunny.UI (SunnyUI), a Windows Forms control library that no registry serves here.
// It holds only the types and the member that this project calls, on plain Windows Forms controls.
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
    }

    public class UIButton : Button
    {
    }

    public class UILabel : Label
    {
    }

    public class UIProcessBar : ProgressBar
    {
    }

    public class UIPage : UserControl
    {
        // Sets the Text of the page's control of that name, found among its children at any depth.
        public void SetControlText(string controlName, string text)
        {
            Control[] found = Controls.Find(controlName, true);
            if (found.Length > 0)
                found[0].Text = text;
        }
    }
}
