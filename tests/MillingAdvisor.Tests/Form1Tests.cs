/*
 * Drives Form1 the way a user does, then checks the speeds, feeds, stepover, entry figures, help
 * text, pictures, unit changes and job files it produces against figures recomputed here. Each
 * test opens a fresh form through Open and changes inputs through Choose, TypeInto or Raise, which
 * call the protected event methods that a click, keystroke or focus change would call. Results are
 * read back through the Lo and Hi arrays, or through private fields reached by reflection. Every
 * expected value is written as a product of factors, so a changed database row needs the matching
 * number changed here. The working directory must hold Advisor.s3db and MillingAdvisor.exe.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace MillingAdvisor.Tests
{
	/// <summary>
	/// Each job of Form1, run as Program runs it, with the shipped Advisor.s3db in the working
	/// directory. Expected figures follow from the rows of Advisor.sql, in Form1's order of
	/// operations. The default state is low carbon steel (650 SFM Volumill, 450 traditional),
	/// AlTiN (1.25), 200 HB (1.0), a 0.5 in tool with 5 flutes and every other factor 1.0.
	/// </summary>
	public class Form1Tests
	{
		/// <summary>
		/// Show followed by DoEvents lets whatever the form does on loading finish before a test
		/// reads it; an empty args array starts the form with no job file.
		/// </summary>
		private static Form1 Open(params String[] args)
		{
			Form1 form = new Form1(args);
			form.Show();
			Application.DoEvents();
			return form;
		}

		// Raises a control's event as a user's action does, through its protected On... method.
		private static void Raise(Control control, String method, EventArgs e)
		{
			// The method is found by the runtime type of e, so a KeyEventArgs finds
			// OnKeyDown(KeyEventArgs) and a plain EventArgs finds OnLeave(EventArgs); if no
			// overload matches, GetMethod gives null and the Invoke throws.
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { e.GetType() }, null).Invoke(control, new Object[] { e });
		}

		private static void Choose(ComboBox box, int index)
		{
			box.SelectedIndex = index;
			// Setting SelectedIndex does not raise SelectionChangeCommitted, which WinForms raises
			// only for a user's pick, so it is raised by hand after the index is set.
			Raise(box, "OnSelectionChangeCommitted", EventArgs.Empty);
		}

		private static void TypeInto(TextBox box, String text)
		{
			box.Text = text;
			// Leave follows the text change, as when a user tabs away; tests then read the text
			// back, since the form may reformat or replace it.
			Raise(box, "OnLeave", EventArgs.Empty);
		}

		private static T Field<T>(Form1 form, String name)
		{
			// A wrong field name makes GetField return null and GetValue throw; a wrong T makes
			// the cast throw.
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		// Form1's imperial results for the given SFM, diameter and chip load per tooth.
		private static String[] Results(double sfm, double diameter, double chipLoad, int flutes)
		{
			// SFM x 12 is inches of surface per minute, divided by the circumference π x D: for
			// 731.25 SFM and 0.5 in that is 8775 / 1.5708, about 5586 RPM.
			double rpm = (sfm * 12) / (Math.PI * diameter);
			// Feed is RPM x chip load x flutes, for example 5586 x 0.00315 x 5, about 88 in/min;
			// chip load is shown to four decimals and feed to two, as Form1 shows them in imperial
			// units.
			return new String[] { Convert.ToInt32(sfm).ToString(), Convert.ToInt32(rpm).ToString(), chipLoad.ToString("N4"), (rpm * chipLoad * flutes).ToString("F2") };
		}

		private static String[] Lo(Form1 form)
		{
			// Same order as Results: SFM, RPM, chip load, feed, for the conservative column.
			return new String[] { form.SFMLo.Text, form.RPMLo.Text, form.FPTLo.Text, form.IPMLo.Text };
		}

		private static String[] Hi(Form1 form)
		{
			return new String[] { form.SFMHi.Text, form.RPMHi.Text, form.FPTHi.Text, form.IPMHi.Text };
		}

		private static String HelpText(String uiElement)
		{
			// The Help table is read again on each lookup; First throws when no row has that
			// ui_element, so a missing key fails the test.
			return new SQLiteDatabase("Advisor.s3db").GetDataTable("select ui_element, help_text from Help").Select().First(row => row["ui_element"].ToString() == uiElement)["help_text"].ToString();
		}

		[Fact]
		public void StartFillsEveryComboAtItsDefaultAndComputes()
		{
			using (Form1 form = Open()) {
				ComboBox[] combos = { form.UnitsCombo, form.MaterialTypeCombo, form.MaterialHardnessCombo, form.ToolLengthCombo, form.CoatingCombo, form.ToolpathTypeCombo, form.ToolpathEntryCombo, form.PartHoldingCombo, form.MachineTaperCombo, form.ToolHolderCombo };
				// Counts and default indexes follow the order of the combos array, so the arrays
				// must change together.
				Assert.Equal(new int[] { 2, 9, 2, 11, 6, 5, 5, 3, 4, 5 }, combos.Select(c => c.Items.Count));
				Assert.Equal(new int[] { 0, 2, 0, 1, 2, 4, 3, 1, 1, 0 }, combos.Select(c => c.SelectedIndex));
				Assert.Equal("Rockwell C (HRC)", form.MaterialHardnessCombo.Items[1]);
				Assert.StartsWith("Material information\n\nLow carbon steels", form.InformationTextBox.Text);
				Assert.EndsWith("1018, 1020, A36, 12L14", form.InformationTextBox.Text);
				Assert.Equal(5, form.NumberOfFlutes.Value);
				// Default conservative figures: 650 SFM x 0.9 x 1.25 for the coating, and chip
				// load 0.0035 scaled by diameter over 0.5 in (here 1) and by 0.9.
				Assert.Equal(Results(650 * .9 * 1.25, .5, .0035 * .5 / .5 * .9, 5), Lo(form));
				// The Hi column uses 1.1 where Lo uses 0.9, on both SFM and chip load.
				Assert.Equal(Results(650 * 1.1 * 1.25, .5, .0035 * .5 / .5 * 1.1, 5), Hi(form));
			}
		}

		[Fact]
		public void EveryInputRecomputesSpeedsAndFeeds()
		{
			using (Form1 form = Open()) {
				// Index 1 gives the traditional rows: 450 SFM and a 0.0025 chip load.
				Choose(form.ToolpathTypeCombo, 1);
				Assert.Equal(Results(450 * .9 * 1.25, .5, .0025 * .5 / .5 * .9, 5), Lo(form));
				Choose(form.CoatingCombo, 1);
				Choose(form.ToolHolderCombo, 3);
				Choose(form.MachineTaperCombo, 3);
				Choose(form.PartHoldingCombo, 0);
				Choose(form.ToolLengthCombo, 4);
				form.ToolDiameter.Text = "0.25";
				// The diameter was set with no Leave; Enter in the flutes field is what gets it
				// read, as its five-decimal text shows.
				Raise(form.NumberOfFlutes, "OnKeyDown", new KeyEventArgs(Keys.Enter));
				Assert.Equal("0.25000", form.ToolDiameter.Text);
				// Setting Value directly, with no event raised by the test, still recomputes: the
				// expected figures use 3 flutes.
				form.NumberOfFlutes.Value = 3;
				double sfm = 450 * .9 * 1.1 * .9;
				// SFM and chip load each pick up their own factors from the choices above, listed
				// in Form1's order of operations.
				Assert.Equal(Results(sfm, .25, .0025 * .25 / .5 * .9 * .8 * 1.1 * .75, 3), Lo(form));
				Assert.Equal(Results(450 * 1.1 * 1.1 * .9, .25, .0025 * .25 / .5 * 1.1 * .8 * 1.1 * .75, 3), Hi(form));
			}
		}

		[Fact]
		public void RpmAndFeedCapsMarkTheResultsAndShowTheirWarnings()
		{
			using (Form1 form = Open()) {
				Label rpmWarning = Field<Label>(form, "MaximumRPMWarning");
				Label feedWarning = Field<Label>(form, "MaximumFeedWarning");
				Assert.False(rpmWarning.Visible || feedWarning.Visible);

				form.MaximumRPM.Text = "3000";
				KeyPressEventArgs enter = new KeyPressEventArgs('\r');
				Raise(form.MaximumRPM, "OnKeyPress", enter);
				// A carriage return commits the limit, and Handled shows the form consumed the
				// key.
				Assert.True(enter.Handled);
				// With RPM capped, SFM is recomputed from it: 3000 x π x 0.5 / 12 is about 393,
				// and both figures carry an asterisk.
				String sfm = Convert.ToInt32(3000 * Math.PI * .5 / 12.0) + "*";
				// Chip load is unchanged, so the feed falls with the RPM: 3000 x 0.00315 x 5 =
				// 47.25.
				Assert.Equal(new String[] { sfm, "3000*", (.0035 * .9).ToString("N4"), (3000 * (.0035 * .9) * 5).ToString("F2") }, Lo(form));
				// Hi is capped too, so its SFM and RPM equal Lo's.
				Assert.Equal(new String[] { sfm, "3000*" }, Hi(form).Take(2));
				Assert.True(rpmWarning.Visible);
				Assert.False(feedWarning.Visible);

				// 3000 RPM x 0.00315 x 5 flutes is 47.25 in/min; the chip load is scaled to 20.
				TypeInto(form.MaximumFeedRate, "20");
				// Chip load is divided by 47.25 / 20 = 2.3625, giving about 0.00133, and both chip
				// load and feed carry a caret.
				Assert.Equal(new String[] { (.0035 * .9 / (3000 * (.0035 * .9) * 5 / 20)).ToString("N4") + "^", "20.00^" }, Lo(form).Skip(2));
				Assert.Equal("20.00^", form.IPMHi.Text);
				Assert.True(feedWarning.Visible);

				// Limits that are not numbers fall back to the defaults.
				TypeInto(form.MaximumRPM, "fast");
				TypeInto(form.MaximumFeedRate, "");
				// Non-numeric or empty limits fall back to 12000 RPM and 800 in/min.
				Assert.Equal(new String[] { "12000", "800" }, new String[] { form.MaximumRPM.Text, form.MaximumFeedRate.Text });
				Assert.False(rpmWarning.Visible || feedWarning.Visible);
				// Default Hi is about 6827 RPM, under the restored 12000, so no asterisk is left.
				Assert.DoesNotContain("*", form.RPMHi.Text);
			}
		}

		/// <summary>
		/// Expected factors are the line through two table rows: 240 HB gives 0.95 + 14/27 x -0.05,
		/// about 0.924; 150 and the non-number (taken as 0) fall below 200 and use the 200 to 226
		/// segment, giving factors above 1.
		/// </summary>
		[Theory]
		[InlineData(0, "240", 0.95 + (240.0 - 226.0) / (253.0 - 226.0) * (0.9 - 0.95), "240")]
		[InlineData(0, "150", 1.0 + (150.0 - 200.0) / (226.0 - 200.0) * (0.95 - 1.0), "150")]
		[InlineData(0, "700", 0.38 + (700.0 - 560.0) / (650.0 - 560.0) * (0.28 - 0.38), "700")]
		[InlineData(0, "800", 1.0, "800")]
		[InlineData(1, "40", 0.66, "40")]
		[InlineData(0, "hard", 1.0 + (0.0 - 200.0) / (226.0 - 200.0) * (0.95 - 1.0), "Please enter a number")]
		public void HardnessIsInterpolatedOnTheChosenScale(int scale, String hardness, double factor, String shown)
		{
			using (Form1 form = Open()) {
				// The scale is chosen before typing, so the value is read on that scale.
				Choose(form.MaterialHardnessCombo, scale);
				TypeInto(form.MaterialHardness, hardness);
				Assert.Equal(shown, form.MaterialHardness.Text);
				// Volumill scales only the SFM by hardness; the traditional toolpaths scale the chip load too.
				Assert.Equal(Convert.ToInt32(650 * .9 * 1.25 * factor).ToString(), form.SFMLo.Text);
				Assert.Equal((.0035 * .9).ToString("N4"), form.FPTLo.Text);
				Choose(form.ToolpathTypeCombo, 1);
				// On toolpath 1 the hardness factor multiplies the chip load as well as the SFM.
				Assert.Equal(Results(450 * .9 * 1.25 * factor, .5, .0025 * .5 / .5 * .9 * factor, 5), Lo(form));
			}
		}

		[Fact]
		public void StepoverAndDepthOfCutComeFromTheTablesOrAskForFewerFlutes()
		{
			using (Form1 form = Open()) {
				// 0.060 is 12% of 0.5 in and 1.000 is 2 x 0.5 in, both shown to three decimals.
				Assert.Equal(new String[] { "0.060", "12% of tool diameter", "1.000", "2 x tool diameter" }, new String[] { form.StepoverLo.Text, form.StepoverPercentage.Text, form.DepthOfCutLo.Text, form.DepthOfCutRatio.Text });
				// Wrought aluminum sets 3 flutes; slotting has rows for 2 and 3 flutes, 0 from 4 on.
				Choose(form.MaterialTypeCombo, 0);
				Choose(form.ToolpathTypeCombo, 0);
				// Slotting takes the full diameter for stepover and one diameter for depth.
				Assert.Equal(new String[] { "0.500", "100% of tool diameter", "0.500", "1 x tool diameter" }, new String[] { form.StepoverLo.Text, form.StepoverPercentage.Text, form.DepthOfCutLo.Text, form.DepthOfCutRatio.Text });
				form.NumberOfFlutes.Value = 6;
				Assert.Equal(new String[] { "0.000", "Use a tool with fewer flutes", "0.000", "Use a tool with fewer flutes" }, new String[] { form.StepoverLo.Text, form.StepoverPercentage.Text, form.DepthOfCutLo.Text, form.DepthOfCutRatio.Text });
			}
		}

		[Fact]
		public void EntryFiguresFollowTheEntryType()
		{
			using (Form1 form = Open()) {
				double rpm = (650 * .9 * 1.25 * 12) / (Math.PI * .5);
				double feed = rpm * (.0035 * .5 / .5 * .9) * 5;
				// Default entry: angle 2, and half the conservative RPM and feed.
				Assert.Equal(new String[] { "2", Convert.ToInt32(rpm * .5).ToString(), (feed * .5).ToString("F2") }, new String[] { form.EntryAngle.Text, form.EntryRPM.Text, form.EntryIPM.Text });

				Choose(form.ToolpathTypeCombo, 1);
				rpm = (450 * .9 * 1.25 * 12) / (Math.PI * .5);
				feed = rpm * (.0025 * .5 / .5 * .9) * 5;
				Choose(form.ToolpathEntryCombo, 2);
				// Entry index 2 keeps angle 2 and takes 0.8 of the RPM and 0.5 of the feed.
				Assert.Equal(new String[] { "2", Convert.ToInt32(rpm * .8).ToString(), (feed * .5).ToString("F2") }, new String[] { form.EntryAngle.Text, form.EntryRPM.Text, form.EntryIPM.Text });
				Choose(form.ToolpathEntryCombo, 1);
				// Entry index 1 has no angle and takes 0.33 of both.
				Assert.Equal(new String[] { "N/A", Convert.ToInt32(rpm * .33).ToString(), (feed * .33).ToString("F2") }, new String[] { form.EntryAngle.Text, form.EntryRPM.Text, form.EntryIPM.Text });
				foreach (int noEntry in new int[] { 0, 4 }) {
					Choose(form.ToolpathEntryCombo, noEntry);
					Assert.Equal(new String[] { "N/A", "N/A", "N/A" }, new String[] { form.EntryAngle.Text, form.EntryRPM.Text, form.EntryIPM.Text });
				}
			}
		}

		[Fact]
		public void SwitchingUnitsRelabelsResetsAndComputesInThatSystem()
		{
			using (Form1 form = Open()) {
				Choose(form.UnitsCombo, 1);
				// Metric relabels the fields and resets diameter to 12 mm and the maximum feed to
				// 20 m/min.
				Assert.Equal(new String[] { "SMM:", "MMPT:", "MMPM:", "MMPM:", "Maximum feed (m/min):", "12", "20" }, new String[] { form.SFM.Text, form.FPT.Text, form.IPM.Text, form.IPMEntry.Text, form.MaximumFeedIPM.Text, form.ToolDiameter.Text, form.MaximumFeedRate.Text });
				double sfm = 650 * .9 * 1.25;
				double diameter = 12 / 25.4;
				double rpm = (sfm * 12) / (Math.PI * diameter);
				double chipLoad = .0035 * diameter / .5 * .9;
				// Figures are computed in inches, with 12 mm as 0.4724 in, and converted for
				// display: SFM x 0.3048, about 223 m/min; chip load and feed x 25.4, with three
				// and one decimals.
				Assert.Equal(new String[] { Convert.ToInt32(sfm * .3048).ToString(), Convert.ToInt32(rpm).ToString(), (chipLoad * 25.4).ToString("N3"), (rpm * chipLoad * 5 * 25.4).ToString("F1") }, Lo(form));
				// 1.44 mm is 12% of 12 mm.
				Assert.Equal("1.44", form.StepoverLo.Text);

				// The metric maximum feed is in metres per minute: 1 m/min is 1000 mm/min.
				TypeInto(form.MaximumFeedRate, "1");
				// A 1 m/min cap is 1000.0 mm/min, with the caret.
				Assert.Equal("1000.0^", form.IPMLo.Text);
				TypeInto(form.MaximumFeedRate, "slow");
				// A non-numeric metric limit falls back to the metric default of 20.
				Assert.Equal("20", form.MaximumFeedRate.Text);

				Choose(form.UnitsCombo, 0);
				// Returning to imperial resets the diameter to 0.5 in and the maximum feed to 800.
				Assert.Equal(new String[] { "SFM:", "IPT:", "IPM:", "IPM:", "Maximum feed (IPM):", "0.50000", "800" }, new String[] { form.SFM.Text, form.FPT.Text, form.IPM.Text, form.IPMEntry.Text, form.MaximumFeedIPM.Text, form.ToolDiameter.Text, form.MaximumFeedRate.Text });
				Assert.Equal(Results(sfm, .5, .0035 * .9, 5), Lo(form));
			}
		}

		[Theory]
		[InlineData("3/8", "0.37500", .375)]
		[InlineData("0,25", "0.25000", .25)]
		[InlineData("half", "0.50000", .5)]
		public void DiameterIsReadAsAnExpressionWithADecimalCommaOrDefaults(String typed, String shown, double diameter)
		{
			using (Form1 form = Open()) {
				// "3/8" is evaluated to 0.375, "0,25" is read with a decimal comma, and "half"
				// leaves the 0.5 in default.
				TypeInto(form.ToolDiameter, typed);
				Assert.Equal(shown, form.ToolDiameter.Text);
				Assert.Equal(Results(650 * .9 * 1.25, diameter, .0035 * diameter / .5 * .9, 5), Lo(form));
			}
		}

		[Fact]
		public void ChoosingAMaterialShowsItsInformationAndDefaultFlutes()
		{
			using (Form1 form = Open()) {
				Choose(form.MaterialTypeCombo, 1);
				Assert.StartsWith("Material information\n\nCast aluminum alloys", form.InformationTextBox.Text);
				Assert.EndsWith("Common names:\n\n A356, 319, 356-T6, A380", form.InformationTextBox.Text);
				// Cast aluminum sets 3 flutes and a maximum of 6, with 1100 SFM and a 0.0045 chip
				// load.
				Assert.Equal(new decimal[] { 3, 6 }, new decimal[] { form.NumberOfFlutes.Value, form.NumberOfFlutes.Maximum });
				Assert.Equal(Results(1100 * .9 * 1.25, .5, .0045 * .9, 3), Lo(form));

				Choose(form.MaterialTypeCombo, 5);
				Assert.Equal(new decimal[] { 5, 20 }, new decimal[] { form.NumberOfFlutes.Value, form.NumberOfFlutes.Maximum });
				Choose(form.ToolpathTypeCombo, 1);
				Choose(form.MaterialTypeCombo, 6);
				Assert.Equal(4, form.NumberOfFlutes.Value);

				Raise(form.CoatingCombo, "OnEnter", EventArgs.Empty);
				form.NumberOfFlutes.Value = 6;
				// Entering the material combo without committing a choice only shows its
				// information; the 6 flutes set by hand stay.
				Raise(form.MaterialTypeCombo, "OnEnter", EventArgs.Empty);
				Assert.EndsWith("Class 30 gray iron, 65-45-12 ductile iron", form.InformationTextBox.Text);
				Assert.Equal(6, form.NumberOfFlutes.Value);
			}
		}

		[Fact]
		public void EnteringAFieldShowsItsHelpOrPicture()
		{
			using (Form1 form = Open()) {
				PictureBox picture = Field<PictureBox>(form, "InformationPictureBox");
				var fields = new Tuple<Control, String>[] {
					Tuple.Create<Control, String>(form.UnitsCombo, "units_combo"),
					Tuple.Create<Control, String>(form.MaterialHardnessCombo, "material_hardness_combo_Brinell"),
					Tuple.Create<Control, String>(form.NumberOfFlutes, "number_of_flutes"),
					Tuple.Create<Control, String>(form.CoatingCombo, "coating_combo"),
					Tuple.Create<Control, String>(form.ToolpathTypeCombo, "toolpath_type_combo"),
					Tuple.Create<Control, String>(form.PartHoldingCombo, "part_holding_combo"),
					Tuple.Create<Control, String>(form.MachineTaperCombo, "machine_taper_combo"),
					Tuple.Create<Control, String>(form.ToolHolderCombo, "tool_holder_combo"),
					Tuple.Create<Control, String>(form.MaximumRPM, "maximum_RPM"),
					Tuple.Create<Control, String>(form.MaximumFeedRate, "maximum_feed_rate") };
				// Each field shows the Help row under its own key when entered.
				foreach (var field in fields) {
					Raise(field.Item1, "OnEnter", EventArgs.Empty);
					Assert.Equal(HelpText(field.Item2), form.InformationTextBox.Text);
				}
				form.MaterialHardnessCombo.SelectedIndex = 1;
				// The hardness text field shows help for the scale chosen in its combo, Rockwell
				// at index 1.
				Raise(form.MaterialHardness, "OnEnter", EventArgs.Empty);
				Assert.Equal(HelpText("material_hardness_combo_Rockwell"), form.InformationTextBox.Text);

				var pictures = new Tuple<Control, int, Bitmap>[] {
					Tuple.Create<Control, int, Bitmap>(form.ToolDiameter, 0, MillingAdvisor.Properties.Resources.ToolDiameter),
					Tuple.Create<Control, int, Bitmap>(form.ToolLengthCombo, 7, MillingAdvisor.Properties.Resources.Length_of_Cut___Regular),
					Tuple.Create<Control, int, Bitmap>(form.ToolLengthCombo, 8, MillingAdvisor.Properties.Resources.Length_of_Cut___Reduced_Neck) };
				foreach (var shown in pictures) {
					form.ToolLengthCombo.SelectedIndex = shown.Item2;
					Raise(shown.Item1, "OnEnter", EventArgs.Empty);
					Assert.True(picture.Visible);
					Assert.False(form.InformationTextBox.Visible);
					// Images are compared by size; entering these fields shows the picture in
					// place of the text box.
					Assert.Equal(shown.Item3.Size, picture.Image.Size);
				}
				Raise(form.CoatingCombo, "OnEnter", EventArgs.Empty);
				// Entering a field with help text swaps the text box back in.
				Assert.True(form.InformationTextBox.Visible && !picture.Visible);
			}
		}

		[Fact]
		public void TheVolumillToolpathHidesTheEntryChoice()
		{
			using (Form1 form = Open()) {
				// Reached by its private name, this is the picture box that shows the toolpath.
				PictureBox toolpathPicture = Field<PictureBox>(form, "pictureBox1");
				Choose(form.ToolpathTypeCombo, 4);
				// Toolpath index 4 hides the entry choice and its label.
				Assert.False(form.ToolpathEntryCombo.Visible || form.EntryLabel.Visible);
				Assert.Equal(MillingAdvisor.Properties.Resources.VMH.Size, toolpathPicture.Image.Size);
				Assert.Equal(Results(650 * .9 * 1.25, .5, .0035 * .9, 5), Lo(form));

				Choose(form.ToolpathTypeCombo, 3);
				// Index 3 shows the entry choice again, and its own rows give 450 SFM and a 0.0028
				// chip load.
				Assert.True(form.ToolpathEntryCombo.Visible && form.EntryLabel.Visible);
				Assert.Equal(MillingAdvisor.Properties.Resources.HVM.Size, toolpathPicture.Image.Size);
				Assert.Equal(Results(450 * .9 * 1.25, .5, .0028 * .9, 5), Lo(form));
			}
		}

		[Fact]
		public void AboutOpensTheAboutDialogWhichCloses()
		{
			using (Form1 form = Open()) {
				String shown = null;
				Timer timer = new Timer();
				timer.Interval = 50;
				// PerformClick below blocks while the dialog runs modally; this timer ticks on the
				// same thread, records the label and clicks OK, without which the test would hang.
				timer.Tick += (sender, e) => {
					About about = Application.OpenForms.OfType<About>().FirstOrDefault();
					if (about != null) {
						shown = about.ProductLabel.Text;
						about.OK.PerformClick();
					}
				};
				timer.Start();
				form.About.PerformClick();
				timer.Stop();
				Assert.Equal("Milling Advisor\nVersion 1.0.0.0\nDallefen Technologies, Inc.", shown);
				// After OK no About form stays open.
				Assert.Empty(Application.OpenForms.OfType<About>());
			}
		}

		[Fact]
		public void CloseClosesTheProgram()
		{
			Form1 form = Open();
			form.Close.PerformClick();
			// Closing a form shown without ShowDialog disposes it.
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void AJobFileIsComputedWithoutTheWindowAndUpdatedAfterEveryCalculation()
		{
			String job = Path.GetTempFileName();
			File.WriteAllText(job, "<MillingAdvisor><MaterialType>4</MaterialType><MaterialHardnessType>2</MaterialHardnessType><MaterialHardness>30</MaterialHardness><ToolDiameter>0.375</ToolDiameter><NumberOfFlutes>3</NumberOfFlutes><ToolpathType>1</ToolpathType><ToolpathEntryType>3</ToolpathEntryType><CoatingType>2</CoatingType><MaximumRPM>6000</MaximumRPM></MillingAdvisor>");
			// The program itself, as a user starts it: it must compute, write and exit.
			using (System.Diagnostics.Process program = System.Diagnostics.Process.Start("mono", "MillingAdvisor.exe \"" + job + "\" --no_ui")) {
				// The program runs as its own process under mono, so that when the no-window path
				// exits it ends that process only; the 60 second wait bounds a run that never
				// ends.
				if (!program.WaitForExit(60000)) {
					program.Kill();
				}
				Assert.Equal(0, program.ExitCode);
			}

			XmlDocument output = new XmlDocument();
			output.Load(job);
			Func<String, String> value = name => output.DocumentElement[name].InnerText;
			// Every input is written back, including the ones the job left out; values are one
			// above the combo indexes, and the diameter has five decimals.
			Assert.Equal(new String[] { "1", "4", "2", "30", "0.37500", "3", "1", "3", "6000", "800" }, new String[] { "UnitsType", "MaterialType", "MaterialHardnessType", "MaterialHardness", "ToolDiameter", "NumberOfFlutes", "ToolpathType", "ToolpathEntryType", "MaximumRPM", "MaximumFeedRate" }.Select(value));
			// Alloy steel slotting at 30 HRC (0.83) with TiN: 380 SFM, 0.0018 in at 0.5 in.
			double sfm = 380 * .9 * 1.1 * 1.0 * .83;
			// 380 x 0.9 x 1.1 x 0.83 is about 312 SFM; the chip load scales by 0.375 / 0.5.
			String[] results = Results(sfm, .375, .0018 * .375 / .5 * .9 * .83, 3);
			// Conservative elements appear in the same order as Results gives them.
			Assert.Equal(results, output.SelectNodes("//*[@Recommendation='Conservative']").Cast<XmlNode>().Select(node => node.InnerText));
			// Slotting at 0.375 in gives a full-width stepover and half-diameter depth; entry type
			// 3 gives a 1.5 angle.
			Assert.Equal(new String[] { "0.375", "0.188", "1.5" }, new String[] { "Stepover", "DepthOfCut", "EntryAngle" }.Select(value));

			using (Form1 form = Open(job)) {
				Assert.Equal(3, form.NumberOfFlutes.Value);
				// With the window open, each change rewrites the file at once: coating index 0 is
				// saved as 1, and the SFM loses the 1.1.
				Choose(form.CoatingCombo, 0);
				output.Load(job);
				Assert.Equal("1", value("CoatingType"));
				Assert.Equal(Convert.ToInt32(380 * .9 * 1.0 * 1.0 * .83).ToString(), output.SelectSingleNode("//SFM[@Recommendation='Conservative']").InnerText);
			}
			File.Delete(job);
		}

		[Theory]
		[InlineData(null)]
		[InlineData("not XML")]
		[InlineData("<MillingAdvisor><MaterialType>99</MaterialType><NumberOfFlutes>50</NumberOfFlutes><CoatingType>none</CoatingType><ToolpathType>1</ToolpathType></MillingAdvisor>")]
		public void AJobFileThatCannotBeReadKeepsTheDefaults(String content)
		{
			// A fresh temporary name; with null content no file exists at all.
			String job = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			if (content != null) {
				File.WriteAllText(job, content);
			}
			using (Form1 form = Open(job)) {
				// Unreadable content keeps every default; readable content with bad values keeps
				// those defaults but applies ToolpathType 1 (index 0), and the flute count becomes
				// 4.
				Assert.Equal(new int[] { 2, 2, content != null && content.StartsWith("<") ? 0 : 4 }, new int[] { form.MaterialTypeCombo.SelectedIndex, form.CoatingCombo.SelectedIndex, form.ToolpathTypeCombo.SelectedIndex });
				Assert.Equal(content != null && content.StartsWith("<") ? 4 : 5, form.NumberOfFlutes.Value);
			}
			XmlDocument output = new XmlDocument();
			output.Load(job);
			// Even then the file is written with the current state, material index 2 saved as 3.
			Assert.Equal("3", output.DocumentElement["MaterialType"].InnerText);
			File.Delete(job);
		}

		[Fact]
		public void TheInstallerLanguagePicksTheCultureAndLocalizedColumns()
		{
			String keyName = "Software\\Dallefen Technologies, Inc.\\Milling Advisor";
			String folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			// A copy of the database is altered, so the shipped file keeps its columns.
			File.Copy("Advisor.s3db", Path.Combine(folder, "Advisor.s3db"));
			String home = Environment.CurrentDirectory;
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			try {
				Environment.CurrentDirectory = folder;
				new SQLiteDatabase("Advisor.s3db").GetDataTable("ALTER TABLE Holder ADD COLUMN name_de TEXT; UPDATE Holder SET name_de = 'DE ' || name; ALTER TABLE HardnessInfo ADD COLUMN name_de TEXT; UPDATE HardnessInfo SET name_de = 'DE ' || name");
				using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(keyName)) {
					// Locale ID 1031 stored as the installer language should give the de-DE UI
					// culture and names from name_de columns; writing under LocalMachine needs the
					// rights for it.
					key.SetValue("Installer Language", 1031);
				}
				using (Form1 form = Open()) {
					Assert.Equal("de-DE", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
					Assert.Equal("DE Shrink fit", form.ToolHolderCombo.Items[0]);
					// MachineTaper gets no name_de column here, so it keeps its plain names.
					Assert.Equal("CAT40 / BT40", form.MachineTaperCombo.Items[1]);
					Assert.Equal("DE Brinell (HB)", form.MaterialHardnessCombo.Items[0]);
					// The culture changes names only, not the figures.
					Assert.Equal(Results(650 * .9 * 1.25, .5, .0035 * .9, 5), Lo(form));
				}
			}
			finally {
				using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyName, true)) {
					key.DeleteValue("Installer Language");
				}
				// The culture and working directory are restored before the temporary folder is
				// deleted, since it cannot be removed while it is the current directory.
				System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
				Environment.CurrentDirectory = home;
				Directory.Delete(folder, true);
			}
		}
	}
}
