using System;
using System.Drawing;

namespace MillingAdvisor.Properties
{
	/// <summary>
	/// Strongly typed access to Resources.resx: the strings and pictures that Form1 shows.
	/// </summary>
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get {
				if (resourceMan == null) {
					resourceMan = new System.Resources.ResourceManager("MillingAdvisor.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static String MaterialInformation { get { return ResourceManager.GetString("MaterialInformation"); } }
		internal static String CommonNames { get { return ResourceManager.GetString("CommonNames"); } }
		internal static String ToolDiameterPercentage { get { return ResourceManager.GetString("ToolDiameterPercentage"); } }
		internal static String ToolDiameterX { get { return ResourceManager.GetString("ToolDiameterX"); } }
		internal static String MaximumFeedIPM { get { return ResourceManager.GetString("MaximumFeedIPM"); } }
		internal static String MaximumFeedMPM { get { return ResourceManager.GetString("MaximumFeedMPM"); } }

		internal static Bitmap HVM { get { return (Bitmap)ResourceManager.GetObject("HVM"); } }
		internal static Bitmap VMH { get { return (Bitmap)ResourceManager.GetObject("VMH"); } }
		internal static Bitmap ToolDiameter { get { return (Bitmap)ResourceManager.GetObject("ToolDiameter"); } }
		internal static Bitmap Length_of_Cut___Regular { get { return (Bitmap)ResourceManager.GetObject("Length_of_Cut___Regular"); } }
		internal static Bitmap Length_of_Cut___Reduced_Neck { get { return (Bitmap)ResourceManager.GetObject("Length_of_Cut___Reduced_Neck"); } }
	}
}
