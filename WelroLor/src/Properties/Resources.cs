using System.CodeDom.Compiler;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace WelroLor.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCode]
	internal class Resources
	{
		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static ResourceManager Manager
		{
			get
			{
				if (Resources.resourceman == null)
				{
					Resources.resourceman = new ResourceManager("WelroLor.Properties.Resources", typeof(Resources).Assembly);
				}
				return Resources.resourceman;
			}
		}

		internal static CultureInfo GetCulture()
		{
			return Resources.resourceCulture;
		}

		internal static void SetCulture(object o)
		{
			Resources.resourceCulture = (CultureInfo)o;
		}

		internal static Bitmap GetIcon()
		{
			return (Bitmap)Resources.Manager.GetObject("bgGreen", Resources.resourceCulture);
		}

		internal static Bitmap GetLogo()
		{
			return (Bitmap)Resources.Manager.GetObject("bgyellow", Resources.resourceCulture);
		}

		internal static Icon info_error
		{
			get
			{
				return (Icon)Resources.Manager.GetObject("info_error", Resources.resourceCulture);
			}
		}

		internal static Icon info_right
		{
			get
			{
				return (Icon)Resources.Manager.GetObject("info_right", Resources.resourceCulture);
			}
		}

		private static ResourceManager resourceman;

		private static CultureInfo resourceCulture;
	}
}
