/*
 * A user control that places a progress bar above a message label, each 300 pixels wide, inside a
 * 320 by 70 area.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Sunny.UI;

namespace WelroLor
{
	public class ProgressBarForm : UserControl
	{
		private IContainer components;

		private UIProcessBar progressBar;

		private UILabel messageLabel;

		public ProgressBarForm()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended while both controls are added, then resumed without forcing an
		/// immediate layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.progressBar = new UIProcessBar();
			this.messageLabel = new UILabel();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(10, 10);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(300, 23);
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(10, 40);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(300, 20);
			// 
			// ProgressBarForm
			// 
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.messageLabel);
			this.Name = "ProgressBarForm";
			this.Size = new System.Drawing.Size(320, 70);
			this.ResumeLayout(false);
		}
	}
}
