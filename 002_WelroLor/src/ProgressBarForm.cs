using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Sunny.UI;

namespace WelroLor
{
	public class ProgressBarForm : UserControl
	{
		private IContainer components;

		private UIProcessBar progressBar;

		private UILabel messageLabel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProgressBarForm()
		{
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// The components container may be null. It is disposed only when called through
			// Dispose(), not from the finalizer, where managed objects must not be touched.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		}
	}
}
