/*
 * A Windows Forms dialog that recommends milling surface speed, spindle RPM, chip load, feed,
 * stepover, depth of cut and entry values from the user's material, tool and machine choices. On
 * first display it fills every drop-down from a local SQLite file and, if a path was passed,
 * restores the inputs from that XML file. It then runs Calculate, which multiplies base values by
 * factors looked up by id (combo index plus one) and limits them to the entered maximum RPM and
 * feed. Edits funnel through OnUpdateParam into Calculate, and each Calculate rewrites the XML
 * file when a path was given. Focus handlers fill the shared information panel with help text or a
 * picture, and m_loaded stops a load from having its flute count overwritten.
 */
using System;
using System.Data;
using System.Drawing.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace MillingAdvisor
{
	/// <summary>
	/// The main calculator window. Every lookup assumes that a row's database id equals its
	/// position in the matching combo plus one.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and the null check in
		/// Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// Child components are released only on an explicit Dispose, not from a finalizer; the
			// base call runs in both cases.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		internal System.Windows.Forms.RichTextBox InformationTextBox;
		/// <summary>
		/// Read-only output for the conservative end of the surface-speed range; the matching Hi
		/// box holds the aggressive end. Both are 10% either side of the table value and are
		/// written only by Calculate.
		/// </summary>
		internal System.Windows.Forms.TextBox SFMLo;
		internal System.Windows.Forms.ComboBox ToolLengthCombo;
		/// <summary>
		/// User limit on feed. If the text is not a number, Calculate resets it to 800, or to 20
		/// for metric.
		/// </summary>
		internal System.Windows.Forms.TextBox MaximumFeedRate;
		internal System.Windows.Forms.Label FPT;
		/// <summary>
		/// User limit on spindle speed. If the text is not a number, Calculate resets it to 12000.
		/// </summary>
		internal System.Windows.Forms.TextBox MaximumRPM;
		internal System.Windows.Forms.Label MaximumFeedIPM;
		internal System.Windows.Forms.Label IPM;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.TextBox RPMLo;
		internal System.Windows.Forms.ComboBox ToolHolderCombo;
		internal System.Windows.Forms.Label Label15;
		internal System.Windows.Forms.Label Label11;
		internal System.Windows.Forms.ComboBox MachineTaperCombo;
		internal System.Windows.Forms.Label RPM;
		internal System.Windows.Forms.Label Label10;
		internal System.Windows.Forms.ComboBox PartHoldingCombo;
		internal System.Windows.Forms.Label Label19;
		internal System.Windows.Forms.Label Label9;
		internal System.Windows.Forms.ComboBox ToolpathEntryCombo;
		internal System.Windows.Forms.Label Label20;
		internal System.Windows.Forms.TextBox FPTLo;
		internal System.Windows.Forms.ComboBox ToolpathTypeCombo;
		internal System.Windows.Forms.Label Label8;
		internal System.Windows.Forms.Label Label14;
		internal System.Windows.Forms.ComboBox CoatingCombo;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Label SFM;
		internal System.Windows.Forms.Button Close;
		internal System.Windows.Forms.Label Label7;
		/// <summary>
		/// The designer sets a range of 2 to 20 and a value of 4. ValueChanged is wired to
		/// OnUpdateParam, so a value changed in code also triggers a recalculation.
		/// </summary>
		internal System.Windows.Forms.NumericUpDown NumberOfFlutes;
		internal System.Windows.Forms.Label Label4;
		/// <summary>
		/// Diameter in inches, or in millimetres when metric is chosen. OnUpdateParam evaluates and
		/// rewrites this text before each Calculate.
		/// </summary>
		internal System.Windows.Forms.TextBox ToolDiameter;
		/// <summary>
		/// Hardness value on the scale chosen in MaterialHardnessCombo. getHardnessFactor
		/// interpolates it against that scale's column.
		/// </summary>
		internal System.Windows.Forms.TextBox MaterialHardness;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.TextBox IPMLo;
		internal System.Windows.Forms.TextBox StepoverLo;
		internal System.Windows.Forms.ComboBox MaterialHardnessCombo;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.ComboBox MaterialTypeCombo;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.GroupBox GroupBox2;
		internal System.Windows.Forms.TextBox IPMHi;
		internal System.Windows.Forms.TextBox FPTHi;
		internal System.Windows.Forms.TextBox RPMHi;
		internal System.Windows.Forms.TextBox SFMHi;
		internal System.Windows.Forms.TextBox DepthOfCutLo;
		internal System.Windows.Forms.Label label22;
		/// <summary>
		/// Index 0 is treated as imperial and index 1 as metric throughout the calculations.
		/// </summary>
		internal System.Windows.Forms.ComboBox UnitsCombo;
		internal System.Windows.Forms.Label DepthOfCutRatio;
		internal System.Windows.Forms.Label StepoverPercentage;
		/// <summary>
		/// Shown by Calculate when either RPM value was limited by MaximumRPM.
		/// </summary>
		private System.Windows.Forms.Label MaximumRPMWarning;
		/// <summary>
		/// Shown by Calculate when either feed value was limited by MaximumFeedRate.
		/// </summary>
		private System.Windows.Forms.Label MaximumFeedWarning;
		internal System.Windows.Forms.TextBox EntryIPM;
		internal System.Windows.Forms.Label IPMEntry;
		internal System.Windows.Forms.TextBox EntryRPM;
		internal System.Windows.Forms.Label label17;
		internal System.Windows.Forms.TextBox EntryAngle;
		internal System.Windows.Forms.Label label16;
		/// <summary>
		/// Hidden together with ToolpathEntryCombo when the fifth toolpath type is chosen.
		/// </summary>
		internal System.Windows.Forms.Label EntryLabel;
		private System.Windows.Forms.GroupBox groupBox3;
		internal System.Windows.Forms.Button About;
		/// <summary>
		/// Shares the information area with InformationTextBox; the handlers keep exactly one of
		/// the two visible.
		/// </summary>
		private System.Windows.Forms.PictureBox InformationPictureBox;
		/// <summary>
		/// Swapped between two images by OnToolpathTypeChanged. It starts with the image used for
		/// the fifth toolpath type, which is also the default selection.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox1;



		/// <summary>
		/// Builds all controls and applies their localized text and layout from resources for the
		/// current UI culture. It wires combos to SelectionChangeCommitted, which fires only on a
		/// user's choice and not when SelectedIndex is set in code. Text boxes recalculate on Leave
		/// or the Enter key.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.InformationTextBox = new System.Windows.Forms.RichTextBox();
			this.SFMLo = new System.Windows.Forms.TextBox();
			this.ToolLengthCombo = new System.Windows.Forms.ComboBox();
			this.MaximumFeedRate = new System.Windows.Forms.TextBox();
			this.FPT = new System.Windows.Forms.Label();
			this.MaximumRPM = new System.Windows.Forms.TextBox();
			this.MaximumFeedIPM = new System.Windows.Forms.Label();
			this.IPM = new System.Windows.Forms.Label();
			this.Label12 = new System.Windows.Forms.Label();
			this.RPMLo = new System.Windows.Forms.TextBox();
			this.ToolHolderCombo = new System.Windows.Forms.ComboBox();
			this.Label15 = new System.Windows.Forms.Label();
			this.Label11 = new System.Windows.Forms.Label();
			this.MachineTaperCombo = new System.Windows.Forms.ComboBox();
			this.RPM = new System.Windows.Forms.Label();
			this.Label10 = new System.Windows.Forms.Label();
			this.PartHoldingCombo = new System.Windows.Forms.ComboBox();
			this.Label19 = new System.Windows.Forms.Label();
			this.Label9 = new System.Windows.Forms.Label();
			this.ToolpathEntryCombo = new System.Windows.Forms.ComboBox();
			this.Label20 = new System.Windows.Forms.Label();
			this.FPTLo = new System.Windows.Forms.TextBox();
			this.ToolpathTypeCombo = new System.Windows.Forms.ComboBox();
			this.Label8 = new System.Windows.Forms.Label();
			this.Label14 = new System.Windows.Forms.Label();
			this.CoatingCombo = new System.Windows.Forms.ComboBox();
			this.Label5 = new System.Windows.Forms.Label();
			this.SFM = new System.Windows.Forms.Label();
			this.Close = new System.Windows.Forms.Button();
			this.Label7 = new System.Windows.Forms.Label();
			this.NumberOfFlutes = new System.Windows.Forms.NumericUpDown();
			this.Label4 = new System.Windows.Forms.Label();
			this.ToolDiameter = new System.Windows.Forms.TextBox();
			this.MaterialHardness = new System.Windows.Forms.TextBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.IPMLo = new System.Windows.Forms.TextBox();
			this.StepoverLo = new System.Windows.Forms.TextBox();
			this.MaterialHardnessCombo = new System.Windows.Forms.ComboBox();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.EntryLabel = new System.Windows.Forms.Label();
			this.MaximumFeedWarning = new System.Windows.Forms.Label();
			this.MaximumRPMWarning = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.UnitsCombo = new System.Windows.Forms.ComboBox();
			this.MaterialTypeCombo = new System.Windows.Forms.ComboBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.DepthOfCutRatio = new System.Windows.Forms.Label();
			this.StepoverPercentage = new System.Windows.Forms.Label();
			this.IPMHi = new System.Windows.Forms.TextBox();
			this.FPTHi = new System.Windows.Forms.TextBox();
			this.RPMHi = new System.Windows.Forms.TextBox();
			this.SFMHi = new System.Windows.Forms.TextBox();
			this.DepthOfCutLo = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.EntryIPM = new System.Windows.Forms.TextBox();
			this.IPMEntry = new System.Windows.Forms.Label();
			this.EntryRPM = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.EntryAngle = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.About = new System.Windows.Forms.Button();
			this.InformationPictureBox = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.NumberOfFlutes)).BeginInit();
			this.GroupBox1.SuspendLayout();
			this.GroupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.InformationPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// InformationTextBox
			// 
			this.InformationTextBox.AccessibleDescription = null;
			this.InformationTextBox.AccessibleName = null;
			resources.ApplyResources(this.InformationTextBox, "InformationTextBox");
			this.InformationTextBox.BackColor = System.Drawing.Color.White;
			this.InformationTextBox.BackgroundImage = null;
			this.InformationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.InformationTextBox.Name = "InformationTextBox";
			this.InformationTextBox.ReadOnly = true;
			// 
			// SFMLo
			// 
			this.SFMLo.AccessibleDescription = null;
			this.SFMLo.AccessibleName = null;
			resources.ApplyResources(this.SFMLo, "SFMLo");
			this.SFMLo.BackgroundImage = null;
			this.SFMLo.Font = null;
			this.SFMLo.Name = "SFMLo";
			this.SFMLo.ReadOnly = true;
			// 
			// ToolLengthCombo
			// 
			this.ToolLengthCombo.AccessibleDescription = null;
			this.ToolLengthCombo.AccessibleName = null;
			resources.ApplyResources(this.ToolLengthCombo, "ToolLengthCombo");
			this.ToolLengthCombo.BackgroundImage = null;
			this.ToolLengthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ToolLengthCombo.Font = null;
			this.ToolLengthCombo.FormattingEnabled = true;
			this.ToolLengthCombo.Name = "ToolLengthCombo";
			this.ToolLengthCombo.SelectionChangeCommitted += new System.EventHandler(this.OnToolLengthChanged);
			this.ToolLengthCombo.Enter += new System.EventHandler(this.OnToolLengthSelected);
			// 
			// MaximumFeedRate
			// 
			this.MaximumFeedRate.AccessibleDescription = null;
			this.MaximumFeedRate.AccessibleName = null;
			resources.ApplyResources(this.MaximumFeedRate, "MaximumFeedRate");
			this.MaximumFeedRate.BackgroundImage = null;
			this.MaximumFeedRate.Font = null;
			this.MaximumFeedRate.Name = "MaximumFeedRate";
			this.MaximumFeedRate.Leave += new System.EventHandler(this.OnUpdateParam);
			this.MaximumFeedRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressed);
			this.MaximumFeedRate.Enter += new System.EventHandler(this.OnMaximumFeedRateSelected);
			// 
			// FPT
			// 
			this.FPT.AccessibleDescription = null;
			this.FPT.AccessibleName = null;
			resources.ApplyResources(this.FPT, "FPT");
			this.FPT.Font = null;
			this.FPT.Name = "FPT";
			// 
			// MaximumRPM
			// 
			this.MaximumRPM.AccessibleDescription = null;
			this.MaximumRPM.AccessibleName = null;
			resources.ApplyResources(this.MaximumRPM, "MaximumRPM");
			this.MaximumRPM.BackgroundImage = null;
			this.MaximumRPM.Font = null;
			this.MaximumRPM.Name = "MaximumRPM";
			this.MaximumRPM.Leave += new System.EventHandler(this.OnUpdateParam);
			this.MaximumRPM.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressed);
			this.MaximumRPM.Enter += new System.EventHandler(this.OnMaximumRPMSelected);
			// 
			// MaximumFeedIPM
			// 
			this.MaximumFeedIPM.AccessibleDescription = null;
			this.MaximumFeedIPM.AccessibleName = null;
			resources.ApplyResources(this.MaximumFeedIPM, "MaximumFeedIPM");
			this.MaximumFeedIPM.Font = null;
			this.MaximumFeedIPM.Name = "MaximumFeedIPM";
			// 
			// IPM
			// 
			this.IPM.AccessibleDescription = null;
			this.IPM.AccessibleName = null;
			resources.ApplyResources(this.IPM, "IPM");
			this.IPM.Font = null;
			this.IPM.Name = "IPM";
			// 
			// Label12
			// 
			this.Label12.AccessibleDescription = null;
			this.Label12.AccessibleName = null;
			resources.ApplyResources(this.Label12, "Label12");
			this.Label12.Font = null;
			this.Label12.Name = "Label12";
			// 
			// RPMLo
			// 
			this.RPMLo.AccessibleDescription = null;
			this.RPMLo.AccessibleName = null;
			resources.ApplyResources(this.RPMLo, "RPMLo");
			this.RPMLo.BackgroundImage = null;
			this.RPMLo.Font = null;
			this.RPMLo.Name = "RPMLo";
			this.RPMLo.ReadOnly = true;
			// 
			// ToolHolderCombo
			// 
			this.ToolHolderCombo.AccessibleDescription = null;
			this.ToolHolderCombo.AccessibleName = null;
			resources.ApplyResources(this.ToolHolderCombo, "ToolHolderCombo");
			this.ToolHolderCombo.BackgroundImage = null;
			this.ToolHolderCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ToolHolderCombo.Font = null;
			this.ToolHolderCombo.FormattingEnabled = true;
			this.ToolHolderCombo.Name = "ToolHolderCombo";
			this.ToolHolderCombo.SelectionChangeCommitted += new System.EventHandler(this.OnUpdateParam);
			this.ToolHolderCombo.Enter += new System.EventHandler(this.OnToolHolderComboSelected);
			// 
			// Label15
			// 
			this.Label15.AccessibleDescription = null;
			this.Label15.AccessibleName = null;
			resources.ApplyResources(this.Label15, "Label15");
			this.Label15.Font = null;
			this.Label15.Name = "Label15";
			// 
			// Label11
			// 
			this.Label11.AccessibleDescription = null;
			this.Label11.AccessibleName = null;
			resources.ApplyResources(this.Label11, "Label11");
			this.Label11.Font = null;
			this.Label11.Name = "Label11";
			// 
			// MachineTaperCombo
			// 
			this.MachineTaperCombo.AccessibleDescription = null;
			this.MachineTaperCombo.AccessibleName = null;
			resources.ApplyResources(this.MachineTaperCombo, "MachineTaperCombo");
			this.MachineTaperCombo.BackgroundImage = null;
			this.MachineTaperCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MachineTaperCombo.Font = null;
			this.MachineTaperCombo.FormattingEnabled = true;
			this.MachineTaperCombo.Name = "MachineTaperCombo";
			this.MachineTaperCombo.SelectionChangeCommitted += new System.EventHandler(this.OnUpdateParam);
			this.MachineTaperCombo.Enter += new System.EventHandler(this.OnMachineTaperComboSelected);
			// 
			// RPM
			// 
			this.RPM.AccessibleDescription = null;
			this.RPM.AccessibleName = null;
			resources.ApplyResources(this.RPM, "RPM");
			this.RPM.Font = null;
			this.RPM.Name = "RPM";
			// 
			// Label10
			// 
			this.Label10.AccessibleDescription = null;
			this.Label10.AccessibleName = null;
			resources.ApplyResources(this.Label10, "Label10");
			this.Label10.Font = null;
			this.Label10.Name = "Label10";
			// 
			// PartHoldingCombo
			// 
			this.PartHoldingCombo.AccessibleDescription = null;
			this.PartHoldingCombo.AccessibleName = null;
			resources.ApplyResources(this.PartHoldingCombo, "PartHoldingCombo");
			this.PartHoldingCombo.BackgroundImage = null;
			this.PartHoldingCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PartHoldingCombo.Font = null;
			this.PartHoldingCombo.FormattingEnabled = true;
			this.PartHoldingCombo.Name = "PartHoldingCombo";
			this.PartHoldingCombo.SelectionChangeCommitted += new System.EventHandler(this.OnUpdateParam);
			this.PartHoldingCombo.Enter += new System.EventHandler(this.OnPartHoldingComboSelected);
			// 
			// Label19
			// 
			this.Label19.AccessibleDescription = null;
			this.Label19.AccessibleName = null;
			resources.ApplyResources(this.Label19, "Label19");
			this.Label19.Font = null;
			this.Label19.Name = "Label19";
			// 
			// Label9
			// 
			this.Label9.AccessibleDescription = null;
			this.Label9.AccessibleName = null;
			resources.ApplyResources(this.Label9, "Label9");
			this.Label9.Font = null;
			this.Label9.Name = "Label9";
			// 
			// ToolpathEntryCombo
			// 
			this.ToolpathEntryCombo.AccessibleDescription = null;
			this.ToolpathEntryCombo.AccessibleName = null;
			resources.ApplyResources(this.ToolpathEntryCombo, "ToolpathEntryCombo");
			this.ToolpathEntryCombo.BackgroundImage = null;
			this.ToolpathEntryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ToolpathEntryCombo.Font = null;
			this.ToolpathEntryCombo.FormattingEnabled = true;
			this.ToolpathEntryCombo.Name = "ToolpathEntryCombo";
			this.ToolpathEntryCombo.SelectionChangeCommitted += new System.EventHandler(this.OnUpdateParam);
			// 
			// Label20
			// 
			this.Label20.AccessibleDescription = null;
			this.Label20.AccessibleName = null;
			resources.ApplyResources(this.Label20, "Label20");
			this.Label20.Font = null;
			this.Label20.Name = "Label20";
			// 
			// FPTLo
			// 
			this.FPTLo.AccessibleDescription = null;
			this.FPTLo.AccessibleName = null;
			resources.ApplyResources(this.FPTLo, "FPTLo");
			this.FPTLo.BackgroundImage = null;
			this.FPTLo.Font = null;
			this.FPTLo.Name = "FPTLo";
			this.FPTLo.ReadOnly = true;
			// 
			// ToolpathTypeCombo
			// 
			this.ToolpathTypeCombo.AccessibleDescription = null;
			this.ToolpathTypeCombo.AccessibleName = null;
			resources.ApplyResources(this.ToolpathTypeCombo, "ToolpathTypeCombo");
			this.ToolpathTypeCombo.BackgroundImage = null;
			this.ToolpathTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ToolpathTypeCombo.Font = null;
			this.ToolpathTypeCombo.FormattingEnabled = true;
			this.ToolpathTypeCombo.Name = "ToolpathTypeCombo";
			this.ToolpathTypeCombo.SelectionChangeCommitted += new System.EventHandler(this.OnToolpathTypeChanged);
			this.ToolpathTypeCombo.Enter += new System.EventHandler(this.OnToolpathTypeComboSelected);
			// 
			// Label8
			// 
			this.Label8.AccessibleDescription = null;
			this.Label8.AccessibleName = null;
			resources.ApplyResources(this.Label8, "Label8");
			this.Label8.Font = null;
			this.Label8.Name = "Label8";
			// 
			// Label14
			// 
			this.Label14.AccessibleDescription = null;
			this.Label14.AccessibleName = null;
			resources.ApplyResources(this.Label14, "Label14");
			this.Label14.Font = null;
			this.Label14.Name = "Label14";
			// 
			// CoatingCombo
			// 
			this.CoatingCombo.AccessibleDescription = null;
			this.CoatingCombo.AccessibleName = null;
			resources.ApplyResources(this.CoatingCombo, "CoatingCombo");
			this.CoatingCombo.BackgroundImage = null;
			this.CoatingCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CoatingCombo.Font = null;
			this.CoatingCombo.FormattingEnabled = true;
			this.CoatingCombo.Name = "CoatingCombo";
			this.CoatingCombo.SelectionChangeCommitted += new System.EventHandler(this.OnUpdateParam);
			this.CoatingCombo.Enter += new System.EventHandler(this.OnCoatingSelected);
			// 
			// Label5
			// 
			this.Label5.AccessibleDescription = null;
			this.Label5.AccessibleName = null;
			resources.ApplyResources(this.Label5, "Label5");
			this.Label5.Font = null;
			this.Label5.Name = "Label5";
			// 
			// SFM
			// 
			this.SFM.AccessibleDescription = null;
			this.SFM.AccessibleName = null;
			resources.ApplyResources(this.SFM, "SFM");
			this.SFM.Font = null;
			this.SFM.Name = "SFM";
			// 
			// Close
			// 
			this.Close.AccessibleDescription = null;
			this.Close.AccessibleName = null;
			resources.ApplyResources(this.Close, "Close");
			this.Close.BackgroundImage = null;
			this.Close.Font = null;
			this.Close.Name = "Close";
			this.Close.UseVisualStyleBackColor = true;
			this.Close.Click += new System.EventHandler(this.OnClose);
			// 
			// Label7
			// 
			this.Label7.AccessibleDescription = null;
			this.Label7.AccessibleName = null;
			resources.ApplyResources(this.Label7, "Label7");
			this.Label7.Font = null;
			this.Label7.Name = "Label7";
			// 
			// NumberOfFlutes
			// 
			this.NumberOfFlutes.AccessibleDescription = null;
			this.NumberOfFlutes.AccessibleName = null;
			resources.ApplyResources(this.NumberOfFlutes, "NumberOfFlutes");
			this.NumberOfFlutes.Font = null;
			this.NumberOfFlutes.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.NumberOfFlutes.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.NumberOfFlutes.Name = "NumberOfFlutes";
			this.NumberOfFlutes.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.NumberOfFlutes.ValueChanged += new System.EventHandler(this.OnUpdateParam);
			this.NumberOfFlutes.Leave += new System.EventHandler(this.OnUpdateParam);
			this.NumberOfFlutes.Enter += new System.EventHandler(this.OnNumberOfFlutesEnter);
			this.NumberOfFlutes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			// 
			// Label4
			// 
			this.Label4.AccessibleDescription = null;
			this.Label4.AccessibleName = null;
			resources.ApplyResources(this.Label4, "Label4");
			this.Label4.Font = null;
			this.Label4.Name = "Label4";
			// 
			// ToolDiameter
			// 
			this.ToolDiameter.AccessibleDescription = null;
			this.ToolDiameter.AccessibleName = null;
			resources.ApplyResources(this.ToolDiameter, "ToolDiameter");
			this.ToolDiameter.BackgroundImage = null;
			this.ToolDiameter.Font = null;
			this.ToolDiameter.Name = "ToolDiameter";
			this.ToolDiameter.Leave += new System.EventHandler(this.OnUpdateParam);
			this.ToolDiameter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressed);
			this.ToolDiameter.Enter += new System.EventHandler(this.OnToolDiameterEnter);
			// 
			// MaterialHardness
			// 
			this.MaterialHardness.AccessibleDescription = null;
			this.MaterialHardness.AccessibleName = null;
			resources.ApplyResources(this.MaterialHardness, "MaterialHardness");
			this.MaterialHardness.BackgroundImage = null;
			this.MaterialHardness.Font = null;
			this.MaterialHardness.Name = "MaterialHardness";
			this.MaterialHardness.Leave += new System.EventHandler(this.OnUpdateParam);
			this.MaterialHardness.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressed);
			this.MaterialHardness.Enter += new System.EventHandler(this.OnHardnessSelected);
			// 
			// Label3
			// 
			this.Label3.AccessibleDescription = null;
			this.Label3.AccessibleName = null;
			resources.ApplyResources(this.Label3, "Label3");
			this.Label3.Font = null;
			this.Label3.Name = "Label3";
			// 
			// IPMLo
			// 
			this.IPMLo.AccessibleDescription = null;
			this.IPMLo.AccessibleName = null;
			resources.ApplyResources(this.IPMLo, "IPMLo");
			this.IPMLo.BackgroundImage = null;
			this.IPMLo.Font = null;
			this.IPMLo.Name = "IPMLo";
			this.IPMLo.ReadOnly = true;
			// 
			// StepoverLo
			// 
			this.StepoverLo.AccessibleDescription = null;
			this.StepoverLo.AccessibleName = null;
			resources.ApplyResources(this.StepoverLo, "StepoverLo");
			this.StepoverLo.BackgroundImage = null;
			this.StepoverLo.Font = null;
			this.StepoverLo.Name = "StepoverLo";
			this.StepoverLo.ReadOnly = true;
			// 
			// MaterialHardnessCombo
			// 
			this.MaterialHardnessCombo.AccessibleDescription = null;
			this.MaterialHardnessCombo.AccessibleName = null;
			resources.ApplyResources(this.MaterialHardnessCombo, "MaterialHardnessCombo");
			this.MaterialHardnessCombo.BackgroundImage = null;
			this.MaterialHardnessCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MaterialHardnessCombo.Font = null;
			this.MaterialHardnessCombo.FormattingEnabled = true;
			this.MaterialHardnessCombo.Name = "MaterialHardnessCombo";
			this.MaterialHardnessCombo.SelectionChangeCommitted += new System.EventHandler(this.OnHardnessChanged);
			this.MaterialHardnessCombo.Enter += new System.EventHandler(this.OnHardnessSelected);
			// 
			// GroupBox1
			// 
			this.GroupBox1.AccessibleDescription = null;
			this.GroupBox1.AccessibleName = null;
			resources.ApplyResources(this.GroupBox1, "GroupBox1");
			this.GroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.GroupBox1.BackgroundImage = null;
			this.GroupBox1.Controls.Add(this.EntryLabel);
			this.GroupBox1.Controls.Add(this.MaximumFeedWarning);
			this.GroupBox1.Controls.Add(this.MaximumRPMWarning);
			this.GroupBox1.Controls.Add(this.ToolLengthCombo);
			this.GroupBox1.Controls.Add(this.label22);
			this.GroupBox1.Controls.Add(this.UnitsCombo);
			this.GroupBox1.Controls.Add(this.MaximumFeedRate);
			this.GroupBox1.Controls.Add(this.MaximumRPM);
			this.GroupBox1.Controls.Add(this.MaximumFeedIPM);
			this.GroupBox1.Controls.Add(this.Label12);
			this.GroupBox1.Controls.Add(this.ToolHolderCombo);
			this.GroupBox1.Controls.Add(this.Label11);
			this.GroupBox1.Controls.Add(this.MachineTaperCombo);
			this.GroupBox1.Controls.Add(this.Label10);
			this.GroupBox1.Controls.Add(this.PartHoldingCombo);
			this.GroupBox1.Controls.Add(this.Label9);
			this.GroupBox1.Controls.Add(this.ToolpathEntryCombo);
			this.GroupBox1.Controls.Add(this.ToolpathTypeCombo);
			this.GroupBox1.Controls.Add(this.Label8);
			this.GroupBox1.Controls.Add(this.CoatingCombo);
			this.GroupBox1.Controls.Add(this.Label5);
			this.GroupBox1.Controls.Add(this.Label7);
			this.GroupBox1.Controls.Add(this.NumberOfFlutes);
			this.GroupBox1.Controls.Add(this.Label4);
			this.GroupBox1.Controls.Add(this.ToolDiameter);
			this.GroupBox1.Controls.Add(this.Label3);
			this.GroupBox1.Controls.Add(this.MaterialHardness);
			this.GroupBox1.Controls.Add(this.MaterialHardnessCombo);
			this.GroupBox1.Controls.Add(this.MaterialTypeCombo);
			this.GroupBox1.Controls.Add(this.Label2);
			this.GroupBox1.Controls.Add(this.Label1);
			this.GroupBox1.Font = null;
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.TabStop = false;
			// 
			// EntryLabel
			// 
			this.EntryLabel.AccessibleDescription = null;
			this.EntryLabel.AccessibleName = null;
			resources.ApplyResources(this.EntryLabel, "EntryLabel");
			this.EntryLabel.Font = null;
			this.EntryLabel.Name = "EntryLabel";
			// 
			// MaximumFeedWarning
			// 
			this.MaximumFeedWarning.AccessibleDescription = null;
			this.MaximumFeedWarning.AccessibleName = null;
			resources.ApplyResources(this.MaximumFeedWarning, "MaximumFeedWarning");
			this.MaximumFeedWarning.Name = "MaximumFeedWarning";
			// 
			// MaximumRPMWarning
			// 
			this.MaximumRPMWarning.AccessibleDescription = null;
			this.MaximumRPMWarning.AccessibleName = null;
			resources.ApplyResources(this.MaximumRPMWarning, "MaximumRPMWarning");
			this.MaximumRPMWarning.Name = "MaximumRPMWarning";
			// 
			// label22
			// 
			this.label22.AccessibleDescription = null;
			this.label22.AccessibleName = null;
			resources.ApplyResources(this.label22, "label22");
			this.label22.Font = null;
			this.label22.Name = "label22";
			// 
			// UnitsCombo
			// 
			this.UnitsCombo.AccessibleDescription = null;
			this.UnitsCombo.AccessibleName = null;
			resources.ApplyResources(this.UnitsCombo, "UnitsCombo");
			this.UnitsCombo.BackgroundImage = null;
			this.UnitsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.UnitsCombo.Font = null;
			this.UnitsCombo.FormattingEnabled = true;
			this.UnitsCombo.Items.AddRange(new object[] {
            resources.GetString("UnitsCombo.Items"),
            resources.GetString("UnitsCombo.Items1")});
			this.UnitsCombo.Name = "UnitsCombo";
			this.UnitsCombo.SelectionChangeCommitted += new System.EventHandler(this.OnUnitsChanged);
			this.UnitsCombo.Enter += new System.EventHandler(this.OnUnitsSelected);
			// 
			// MaterialTypeCombo
			// 
			this.MaterialTypeCombo.AccessibleDescription = null;
			this.MaterialTypeCombo.AccessibleName = null;
			resources.ApplyResources(this.MaterialTypeCombo, "MaterialTypeCombo");
			this.MaterialTypeCombo.BackgroundImage = null;
			this.MaterialTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MaterialTypeCombo.Font = null;
			this.MaterialTypeCombo.FormattingEnabled = true;
			this.MaterialTypeCombo.Name = "MaterialTypeCombo";
			this.MaterialTypeCombo.SelectionChangeCommitted += new System.EventHandler(this.OnUpdateParam);
			this.MaterialTypeCombo.Enter += new System.EventHandler(this.OnMaterialSelected);
			// 
			// Label2
			// 
			this.Label2.AccessibleDescription = null;
			this.Label2.AccessibleName = null;
			resources.ApplyResources(this.Label2, "Label2");
			this.Label2.Font = null;
			this.Label2.Name = "Label2";
			// 
			// Label1
			// 
			this.Label1.AccessibleDescription = null;
			this.Label1.AccessibleName = null;
			resources.ApplyResources(this.Label1, "Label1");
			this.Label1.Font = null;
			this.Label1.Name = "Label1";
			// 
			// GroupBox2
			// 
			this.GroupBox2.AccessibleDescription = null;
			this.GroupBox2.AccessibleName = null;
			resources.ApplyResources(this.GroupBox2, "GroupBox2");
			this.GroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.GroupBox2.BackgroundImage = null;
			this.GroupBox2.Controls.Add(this.DepthOfCutRatio);
			this.GroupBox2.Controls.Add(this.StepoverPercentage);
			this.GroupBox2.Controls.Add(this.IPMHi);
			this.GroupBox2.Controls.Add(this.FPTHi);
			this.GroupBox2.Controls.Add(this.RPMHi);
			this.GroupBox2.Controls.Add(this.SFMHi);
			this.GroupBox2.Controls.Add(this.DepthOfCutLo);
			this.GroupBox2.Controls.Add(this.StepoverLo);
			this.GroupBox2.Controls.Add(this.IPMLo);
			this.GroupBox2.Controls.Add(this.Label20);
			this.GroupBox2.Controls.Add(this.FPTLo);
			this.GroupBox2.Controls.Add(this.Label19);
			this.GroupBox2.Controls.Add(this.RPMLo);
			this.GroupBox2.Controls.Add(this.IPM);
			this.GroupBox2.Controls.Add(this.SFMLo);
			this.GroupBox2.Controls.Add(this.FPT);
			this.GroupBox2.Controls.Add(this.Label15);
			this.GroupBox2.Controls.Add(this.RPM);
			this.GroupBox2.Controls.Add(this.Label14);
			this.GroupBox2.Controls.Add(this.SFM);
			this.GroupBox2.Font = null;
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.TabStop = false;
			// 
			// DepthOfCutRatio
			// 
			this.DepthOfCutRatio.AccessibleDescription = null;
			this.DepthOfCutRatio.AccessibleName = null;
			resources.ApplyResources(this.DepthOfCutRatio, "DepthOfCutRatio");
			this.DepthOfCutRatio.Font = null;
			this.DepthOfCutRatio.Name = "DepthOfCutRatio";
			// 
			// StepoverPercentage
			// 
			this.StepoverPercentage.AccessibleDescription = null;
			this.StepoverPercentage.AccessibleName = null;
			resources.ApplyResources(this.StepoverPercentage, "StepoverPercentage");
			this.StepoverPercentage.Font = null;
			this.StepoverPercentage.Name = "StepoverPercentage";
			// 
			// IPMHi
			// 
			this.IPMHi.AccessibleDescription = null;
			this.IPMHi.AccessibleName = null;
			resources.ApplyResources(this.IPMHi, "IPMHi");
			this.IPMHi.BackgroundImage = null;
			this.IPMHi.Font = null;
			this.IPMHi.Name = "IPMHi";
			this.IPMHi.ReadOnly = true;
			// 
			// FPTHi
			// 
			this.FPTHi.AccessibleDescription = null;
			this.FPTHi.AccessibleName = null;
			resources.ApplyResources(this.FPTHi, "FPTHi");
			this.FPTHi.BackgroundImage = null;
			this.FPTHi.Font = null;
			this.FPTHi.Name = "FPTHi";
			this.FPTHi.ReadOnly = true;
			// 
			// RPMHi
			// 
			this.RPMHi.AccessibleDescription = null;
			this.RPMHi.AccessibleName = null;
			resources.ApplyResources(this.RPMHi, "RPMHi");
			this.RPMHi.BackgroundImage = null;
			this.RPMHi.Font = null;
			this.RPMHi.Name = "RPMHi";
			this.RPMHi.ReadOnly = true;
			// 
			// SFMHi
			// 
			this.SFMHi.AccessibleDescription = null;
			this.SFMHi.AccessibleName = null;
			resources.ApplyResources(this.SFMHi, "SFMHi");
			this.SFMHi.BackgroundImage = null;
			this.SFMHi.Font = null;
			this.SFMHi.Name = "SFMHi";
			this.SFMHi.ReadOnly = true;
			// 
			// DepthOfCutLo
			// 
			this.DepthOfCutLo.AccessibleDescription = null;
			this.DepthOfCutLo.AccessibleName = null;
			resources.ApplyResources(this.DepthOfCutLo, "DepthOfCutLo");
			this.DepthOfCutLo.BackgroundImage = null;
			this.DepthOfCutLo.Font = null;
			this.DepthOfCutLo.Name = "DepthOfCutLo";
			this.DepthOfCutLo.ReadOnly = true;
			// 
			// groupBox3
			// 
			this.groupBox3.AccessibleDescription = null;
			this.groupBox3.AccessibleName = null;
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.BackColor = System.Drawing.Color.Transparent;
			this.groupBox3.BackgroundImage = null;
			this.groupBox3.Controls.Add(this.EntryIPM);
			this.groupBox3.Controls.Add(this.IPMEntry);
			this.groupBox3.Controls.Add(this.EntryRPM);
			this.groupBox3.Controls.Add(this.label17);
			this.groupBox3.Controls.Add(this.EntryAngle);
			this.groupBox3.Controls.Add(this.label16);
			this.groupBox3.Font = null;
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// EntryIPM
			// 
			this.EntryIPM.AccessibleDescription = null;
			this.EntryIPM.AccessibleName = null;
			resources.ApplyResources(this.EntryIPM, "EntryIPM");
			this.EntryIPM.BackgroundImage = null;
			this.EntryIPM.Font = null;
			this.EntryIPM.Name = "EntryIPM";
			this.EntryIPM.ReadOnly = true;
			// 
			// IPMEntry
			// 
			this.IPMEntry.AccessibleDescription = null;
			this.IPMEntry.AccessibleName = null;
			resources.ApplyResources(this.IPMEntry, "IPMEntry");
			this.IPMEntry.Font = null;
			this.IPMEntry.Name = "IPMEntry";
			// 
			// EntryRPM
			// 
			this.EntryRPM.AccessibleDescription = null;
			this.EntryRPM.AccessibleName = null;
			resources.ApplyResources(this.EntryRPM, "EntryRPM");
			this.EntryRPM.BackgroundImage = null;
			this.EntryRPM.Font = null;
			this.EntryRPM.Name = "EntryRPM";
			this.EntryRPM.ReadOnly = true;
			// 
			// label17
			// 
			this.label17.AccessibleDescription = null;
			this.label17.AccessibleName = null;
			resources.ApplyResources(this.label17, "label17");
			this.label17.Font = null;
			this.label17.Name = "label17";
			// 
			// EntryAngle
			// 
			this.EntryAngle.AccessibleDescription = null;
			this.EntryAngle.AccessibleName = null;
			resources.ApplyResources(this.EntryAngle, "EntryAngle");
			this.EntryAngle.BackgroundImage = null;
			this.EntryAngle.Font = null;
			this.EntryAngle.Name = "EntryAngle";
			this.EntryAngle.ReadOnly = true;
			// 
			// label16
			// 
			this.label16.AccessibleDescription = null;
			this.label16.AccessibleName = null;
			resources.ApplyResources(this.label16, "label16");
			this.label16.Font = null;
			this.label16.Name = "label16";
			// 
			// About
			// 
			this.About.AccessibleDescription = null;
			this.About.AccessibleName = null;
			resources.ApplyResources(this.About, "About");
			this.About.BackgroundImage = null;
			this.About.Font = null;
			this.About.Name = "About";
			this.About.UseVisualStyleBackColor = true;
			this.About.Click += new System.EventHandler(this.OnAbout);
			// 
			// InformationPictureBox
			// 
			this.InformationPictureBox.AccessibleDescription = null;
			this.InformationPictureBox.AccessibleName = null;
			resources.ApplyResources(this.InformationPictureBox, "InformationPictureBox");
			this.InformationPictureBox.BackColor = System.Drawing.Color.Transparent;
			this.InformationPictureBox.BackgroundImage = null;
			this.InformationPictureBox.Font = null;
			this.InformationPictureBox.ImageLocation = null;
			this.InformationPictureBox.Name = "InformationPictureBox";
			this.InformationPictureBox.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = null;
			this.pictureBox1.AccessibleName = null;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImage = null;
			this.pictureBox1.Font = null;
			this.pictureBox1.Image = global::MillingAdvisor.Properties.Resources.VMH;
			this.pictureBox1.ImageLocation = null;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// Form1
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.About);
			this.Controls.Add(this.Close);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.GroupBox2);
			this.Controls.Add(this.InformationTextBox);
			this.Controls.Add(this.InformationPictureBox);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Load += new System.EventHandler(this.OnLoad);
			this.Shown += new System.EventHandler(this.OnShown);
			((System.ComponentModel.ISupportInitialize)(this.NumberOfFlutes)).EndInit();
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.InformationPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Chooses the UI culture from a registry setting before InitializeComponent runs, because
		/// the resource lookups there read CurrentUICulture.
		/// </summary>
		public Form1(String[] args)
		{
			// Fetch the installer language setting. If it's not set, we're
			// running in developer mode.
			int installerLanguageSetting = Convert.ToInt32(Microsoft.Win32.Registry.GetValue(
				"HKEY_LOCAL_MACHINE\\Software\\Dallefen Technologies, Inc.\\Milling Advisor",
					 "Installer Language", -1));

			// The installer language is in LCID format, but we
			// want the 'Ietf' name here
			if (installerLanguageSetting == 1033)
			{
				// Only the three recognized LCIDs change the culture. A missing key or value gives
				// a number that matches none of them, so the thread keeps the system's culture.
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
			}
			else if (installerLanguageSetting == 1029)
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("cs-CZ");
			}
			else if (installerLanguageSetting == 1031)
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de-DE");
			}
			// args[0] is an optional XML input/output path and args[1] may be "--no_ui".
			m_args = args;
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Command-line arguments, read by OnLoad, OnShown and the XML load and save methods.
		/// </summary>
		private string[] m_args;
		/// <summary>
		/// True while inputs from the XML file are being applied; updateMaterialInformation then
		/// leaves the flute count and maximum alone.
		/// </summary>
		private bool m_loaded;

		private void OnClose(System.Object sender, System.EventArgs e)
		{
			// The Button field named Close hides the inherited method, so the form's own Close
			// must be reached through base.
			base.Close();
		}

		/// <summary>
		/// Returns the column name to use for localized text. It appends the language part of the
		/// UI culture name, for example de-DE gives "material_de", and probes the table by
		/// selecting that column. If the query throws (column absent) or returns no rows, the base
		/// name is used instead. The culture name is expected to contain a hyphen.
		/// </summary>
		private String getLocalizedFieldName(String fieldName, String table, SQLiteDatabase db)
		{
			System.Globalization.CultureInfo current_culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			String culture_string = current_culture.Name;
			String locale = culture_string.Substring(0, culture_string.IndexOf("-"));
			String attemptedFieldName = fieldName + "_" + locale;
			String attemptedCommand = "select " + attemptedFieldName + " from " + table;
			try
			{
				DataTable myTable = db.GetDataTable(attemptedCommand);
				if (myTable.Rows.Count < 1)
				{
					return fieldName;
				}
			}
			catch
			{
				return fieldName;
			}
			return attemptedFieldName;
		}

		/// <summary>
		/// Runs once after the form first appears. Every combo must be filled before
		/// MaybeLoadInputFile, so the indexes restored from the file land on existing items.
		/// </summary>
		private void OnShown(System.Object sender, System.EventArgs e)
		{
			String command;
			DataTable myTable;

			// Setting SelectedIndex in code does not raise SelectionChangeCommitted, so none of
			// these defaults triggers OnUnitsChanged or a calculation.
			UnitsCombo.SelectedIndex = 0;

			// Fetch the set of materials
			SQLiteDatabase db = new SQLiteDatabase("Advisor.s3db");
			String materialField = getLocalizedFieldName("material", "Material", db);
			command = "select " + materialField + " from Material";

			myTable = db.GetDataTable(command);
			foreach (DataRow myRow in myTable.Rows)
			{
				MaterialTypeCombo.Items.Add(myRow[materialField].ToString());
			}
			// Each default index requires the table to return at least that many plus one rows;
			// otherwise setting SelectedIndex throws.
			MaterialTypeCombo.SelectedIndex = 2;

			// Fetch the set of hardnesses
			String hardnessField = getLocalizedFieldName("name", "HardnessInfo", db);
			// Only hardness scales flagged as used are offered. getHardnessFactor looks up the
			// chosen entry by its name in this same column.
			command = "select " + hardnessField + ", used from HardnessInfo WHERE used='Y'";

			myTable = db.GetDataTable(command);
			foreach (DataRow myRow in myTable.Rows)
			{
				MaterialHardnessCombo.Items.Add(myRow[hardnessField].ToString());
			}
			MaterialHardnessCombo.SelectedIndex = 0;

			// Fetch the set of tool lengths
			String lengthField = getLocalizedFieldName("name", "ToolLength", db);
			command = "select " + lengthField + ", length_lo, length_hi from ToolLength";

			myTable = db.GetDataTable(command);
			foreach (DataRow myRow in myTable.Rows)
			{
				ToolLengthCombo.Items.Add(myRow[lengthField].ToString());
			}
			ToolLengthCombo.SelectedIndex = 1;

			// Fetch the set of coatings
			String coatingField = getLocalizedFieldName("name", "Coating", db);
			command = "select " + coatingField + " from Coating";

			myTable = db.GetDataTable(command);
			foreach (DataRow myRow in myTable.Rows)
			{
				CoatingCombo.Items.Add(myRow[coatingField].ToString());
			}
			CoatingCombo.SelectedIndex = 2;

			// Get the toolpath types
			String typeField = getLocalizedFieldName("name", "ToolpathType", db);
			command = "select " + typeField + " from ToolpathType";
			myTable = db.GetDataTable(command);
			foreach (DataRow myRow in myTable.Rows)
			{
				ToolpathTypeCombo.Items.Add(myRow[typeField].ToString());
			}
			// Index 4 is toolpath id 5, the type Calculate flags as isVolumill. This matches
			// pictureBox1's designer image, since OnToolpathTypeChanged is not raised here.
			ToolpathTypeCombo.SelectedIndex = 4;

			// Fetch the set of machining entry operations
			String entryField = getLocalizedFieldName("name", "EntryType", db);
			command = "select " + entryField + " from EntryType";

			myTable = db.GetDataTable(command);
			foreach (DataRow myRow in myTable.Rows)
			{
				ToolpathEntryCombo.Items.Add(myRow[entryField].ToString());
			}
			ToolpathEntryCombo.SelectedIndex = 3;

			// Fetch the set of part holding information
			String fixturingField = getLocalizedFieldName("name", "Fixturing", db);
			command = "select " + fixturingField + " from Fixturing";

			myTable = db.GetDataTable(command);
			foreach (DataRow myRow in myTable.Rows)
			{
				PartHoldingCombo.Items.Add(myRow[fixturingField].ToString());
			}
			PartHoldingCombo.SelectedIndex = 1;

			// Fetch the set of machine tapers
			String taperField = getLocalizedFieldName("name", "Taper", db);
			command = "select " + taperField + " from Taper";

			myTable = db.GetDataTable(command);
			foreach (DataRow myRow in myTable.Rows)
			{
				MachineTaperCombo.Items.Add(myRow[taperField].ToString());
			}
			MachineTaperCombo.SelectedIndex = 1;

			// Fetch the set of tool holders
			String holderField = getLocalizedFieldName("name", "Holder", db);
			command = "select " + holderField + " from Holder";

			myTable = db.GetDataTable(command);
			foreach (DataRow myRow in myTable.Rows)
			{
				ToolHolderCombo.Items.Add(myRow[holderField].ToString());
			}
			ToolHolderCombo.SelectedIndex = 0;

			// m_loaded is held true across updateMaterialInformation, so flute values restored
			// from the file survive the first refresh.
			m_loaded = MaybeLoadInputFile();

			// Display the initial state of the material information, and do the
			// initial calcs
			updateMaterialInformation();
			Calculate();

			MaterialTypeCombo.Focus();
			// Cleared after the first refresh so later material changes reset the flute count
			// again.
			m_loaded = false;
			if (m_args.Count() == 2)
			{
                // With "--no_ui" the window closes after one calculation. By then Calculate has
                // already written the results to the file named in m_args[0].
                if (m_args[1] == "--no_ui")
                {
                    base.Close();
                }
			}
		}

		/// <summary>
		/// Returns the value at key by straight-line interpolation between two adjacent rows, which
		/// must be sorted ascending by keyName. Keys outside the table extrapolate from the first
		/// or last pair of rows. Fewer than two rows returns 0.0.
		/// </summary>
		private double linearlyInterpolate(System.Data.DataTable table, String keyName, String valueName, double key)
		{
			if (table.Rows.Count < 2) {
				return 0.0;
			}

			int thisRow;
			for (thisRow = 0; thisRow < table.Rows.Count; thisRow++) {
				double valueInRow = Convert.ToDouble(table.Rows[thisRow][keyName]);
				// Stops at the first row whose key exceeds the target and steps back one, leaving
				// thisRow at the lower end of the bracketing pair.
				if (key < valueInRow) {
					thisRow--;
					break;
				}
			}
			// Example with keys 100, 200, 300 and values 1.0, 0.8, 0.6. Key 250 stops at row 2, so
			// thisRow is 1 and the result is 0.8 + 0.5 × (−0.2) = 0.7. Key 350 ends the loop at 3,
			// is reset to 1 and gives 0.5. Key 50 breaks at −1, is reset to 0 and gives 1.1.
			if (thisRow == table.Rows.Count) {
				thisRow = table.Rows.Count - 2;
			}
			else if (thisRow < 0) {
				thisRow = 0;
			}
			double keyRatio = (key - Convert.ToDouble(table.Rows[thisRow][keyName]))/(Convert.ToDouble(table.Rows[thisRow+1][keyName]) - Convert.ToDouble(table.Rows[thisRow][keyName]));
			double result = Convert.ToDouble(table.Rows[thisRow][valueName]) + keyRatio * (Convert.ToDouble(table.Rows[thisRow + 1][valueName]) - Convert.ToDouble(table.Rows[thisRow][valueName]));
			return result;
		}

		/// <summary>
		/// Produces the conservative and aggressive chip load per tooth in inches. It finds the
		/// toolpath code by id and reads column "M&lt;material id&gt;" from the first FPT row for
		/// that code. That value is scaled linearly from the row's tool_diameter to the entered
		/// diameter.
		/// </summary>
		private void getChipLoadFromDatabase(ref double clptLo, ref double clptHi)
		{
			// Fetch the toolpath type from the database
			SQLiteDatabase db = new SQLiteDatabase("Advisor.s3db");
			int toolpathIndex = 1 + ToolpathTypeCombo.SelectedIndex;
			String command = "select code from ToolpathType WHERE id=" + toolpathIndex;
			DataTable myTable = db.GetDataTable(command);
			// Doubling single quotes keeps the code valid inside the quoted SQL literal below.
			String toolpathType = myTable.Rows[0]["code"].ToString().Replace("'", "''");

			// Now make the second query for the FPT value
			int materialType = 1 + MaterialTypeCombo.SelectedIndex;
			String materialString = "M" + materialType;

			command = "select tool_diameter, " + materialString + " from FPT WHERE toolpath_type='" + toolpathType + "'";
			myTable = db.GetDataTable(command);

			double diameter = Convert.ToDouble(ToolDiameter.Text);
			if (UnitsCombo.SelectedIndex == 1) {
				// Metric diameters are converted to inches so the ratio to the table's
				// tool_diameter is unit-consistent.
				diameter = diameter / 25.4;
			}

			// Example: a table value of 0.002 at tool_diameter 0.5 and an entered diameter of 0.25
			// give 0.001, so clptLo is 0.0009 and clptHi is 0.0011.
			double myFeed = Convert.ToDouble(myTable.Rows[0][materialString]) * diameter / Convert.ToDouble(myTable.Rows[0]["tool_diameter"]);

			clptLo = myFeed * .9;
			clptHi  = myFeed * 1.1;
		}

		/// <summary>
		/// Maps the chosen hardness scale name to its Hardness column through field_name, then
		/// interpolates the entered value against the factor column. The rows must come back in
		/// ascending order of that column.
		/// </summary>
		private double getHardnessFactor()
		{
			SQLiteDatabase db = new SQLiteDatabase("Advisor.s3db");
			String hardnessName = MaterialHardnessCombo.Items[MaterialHardnessCombo.SelectedIndex].ToString().Replace("'", "''");
			String command = "select field_name from HardnessInfo WHERE " + getLocalizedFieldName("name", "HardnessInfo", db) + "='" + hardnessName + "'";
			DataTable myTable = db.GetDataTable(command);
			String hardnessType = myTable.Rows[0]["field_name"].ToString();

			double hardnessValue = 0.0;
			try {
				hardnessValue = Convert.ToDouble(MaterialHardness.Text);
			}
			catch {
				// Non-numeric hardness text is replaced by a prompt and interpolation uses 0.0.
				// Because the prompt is still non-numeric, every later call does the same until a
				// number is typed.
				MaterialHardness.Text = "Please enter a number";
			}

			command = "select " + hardnessType + ", factor from Hardness";
			myTable = db.GetDataTable(command);

			double hardnessFactor = linearlyInterpolate(myTable, hardnessType, "factor", hardnessValue);
			// Interpolated factors below 0.2, including the 0.0 returned for a table of fewer than
			// two rows, are replaced by a neutral 1.0.
			if (hardnessFactor < 0.2) {
				return 1.0;
			}
			return hardnessFactor;
		}

		/// <summary>
		/// Appends &lt;name&gt;value&lt;/name&gt; as the last child of the root. LastChild is the
		/// element just appended, so the text lands inside it.
		/// </summary>
		private void AddNameValue(ref XmlDocument xmlDoc, String name, String value)
		{
		   	XmlElement parentNode = xmlDoc.CreateElement(name);
		   	XmlText childText = xmlDoc.CreateTextNode(value);
		   	xmlDoc.DocumentElement.AppendChild(parentNode);
		   	xmlDoc.DocumentElement.LastChild.AppendChild(childText);
		}

		/// <summary>
		/// Same as AddNameValue but with one attribute. This lets SFM, RPM, FPT and FPM each appear
		/// twice, told apart by the Recommendation attribute.
		/// </summary>
		private void AddNameValueAttribute(ref XmlDocument xmlDoc, String name, String value, String attrName, String attrValue)
		{
		   	XmlElement parentNode = xmlDoc.CreateElement(name);
		   	XmlText childText = xmlDoc.CreateTextNode(value);
			XmlAttribute attr = xmlDoc.CreateAttribute(attrName);
			attr.Value = attrValue;
			parentNode.SetAttributeNode(attr);
		   	xmlDoc.DocumentElement.AppendChild(parentNode);
		   	xmlDoc.DocumentElement.LastChild.AppendChild(childText);
		}

		private void SetComboFromXml(ref XmlDocument xmlDoc, ref ComboBox box, String name)
		{
			try
			{
				XmlNodeList nodeList = xmlDoc.GetElementsByTagName(name);
				if (nodeList.Count > 0) {
					// The file stores 1-based ids; subtracting one gives the combo index. A
					// missing element leaves the current selection. A bad number or out-of-range
					// index is swallowed, so the remaining fields still load.
					box.SelectedIndex = Convert.ToInt32(nodeList[0].InnerText) - 1;
				}
			}
			catch {
			}
		}

		private void SetTextFromXml(ref XmlDocument xmlDoc, ref TextBox box, String name)
		{
			try {
				XmlNodeList nodeList = xmlDoc.GetElementsByTagName(name);
				if (nodeList.Count > 0) {
					box.Text = nodeList[0].InnerText;
				}
			}
			catch {
			}
		}

		private void SetNumericUpDownFromXml(ref XmlDocument xmlDoc, ref NumericUpDown upDown, String name)
		{
			try
			{
				XmlNodeList nodeList = xmlDoc.GetElementsByTagName(name);
				if (nodeList.Count > 0) {
					// A value outside Minimum and Maximum throws and is ignored. A value that does
					// change raises ValueChanged and runs a full Calculate in the middle of the
					// load, possibly rewriting the file. The remaining fields are still read from
					// the copy already held in xmlDoc.
					upDown.Value = Convert.ToDecimal(nodeList[0].InnerText);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns true when m_args[0] loaded as XML, even if some fields were skipped. It returns
		/// false with no argument or when the file cannot be read or parsed.
		/// </summary>
		private bool MaybeLoadInputFile()
		{
			if (m_args.Count() < 1) {
				return false;
			}

			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the file are not fetched.
			xmlDoc.XmlResolver = null;
			try {
                xmlDoc.Load(m_args[0]);

				// Units are applied first so the values restored after them match the chosen
				// units.
				SetComboFromXml(ref xmlDoc, ref this.UnitsCombo, "UnitsType");
				SetComboFromXml(ref xmlDoc, ref this.MaterialTypeCombo, "MaterialType");
				SetComboFromXml(ref xmlDoc, ref this.MaterialHardnessCombo, "MaterialHardnessType");
				SetTextFromXml(ref xmlDoc, ref this.MaterialHardness, "MaterialHardness");
				SetTextFromXml(ref xmlDoc, ref this.ToolDiameter, "ToolDiameter");
				SetNumericUpDownFromXml(ref xmlDoc, ref this.NumberOfFlutes, "NumberOfFlutes");
				SetComboFromXml(ref xmlDoc, ref this.ToolLengthCombo, "ToolLengthType");
				SetComboFromXml(ref xmlDoc, ref this.CoatingCombo, "CoatingType");
				SetComboFromXml(ref xmlDoc, ref this.ToolpathTypeCombo, "ToolpathType");
				SetComboFromXml(ref xmlDoc, ref this.ToolpathEntryCombo, "ToolpathEntryType");
				SetComboFromXml(ref xmlDoc, ref this.PartHoldingCombo, "PartHoldingType");
				SetComboFromXml(ref xmlDoc, ref this.MachineTaperCombo, "MachineTaperType");
				SetComboFromXml(ref xmlDoc, ref this.ToolHolderCombo, "ToolHolderType");
				SetTextFromXml(ref xmlDoc, ref this.MaximumRPM, "MaximumRPM");
				SetTextFromXml(ref xmlDoc, ref this.MaximumFeedRate, "MaximumFeedRate");
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Rebuilds the whole document on every Calculate and overwrites m_args[0]. Inputs come
		/// first, stored the same way MaybeLoadInputFile reads them; outputs follow, which the
		/// loader ignores.
		/// </summary>
		private void MaybeUpdateOutputFile()
		{
			if (m_args.Count() < 1) {
				return;
			}

			var productVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
			String version = productVersion.FileVersion;
		   	XmlDocument xmlDoc = new XmlDocument();
			String initElement = "<MillingAdvisor schemaVersion='1' company='Dallefen Technologies, Inc.' productVersion='" + version + "'></MillingAdvisor>";
		   	xmlDoc.LoadXml(initElement);

			// Combo selections are saved as index plus one, matching the minus one in
			// SetComboFromXml.
			AddNameValue(ref xmlDoc, "UnitsType", (UnitsCombo.SelectedIndex + 1).ToString());
			AddNameValue(ref xmlDoc, "MaterialType", (MaterialTypeCombo.SelectedIndex + 1).ToString());
			AddNameValue(ref xmlDoc, "MaterialHardnessType", (MaterialHardnessCombo.SelectedIndex + 1).ToString());
			AddNameValue(ref xmlDoc, "MaterialHardness", MaterialHardness.Text);
			AddNameValue(ref xmlDoc, "ToolDiameter", ToolDiameter.Text);
			AddNameValue(ref xmlDoc, "NumberOfFlutes", NumberOfFlutes.Value.ToString());
			AddNameValue(ref xmlDoc, "ToolLengthType", (ToolLengthCombo.SelectedIndex + 1).ToString());
			AddNameValue(ref xmlDoc, "CoatingType", (CoatingCombo.SelectedIndex + 1).ToString());
			AddNameValue(ref xmlDoc, "ToolpathType", (ToolpathTypeCombo.SelectedIndex + 1).ToString());
			AddNameValue(ref xmlDoc, "ToolpathEntryType", (ToolpathEntryCombo.SelectedIndex + 1).ToString());
			AddNameValue(ref xmlDoc, "PartHoldingType", (PartHoldingCombo.SelectedIndex + 1).ToString());
			AddNameValue(ref xmlDoc, "MachineTaperType", (MachineTaperCombo.SelectedIndex + 1).ToString());
			AddNameValue(ref xmlDoc, "ToolHolderType", (ToolHolderCombo.SelectedIndex + 1).ToString());
			AddNameValue(ref xmlDoc, "MaximumRPM", MaximumRPM.Text);
			AddNameValue(ref xmlDoc, "MaximumFeedRate", MaximumFeedRate.Text);
			// Outputs are copied exactly as displayed, including the "*" and "^" limit markers and
			// metric units when chosen. The element named FPM holds the IPM box's text.
			AddNameValueAttribute(ref xmlDoc, "SFM", SFMLo.Text, "Recommendation", "Conservative");
			AddNameValueAttribute(ref xmlDoc, "RPM", RPMLo.Text, "Recommendation", "Conservative");
			AddNameValueAttribute(ref xmlDoc, "FPT", FPTLo.Text, "Recommendation", "Conservative");
			AddNameValueAttribute(ref xmlDoc, "FPM", IPMLo.Text, "Recommendation", "Conservative");
			AddNameValueAttribute(ref xmlDoc, "SFM", SFMHi.Text, "Recommendation", "Aggressive");
			AddNameValueAttribute(ref xmlDoc, "RPM", RPMHi.Text, "Recommendation", "Aggressive");
			AddNameValueAttribute(ref xmlDoc, "FPT", FPTHi.Text, "Recommendation", "Aggressive");
			AddNameValueAttribute(ref xmlDoc, "FPM", IPMHi.Text, "Recommendation", "Aggressive");
			AddNameValue(ref xmlDoc, "Stepover", StepoverLo.Text);
			AddNameValue(ref xmlDoc, "DepthOfCut", DepthOfCutLo.Text);
			AddNameValue(ref xmlDoc, "EntryAngle", EntryAngle.Text);
			AddNameValue(ref xmlDoc, "EntryRPM", EntryRPM.Text);
			AddNameValue(ref xmlDoc, "EntryFPM", EntryIPM.Text);
		   	xmlDoc.Save(m_args[0]);
		}

		/// <summary>
		/// Recomputes every output from the current inputs. It finds a base surface speed, adjusts
		/// it by coating, holder and hardness, converts it to RPM and limits it. It then finds a
		/// chip load, adjusts it by length, taper, fixturing and hardness, and limits the resulting
		/// feed. Last it looks up stepover, depth of cut and entry values and saves the file. All
		/// internal math is in inches and feet per minute; metric is converted only at input and
		/// display.
		/// </summary>
		private void Calculate()
		{
			bool isMetric = (UnitsCombo.SelectedIndex == 1);

			// The diameter text must already be numeric; OnUpdateParam normalises it before
			// calling here.
			double myDiameter = Convert.ToDouble(ToolDiameter.Text);
			if (isMetric) {
				myDiameter = myDiameter / 25.4;
			}

			// Make sure the defaults are set if the values are not doubles
			try {
				Convert.ToDouble(MaximumRPM.Text);
			}
			catch {
				MaximumRPM.Text = "12000";
			}
			try {
				Convert.ToDouble(MaximumFeedRate.Text);
			}
			catch {
				if (isMetric) {
					MaximumFeedRate.Text = "20";
				}
				else {
					MaximumFeedRate.Text = "800";
				}
			}

			// Fetch the toolpath type from the database
			double sfmLo  = 0, sfmHi = 0;
			SQLiteDatabase db = new SQLiteDatabase("Advisor.s3db");
			int toolpathIndex = 1 + ToolpathTypeCombo.SelectedIndex;
			String command = "select code from ToolpathType WHERE id=" + toolpathIndex;
			DataTable myTable = db.GetDataTable(command);
			String toolpathType = myTable.Rows[0]["code"].ToString().Replace("'", "''");
			// Toolpath id 5 takes a different base speed column, skips the hardness adjustment to
			// chip load, and uses its own entry rules.
			bool isVolumill = (toolpathIndex == 5);

			// Get default material information
			int materialType = 1 + MaterialTypeCombo.SelectedIndex;
			command = "select traditional_sfm, volumill_sfm from Material WHERE id=" + materialType;
			myTable = db.GetDataTable(command);

			if (isVolumill)
			{
				double volumillSfm = (Double)myTable.Rows[0]["volumill_sfm"];
				sfmLo = volumillSfm * .9;
				sfmHi = volumillSfm * 1.1;
			}
			else
			{
				double traditionalSfm = (Double)myTable.Rows[0]["traditional_sfm"];
				sfmLo = traditionalSfm * .9;
				sfmHi = traditionalSfm * 1.1;
			}

			// Alter the SFM value by the cutting coating
			int coatingIndex = 1 + CoatingCombo.SelectedIndex;
			command = "select factor from Coating WHERE id=" + coatingIndex;
			myTable = db.GetDataTable(command);
			double coatingFactor = Convert.ToDouble(myTable.Rows[0]["factor"]);
			sfmLo = sfmLo * coatingFactor;
			sfmHi = sfmHi * coatingFactor;

			// Alter the SFM by the type of tool holder used (Weldon shank vs. shrink fit)
			int holderIndex = 1 + ToolHolderCombo.SelectedIndex;
			command = "select factor from Holder WHERE id=" + holderIndex;
			myTable = db.GetDataTable(command);
			double holderFactor = Convert.ToDouble(myTable.Rows[0]["factor"]);
			sfmLo = sfmLo * holderFactor;
			sfmHi = sfmHi * holderFactor;

			// Alter the SFM by the material hardness. If the interpolated factor
			// is below 0.2, the factor will be 1.
			double hardnessFactor = getHardnessFactor();
			sfmLo = sfmLo * hardnessFactor;
			sfmHi = sfmHi * hardnessFactor;

			// Compute the RPM value from the SFM and the tool diameter
			double rpmLo = (sfmLo * 12) / (Math.PI * myDiameter);
			double rpmHi = (sfmHi * 12) / (Math.PI * myDiameter);

			//Check for max RPM
			bool rpmLoLimited = false;
			bool rpmHiLimited = false;
			if (rpmLo > Convert.ToDouble(MaximumRPM.Text))
			{
				rpmLo = Convert.ToDouble(MaximumRPM.Text);
				// When RPM is limited, surface speed is recomputed from the limit. Example: a
				// limit of 3000 at 0.5 in gives 3000 × π × 0.5 / 12 ≈ 392.7 SFM.
				sfmLo = (rpmLo * Math.PI * myDiameter) / 12.0;
				rpmLoLimited = true;

			}
			if (rpmHi > Convert.ToDouble(MaximumRPM.Text))
			{
				rpmHi = Convert.ToDouble(MaximumRPM.Text);
				sfmHi = (rpmHi * Math.PI * myDiameter) / 12.0;
				rpmHiLimited = true;
			}

			MaximumRPMWarning.Visible = (rpmLoLimited || rpmHiLimited);

			double clptLo = 0, clptHi = 0;

			// First, fetch the chip load from the database. Fetching
			// by ID is faster and more accurate than by fetching by
			// the descriptive string.
			getChipLoadFromDatabase(ref clptLo, ref clptHi);

			// This part isn't computed in real time. First fetch the values
			// you need from the database.
			command = "select factor from ToolLength WHERE id=" + (1+ToolLengthCombo.SelectedIndex);
			myTable = db.GetDataTable(command);
			double lengthAdj = Convert.ToDouble(myTable.Rows[0]["factor"]);

			command = "select factor from Taper WHERE id=" + (1+MachineTaperCombo.SelectedIndex);
			myTable = db.GetDataTable(command);
			double taperAdj = Convert.ToDouble(myTable.Rows[0]["factor"]);

			command = "select factor from Fixturing WHERE id=" + (1+PartHoldingCombo.SelectedIndex);
			myTable = db.GetDataTable(command);
			double fixturingAdj = Convert.ToDouble(myTable.Rows[0]["factor"]);

			// Now make the calcs.
			clptLo *= lengthAdj;
			clptHi *= lengthAdj;
			clptLo *= taperAdj;
			clptHi *= taperAdj;
			clptLo *= fixturingAdj;
			clptHi *= fixturingAdj;

			if (!isVolumill) {
				clptLo *= hardnessFactor;
				clptHi *= hardnessFactor;
			}

			// Check for max feed
			double numFlutes = Convert.ToInt32(NumberOfFlutes.Value);
			double feedLo = rpmLo * clptLo * numFlutes;
			double feedHi = rpmHi * clptHi * numFlutes;
			double myMaxFeedRate = Convert.ToDouble(MaximumFeedRate.Text);

			// Max feed rate is always in imperial
			if (isMetric) {
				// Dividing by 0.0254 converts the metric limit to inches per minute; the default
				// 20 becomes about 787.4.
				myMaxFeedRate /= .0254;
			}

			bool feedLoLimited = false;
			bool feedHiLimited = false;

			double feedRatio;

			if (feedLo > myMaxFeedRate)
			{
				// Over the limit, chip load is scaled down by the same ratio so RPM stays fixed.
				// Example: 30.56 against a limit of 20 gives a ratio of 1.528, reducing 0.002 to
				// about 0.00131.
				feedRatio = feedLo / myMaxFeedRate;
				clptLo /= feedRatio;
				feedLo = myMaxFeedRate;
				feedLoLimited = true;
			}
			if (feedHi > myMaxFeedRate)
			{
				feedRatio = feedHi / myMaxFeedRate;
				clptHi /= feedRatio;
				feedHi = myMaxFeedRate;
				feedHiLimited = true;
			}
			MaximumFeedWarning.Visible = (feedLoLimited || feedHiLimited);

			// Compute the outputs.
			SFMLo.Text = Convert.ToInt32(isMetric ? sfmLo * .3048 : sfmLo).ToString();
			if (rpmLoLimited) {
				SFMLo.Text += "*";
			}
			SFMHi.Text = Convert.ToInt32(isMetric ? sfmHi * .3048 : sfmHi).ToString();
			if (rpmHiLimited) {
				SFMHi.Text += "*";
			}

			RPMLo.Text = Convert.ToInt32(rpmLo).ToString();
			if (rpmLoLimited) {
				RPMLo.Text += "*";
			}
			RPMHi.Text = Convert.ToInt32(rpmHi).ToString();
			if (rpmHiLimited) {
				RPMHi.Text += "*";
			}

			// 25.4 converts inches to millimetres. A "^" suffix marks values reduced by the feed
			// limit.
			FPTLo.Text = (isMetric ? (clptLo * 25.4).ToString("N3") : clptLo.ToString("N4"));
			if (feedLoLimited) {
				FPTLo.Text += "^";
			}
			FPTHi.Text = (isMetric ? (clptHi * 25.4).ToString("N3") : clptHi.ToString("N4"));
			if (feedHiLimited) {
				FPTHi.Text += "^";
			}

			IPMLo.Text = isMetric ? (feedLo * 25.4).ToString("F1") : feedLo.ToString("F2");
			if (feedLoLimited) {
				IPMLo.Text += "^";
			}
			IPMHi.Text = isMetric ? (feedHi * 25.4).ToString("F1") : feedHi.ToString("F2");
			if (feedHiLimited) {
				IPMHi.Text += "^";
			}

			// Stepover isn't computed in real time. First fetch the values
			// you need from the database.
			command = "select M" + materialType + " from RDOC WHERE code='" + toolpathType + "' AND num_flutes <= " + numFlutes;
			myTable = db.GetDataTable(command);
			double rdocFactor = Convert.ToDouble(myTable.Rows[myTable.Rows.Count -  1]["M" + materialType]);
			// The factor multiplies the diameter as typed, so stepover stays in the entered units.
			// Example: factor 0.1 with 12 mm gives "1.20" and "10" plus the percentage suffix.
			double stepover = rdocFactor * Convert.ToDouble(ToolDiameter.Text);
			StepoverLo.Text = stepover.ToString(isMetric ? "N2" : "N3");

			if (stepover == 0.0) {
				StepoverPercentage.Text = "Use a tool with fewer flutes";
			}
			else {
				StepoverPercentage.Text = (rdocFactor * 100).ToString("G") + MillingAdvisor.Properties.Resources.ToolDiameterPercentage;
			}

			// Depth of cut isn't computed in real time. First fetch the values
			// you need from the database.
			command = "select M" + materialType + " from ADOC WHERE code='" + toolpathType + "' AND num_flutes <= " + numFlutes;
			myTable = db.GetDataTable(command);
			double adocFactor = Convert.ToDouble(myTable.Rows[myTable.Rows.Count - 1]["M" + materialType]);
			double depthOfCut = Convert.ToDouble(ToolDiameter.Text) * adocFactor;
			DepthOfCutLo.Text = depthOfCut.ToString(isMetric ? "N2" : "N3");

			if (depthOfCut == 0.0) {
				DepthOfCutRatio.Text = "Use a tool with fewer flutes";
			}
			else {
				// This ratio equals adocFactor, shown to three significant digits.
				DepthOfCutRatio.Text = (depthOfCut / Convert.ToDouble(ToolDiameter.Text)).ToString("G3") + MillingAdvisor.Properties.Resources.ToolDiameterX;
			}

			// Entry type comes from database
			if (toolpathIndex != 5 && (ToolpathEntryCombo.SelectedIndex == 0 || ToolpathEntryCombo.SelectedIndex == 4)) {
				EntryAngle.Text = "N/A";
				EntryRPM.Text = "N/A";
				EntryIPM.Text = "N/A";
			}
			else if (toolpathIndex != 5 && ToolpathEntryCombo.SelectedIndex == 1) {
				// This is a special case because corkscrew means take out
				// the helical entry speed.
				EntryAngle.Text = "N/A";
				// isVolumill is false within this branch, so the 0.33 multiplier is the one
				// applied.
				EntryRPM.Text = Convert.ToInt32(rpmLo * (isVolumill ? .1 : .33)).ToString();
				EntryIPM.Text = ((isMetric ? feedLo * 25.4 : feedLo) * (isVolumill ? .1 : .33)).ToString(isMetric ? "F1" : "F2");
			}
			else {
				command = "select angle from Entry WHERE id='" + materialType + "'";
				myTable = db.GetDataTable(command);		
				double entryAngle = Convert.ToDouble(myTable.Rows[0]["angle"]);
				EntryAngle.Text = entryAngle.ToString();

				if (isVolumill) {
					EntryRPM.Text = Convert.ToInt32(rpmLo * .5).ToString();
					// Half of the conservative values; 12.7 is 25.4 × 0.5, so the metric feed is
					// converted and halved in one step.
					EntryIPM.Text = (isMetric ? feedLo * 12.7 : feedLo * .5).ToString(isMetric ? "F1" : "F2");
				}
				else {
					command = "select traditional_speed_factor, traditional_feed_factor from Entry WHERE id='" + materialType + "'";
					myTable = db.GetDataTable(command);
					double speedFactor = Convert.ToDouble(myTable.Rows[0]["traditional_speed_factor"]);
					double feedFactor = Convert.ToDouble(myTable.Rows[0]["traditional_feed_factor"]);
					EntryRPM.Text = Convert.ToInt32(rpmLo * speedFactor).ToString();
					EntryIPM.Text = ((isMetric ? feedLo * 25.4 : feedLo) * feedFactor).ToString(isMetric ? "F1" : "F2");
				}
			}
			// Saving last means the file always reflects the values just displayed.
			MaybeUpdateOutputFile();
		}

		/// <summary>
		/// Shared handler for edits. It evaluates the diameter text with CalcContext and retries
		/// with commas turned into points. If both attempts fail, dblVal keeps 0.5, so unparseable
		/// text becomes 0.5.
		/// </summary>
		private void OnUpdateParam(System.Object sender, System.EventArgs e)
		{
			bool isMetric = (UnitsCombo.SelectedIndex == 1);

			ILCalc.CalcContext<double> ctx = new ILCalc.CalcContext<double>();
			double dblVal = 0.5;
			try
			{
				dblVal = ctx.Evaluate(ToolDiameter.Text);
			}
			catch (Exception exc)
			{
				/* Convert ',' to '.' for locales that use a decimal comma. */
				string tmpExpr = ToolDiameter.Text.Replace(',', '.');
				try
				{
					dblVal = ctx.Evaluate(tmpExpr);
				}
				catch(Exception exc2)
				{
				}
			}
			// The rewritten text is what Calculate parses. Imperial shows five decimals, for
			// example "0.50000"; metric uses the general format.
			ToolDiameter.Text = dblVal.ToString(isMetric ? "G" : "N5");
			Calculate();

			// If they've changed materials, pull up a material description
			if (sender == MaterialTypeCombo) {
				// Refreshing the material may change NumberOfFlutes, whose ValueChanged re-enters
				// this method and runs Calculate again with the new count.
				updateMaterialInformation();
			}
		}

		/// <summary>
		/// Appends text and styles only the new span by selecting it. Collapsing the selection
		/// afterwards stops the appended text from staying highlighted.
		/// </summary>
		private void appendText(RichTextBox box, String text, Color foregroundColor, Color backgroundColor, bool bold)
		{
		    int startIndex = box.TextLength;
		    box.AppendText(text);
		    int endIndex = box.TextLength;
		    box.Select(startIndex, endIndex - startIndex);

	    	if (bold) {
		   		box.SelectionFont = new Font(box.Font, FontStyle.Bold);
			}
			else {
			   	box.SelectionFont = new Font(box.Font, FontStyle.Regular);
			}

		    box.SelectionColor = foregroundColor;
		    box.SelectionBackColor = backgroundColor;
		    box.SelectionLength = 0;

		   	// Make sure the last line is visible
		    box.ScrollToCaret();
		    box.Refresh();
		}

		/// <summary>
		/// Shows the selected material's description and common designations. Unless m_loaded is
		/// set, it also chooses the default flute count and maximum for that material.
		/// </summary>
		private void updateMaterialInformation()
		{
			InformationTextBox.Clear();

			// Set up the defaults we want for the materials
			Color defaultForeground = InformationTextBox.ForeColor;
			Color defaultBackground = InformationTextBox.BackColor;

			// This picks the maximum number of flutes for the selected material,
			// since tougher materials require stronger tools. This applies to
			// non-aluminum. Aluminum scenarios always use the max number of
			// flutes.
			int materialIndex = MaterialTypeCombo.SelectedIndex + 1;

			SQLiteDatabase db = new SQLiteDatabase("Advisor.s3db");
			String description = getLocalizedFieldName("material_description", "Material", db);
			String designation = getLocalizedFieldName("material_designation", "Material", db);
			String command = "select " + description + ", " + designation + " from Material WHERE id=" + materialIndex;
			DataTable myTable = db.GetDataTable(command);

			appendText(InformationTextBox, MillingAdvisor.Properties.Resources.MaterialInformation, defaultForeground, defaultBackground, false);
			appendText(InformationTextBox, "\n\n" + myTable.Rows[0][description], defaultForeground, defaultBackground, false);
			appendText(InformationTextBox, "\n\n" + MillingAdvisor.Properties.Resources.CommonNames + "\n\n " + myTable.Rows[0][designation], defaultForeground, defaultBackground, false);

			// Material types 1 and 2 are aluminum-based materials, so we want
			// 3 flutes; other materials get 5 if volumilling, else 4
			if (!m_loaded) {
				// Value is set before Maximum. The values 3, 4 and 5 all fit under both maxima, so
				// neither assignment is rejected or clamped. A changed value raises ValueChanged
				// and triggers a recalculation.
				if (materialIndex < 3) {
					NumberOfFlutes.Value = 3;
				}
				else if (ToolpathTypeCombo.SelectedIndex == 4) {
					NumberOfFlutes.Value = 5;
				}
				else {
					NumberOfFlutes.Value = 4;
				}

				if (materialIndex < 3) {
					NumberOfFlutes.Maximum = 6;
				}
				else {
					NumberOfFlutes.Maximum = 20;
				}
			}
			InformationTextBox.Visible = true;
			InformationPictureBox.Visible = false;
		}

		/// <summary>
		/// Switching units replaces the diameter and maximum feed with the defaults for that system
		/// instead of converting them. It also relabels the outputs, then recalculates.
		/// </summary>
		private void OnUnitsChanged(System.Object sender, System.EventArgs e)
		{
			if (UnitsCombo.SelectedIndex == 1) {
				MaximumFeedRate.Text = "20";
				ToolDiameter.Text = "12";
				SFM.Text = "SMM:";
				FPT.Text = "MMPT:";
				IPM.Text = "MMPM:";
				IPMEntry.Text = "MMPM:";
				MaximumFeedIPM.Text = MillingAdvisor.Properties.Resources.MaximumFeedMPM;
			}
			else {
				MaximumFeedRate.Text = "800";
				ToolDiameter.Text = 0.5.ToString("N5");
				SFM.Text = "SFM:";
				FPT.Text = "IPT:";
				IPM.Text = "IPM:";
				IPMEntry.Text = "IPM:";
				MaximumFeedIPM.Text = MillingAdvisor.Properties.Resources.MaximumFeedIPM;
			}

			Calculate();
		}

		/// <summary>
		/// Shows the About dialog modally; this handler blocks until it is closed.
		/// </summary>
		private void OnAbout(System.Object sender, System.EventArgs e)
		{
			About aboutBox = new About();
			aboutBox.ShowDialog();
		}

		/// <summary>
		/// Looks up help text by its ui_element key in the localized column; a matching row must
		/// exist. The text box then replaces the picture in the information area.
		/// </summary>
		private void displayHelpText(String uiElement)
		{
			InformationTextBox.Clear();

			// Set up the defaults we want for the help text
			Color defaultForeground = InformationTextBox.ForeColor;
			Color defaultBackground = InformationTextBox.BackColor;

			SQLiteDatabase db = new SQLiteDatabase("Advisor.s3db");
			String helpText = getLocalizedFieldName("help_text", "Help", db);
			String command = "select " + helpText + " from Help WHERE ui_element='" + uiElement.Replace("'", "''") + "'";
			DataTable myTable = db.GetDataTable(command);
			appendText(InformationTextBox, myTable.Rows[0][helpText].ToString(), defaultForeground, defaultBackground, false);
			InformationTextBox.Visible = true;
			InformationPictureBox.Visible = false;
		}

		private void OnUnitsSelected(System.Object sender, System.EventArgs e)
		{
			displayHelpText("units_combo");
		}

		private void OnToolLengthSelected(System.Object sender, System.EventArgs e)
		{
			// The first eight tool lengths show one illustration and later entries the other.
			if (ToolLengthCombo.SelectedIndex < 8) {
				InformationPictureBox.Image = MillingAdvisor.Properties.Resources.Length_of_Cut___Regular;
			}
			else {
				InformationPictureBox.Image = MillingAdvisor.Properties.Resources.Length_of_Cut___Reduced_Neck;
			}
			InformationPictureBox.Visible = true;
			InformationTextBox.Visible = false;
		}

		private void OnHardnessSelected(System.Object sender, System.EventArgs e)
		{
			// Index 0 selects the first help key and every other scale the second.
			if (MaterialHardnessCombo.SelectedIndex == 0) {
				displayHelpText("material_hardness_combo_Brinell");
			}
			else {
				displayHelpText("material_hardness_combo_Rockwell");
			}
		}

		private void OnMaterialSelected(System.Object sender, System.EventArgs e)
		{
			// Entering the combo only shows the material's information; the flute count is reset
			// when the material changes, in OnUpdateParam.
			bool loaded = m_loaded;
			// The previous flag is restored afterwards, so entering this combo during a load does
			// not clear m_loaded.
			m_loaded = true;
			updateMaterialInformation();
			m_loaded = loaded;
		}

		private void OnKeyPressed(System.Object sender, KeyPressEventArgs e)
		{
			// Enter in a text box commits the value just as leaving the field does. Handled stops
			// the box from processing the carriage return further.
			if (e.KeyChar == '\r') {
				OnUpdateParam(sender, e);
				e.Handled = true;
			}
		}

		private void OnKeyDown(System.Object sender, KeyEventArgs e)
		{
			// NumericUpDown commits on KeyDown. Suppressing the key press keeps Enter from
			// reaching the control.
			if (e.KeyCode == Keys.Enter) {
				OnUpdateParam(sender, e);
				e.SuppressKeyPress = true;
			}
		}

		private void OnToolDiameterEnter(System.Object sender, System.EventArgs e)
		{
			InformationPictureBox.Image = MillingAdvisor.Properties.Resources.ToolDiameter;
			InformationPictureBox.Visible = true;
			InformationTextBox.Visible = false;
		}

		private void OnNumberOfFlutesEnter(System.Object sender, System.EventArgs e)
		{
			displayHelpText("number_of_flutes");
		}

		private void OnCoatingSelected(System.Object sender, System.EventArgs e)
		{
			displayHelpText("coating_combo");
		}

		private void OnToolpathTypeComboSelected(System.Object sender, System.EventArgs e)
		{
			displayHelpText("toolpath_type_combo");
		}

		/// <summary>
		/// Id 5 (index 4) ignores the entry choice in Calculate, so its combo and label are hidden.
		/// Calculate is called directly, so the diameter text is not re-evaluated.
		/// </summary>
		private void OnToolpathTypeChanged(System.Object sender, System.EventArgs e)
		{
			if (ToolpathTypeCombo.SelectedIndex == 4) {
				//Volumill
				ToolpathEntryCombo.Visible = false;
				EntryLabel.Visible = false;
                pictureBox1.Image = MillingAdvisor.Properties.Resources.VMH;
			}
			else {
				ToolpathEntryCombo.Visible = true;
				EntryLabel.Visible = true;
				pictureBox1.Image = MillingAdvisor.Properties.Resources.HVM;
			}
			Calculate();
		}

		private void OnPartHoldingComboSelected(System.Object sender, System.EventArgs e)
		{
			displayHelpText("part_holding_combo");
		}

		private void OnMachineTaperComboSelected(System.Object sender, System.EventArgs e)
		{
			displayHelpText("machine_taper_combo");
		}

		private void OnToolHolderComboSelected(System.Object sender, System.EventArgs e)
		{
			displayHelpText("tool_holder_combo");
		}

		private void OnMaximumRPMSelected(System.Object sender, System.EventArgs e)
		{
			displayHelpText("maximum_RPM");
		}

		private void OnMaximumFeedRateSelected(System.Object sender, System.EventArgs e)
		{
			displayHelpText("maximum_feed_rate");
		}

		private void OnHardnessChanged(System.Object sender, System.EventArgs e)
		{
			// Help is shown first so it describes the newly chosen scale. The hardness value is
			// not converted between scales.
			OnHardnessSelected(sender, e);
			OnUpdateParam(sender, e);
		}

		private void OnToolLengthChanged(System.Object sender, System.EventArgs e)
		{
			// Updates the illustration for the new length before recalculating.
			OnToolLengthSelected(sender, e);
			OnUpdateParam(sender, e);
		}

		/// <summary>
		/// Load runs before Shown. With "--no_ui" the form is moved far off the desktop, so the
		/// single calculation in OnShown runs without a visible window.
		/// </summary>
		private void OnLoad(System.Object sender, System.EventArgs e)
		{
			if (m_args.Count() == 2)
			{
				if (m_args[1] == "--no_ui")
				{
					this.DesktopLocation = new System.Drawing.Point(-5000, -5000);
				}
			}
		}
	}
}
