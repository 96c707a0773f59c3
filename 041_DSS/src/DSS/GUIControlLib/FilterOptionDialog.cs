/*
 * Edits a filter setting in a fixed-size dialog. A check box turns the filter on, and one of four
 * radio-selected modes (specified, under, over or range) decides which inputs apply. Style
 * switches between date pickers and numeric text boxes, relabels the controls from the glossary
 * and re-runs the layout, which hides one set of inputs and moves the buttons and heights. Each
 * typed value setter also checks its mode's radio button, and the checked-changed handlers keep
 * only the selected mode's inputs enabled while the filter is on.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
  public class FilterOptionDialog : System.Windows.Forms.Form
  {
    /// <summary>
    /// Sets the captions from the glossary. Three radio buttons take different strings in Date
    /// style, so this must run again whenever Style changes, which the Style setter does.
    /// </summary>
    public void InitializeUserComponent()
    {
      base.Text = Glossary.GetString(1947);
      enabledFilterCheckBox.Text = Glossary.GetString(1944);
      specifiedRadioButton.Text = Glossary.GetString(1948);
      underRadioButton.Text = (enumStyle == FilterSytle.Date ? Glossary.GetString(1949) : Glossary.GetString(1945));
      overRadioButton.Text = (enumStyle == FilterSytle.Date ? Glossary.GetString(1951) : Glossary.GetString(1946));
      rangeRadioButton.Text = (enumStyle == FilterSytle.Date ? Glossary.GetString(1950) : Glossary.GetString(1547));
    }

    public FilterOptionDialog()
    {
      InitializeComponent();
      InitializeUserComponent();

      // Designer positions of the four radio buttons, top to bottom. These must be captured before
      // any layout moves a button, because RecalculationLayout later places the last three buttons
      // starting from index 1 (Date) or index 0 (numeric).
      pntControlLocations = new Point[] { 
        specifiedRadioButton.Location,
        underRadioButton.Location,
        overRadioButton.Location,
        rangeRadioButton.Location
      };

      // Column 0 takes the designer heights as they stand at construction, before any layout has
      // changed them. Column 1 holds the shorter numeric-style heights, used when the specified
      // row is hidden.
      rCONTROLHEIGHT = new int[2, 2] { 
          { this.Height, 250}, 
          { workAreaGroupBox.Height, 195}
      };

      // enumStyle already defaults to Date, so this runs the setter only for its side effects,
      // which relabel the controls and apply the first layout.
      Style = FilterSytle.Date;
    }

    /// <summary>
    /// Indexed [row, style]: row 0 holds form heights and row 1 the group box heights; column 0 is
    /// Date and column 1 is numeric.
    /// </summary>
    private readonly int[,] rCONTROLHEIGHT;


    public enum FilterSytle
    {
      Date = 0,
      NumberAndLength = 1,
    }


    FilterSytle enumStyle;
    [Browsable(false)]
    public FilterSytle Style
    {
      get { return enumStyle; }
      // Assigns even when the value is unchanged, so setting the same style again still relabels
      // the dialog and lays it out again.
      set
      {
        enumStyle = value;

      InitializeUserComponent();

      RecalculationLayout();
      }
    }


    public bool Specified
    {
      get { return specifiedRadioButton.Checked; }
      set { specifiedRadioButton.Checked = value; }
    }

    public bool Under
    {
      get { return underRadioButton.Checked; }
      set { underRadioButton.Checked = value; }
    }

    public bool Over
    {
      get { return overRadioButton.Checked; }
      set { overRadioButton.Checked = value; }
    }

    public bool Range
    {
      get { return rangeRadioButton.Checked; }
      set { rangeRadioButton.Checked = value; }
    }


    [Browsable(false)]
    public DateTime SpecifiedDate
    {
      get { return _ctlSpecifiedDate.Value; }
      // Setting a value also selects that mode's radio button, and the radio handler then updates
      // which inputs are enabled.
      set
      {
        _ctlSpecifiedDate.Value = value;
        specifiedRadioButton.Checked = true;
      }
    }

    [Browsable(false)]
    public DateTime FormerDate
    {
      get { return _ctlFormerDate.Value; }
      set
      {
        _ctlFormerDate.Value = value;
        underRadioButton.Checked = true;
      }
    }

    [Browsable(false)]
    public DateTime SinceDate
    {
      get { return _ctlSinceDate.Value; }
      set
      {
        _ctlSinceDate.Value = value;
        overRadioButton.Checked = true;
      }
    }

    [Browsable(false)]
    public DateTime FromDate
    {
      get { return fromDateDateTimePicker.Value; }
      set
      {
        fromDateDateTimePicker.Value = value;
        rangeRadioButton.Checked = true;
      }
    }

    [Browsable(false)]
    public DateTime ToDate
    {
      get { return toDateDateTimePicker.Value; }
      set
      {
        toDateDateTimePicker.Value = value;
        rangeRadioButton.Checked = true;
      }
    }

    /// <summary>
    /// Reads through GetNumber, so unparsable text yields 0 rather than throwing.
    /// </summary>
    [Browsable(false)]
    public uint FromNumber
    {
      get { return GetNumber(fromTextBox.Text); }
      set
      {
        fromTextBox.Text = value.ToString();
        rangeRadioButton.Checked = true;
      }
    }

    [Browsable(false)]
    public uint ToNumber
    {
      get { return GetNumber(toTextBox.Text); }
      set
      {
        toTextBox.Text = value.ToString();
        rangeRadioButton.Checked = true;
      }
    }

    [Browsable(false)]
    public uint OverNumber
    {
      get { return GetNumber(overTextBox.Text); }
      set
      {
        overTextBox.Text = value.ToString();
        overRadioButton.Checked = true;
      }
    }

    [Browsable(false)]
    public uint UnderNumber
    {
      get { return GetNumber(underTextBox.Text); }
      set
      {
        underTextBox.Text = value.ToString();
        underRadioButton.Checked = true;
      }
    }

    /// <summary>
    /// Filled once in the constructor and afterwards only read by RecalculationLayout.
    /// </summary>
    Point[] pntControlLocations;

    /// <summary>
    /// True shows the date pickers and the specified button and hides the numeric boxes. False does
    /// the reverse, because the numeric boxes sit at the same spots as some date pickers.
    /// </summary>
    private void VisibledDataControls(bool blnVisibled)
    {
      _ctlSpecifiedDate.Visible = blnVisibled;
      _ctlFormerDate.Visible = blnVisibled;
      _ctlSinceDate.Visible = blnVisibled;
      fromDateDateTimePicker.Visible = blnVisibled;
      toDateDateTimePicker.Visible = blnVisibled;

      specifiedRadioButton.Visible = blnVisibled;

      underTextBox.Visible = !blnVisibled;
      overTextBox.Visible = !blnVisibled;
      fromTextBox.Visible = !blnVisibled;
      toTextBox.Visible = !blnVisibled;
    }

    /// <summary>
    /// Convert.ToUInt32 throws for text that is non-numeric, negative or too large. Each failure
    /// returns 0, so "abc", "-5" and "4294967296" all read as 0, the same as a real zero.
    /// </summary>
    uint GetNumber(string numStr)
    {
      try
      {
        return Convert.ToUInt32(numStr);
      }
      catch (Exception)
      {
        return 0;
      }
    }


    /// <summary>
    /// In Date style the under, over and range buttons keep their designer slots (locations 1–3).
    /// In numeric style each moves up one slot (locations 0–2). For example, under moves from y 80
    /// to y 22, just above underTextBox at y 44.
    /// </summary>
    private void RecalculationLayout()
    {
      int iCounter = 0;
      int iFormHeight = 0;
      int iWorkAreaGroupBoxHeight = 0;

      if (enumStyle == FilterSytle.Date)
      {
        VisibledDataControls(true);

        iCounter = 1;
        iFormHeight = rCONTROLHEIGHT[0, 0];
        iWorkAreaGroupBoxHeight = rCONTROLHEIGHT[1, 0];
      }
      else
      {
        VisibledDataControls(false);

        // The specified mode has no numeric form and its button is now hidden, so the selection
        // moves to under to keep a visible mode chosen.
        if (specifiedRadioButton.Checked)
        {
          underRadioButton.Checked = true;
        }

        iFormHeight = rCONTROLHEIGHT[0, 1];
        iWorkAreaGroupBoxHeight = rCONTROLHEIGHT[1, 1];
      }

      underRadioButton.Location = pntControlLocations[iCounter++];
      overRadioButton.Location = pntControlLocations[iCounter++];
      rangeRadioButton.Location = pntControlLocations[iCounter++];

      this.Height = iFormHeight;
      workAreaGroupBox.Height = iWorkAreaGroupBoxHeight;
    }

    #region bind event
    
    /// <summary>
    /// Turning the filter off disables every input. Turning it on enables only the inputs of the
    /// currently checked mode, which sets up the state the radio handlers' toggles depend on.
    /// </summary>
    private void enabledFilterCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      bool blnChecked = enabledFilterCheckBox.Checked;

      specifiedRadioButton.Enabled = blnChecked;
      underRadioButton.Enabled = blnChecked;
      overRadioButton.Enabled = blnChecked;
      rangeRadioButton.Enabled = blnChecked;

      if (specifiedRadioButton.Checked || !blnChecked)
      {
        _ctlSpecifiedDate.Enabled = blnChecked;
      }

      if (underRadioButton.Checked || !blnChecked)
      {
        underTextBox.Enabled = blnChecked;
        _ctlFormerDate.Enabled = blnChecked;        
      }

      if (overRadioButton.Checked || !blnChecked)
      {
        overTextBox.Enabled = blnChecked;
        _ctlSinceDate.Enabled = blnChecked;
      }

      if (rangeRadioButton.Checked || !blnChecked)
      {
        fromTextBox.Enabled = blnChecked;
        toTextBox.Enabled = blnChecked;

        fromDateDateTimePicker.Enabled = blnChecked;
        toDateDateTimePicker.Enabled = blnChecked;
      }
    }

    /// <summary>
    /// CheckedChanged fires for the button losing the check and for the one gaining it. Flipping
    /// Enabled therefore disables the old mode's inputs and enables the new one's, but only if each
    /// input's Enabled already matches its button's Checked state. With the filter off, the inputs
    /// are forced off.
    /// </summary>
    private void specifiedRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (enabledFilterCheckBox.Checked)
      {
        _ctlSpecifiedDate.Enabled = _ctlSpecifiedDate.Enabled ? false : true;
      }
      else
      {
        _ctlSpecifiedDate.Enabled = false;
      }
    }

    /// <summary>
    /// Same toggle rule, applied to both the date picker and the text box of this mode, since only
    /// one of them is visible in each style.
    /// </summary>
    private void underRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (enabledFilterCheckBox.Checked)
      {
        _ctlFormerDate.Enabled = _ctlFormerDate.Enabled ? false : true;
        underTextBox.Enabled = underTextBox.Enabled ? false : true;

      }
      else
      {
        _ctlFormerDate.Enabled = false;
        underTextBox.Enabled = false;
      }
    }

    private void overRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (enabledFilterCheckBox.Checked)
      {
        _ctlSinceDate.Enabled = _ctlSinceDate.Enabled ? false : true;
        overTextBox.Enabled = overTextBox.Enabled ? false : true;
      }
      else
      {
        _ctlSinceDate.Enabled = false;
        overTextBox.Enabled = false;
      }
    }

    /// <summary>
    /// Toggles all four range inputs, date and numeric, together.
    /// </summary>
    private void rangeRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (enabledFilterCheckBox.Checked)
      {
        fromDateDateTimePicker.Enabled = fromDateDateTimePicker.Enabled ? false : true;

        toDateDateTimePicker.Enabled = toDateDateTimePicker.Enabled ? false : true;
        fromTextBox.Enabled = fromTextBox.Enabled ? false : true;
        toTextBox.Enabled = toTextBox.Enabled ? false : true;
      }
      else
      {
        fromDateDateTimePicker.Enabled = false;
        toDateDateTimePicker.Enabled = false;
        fromTextBox.Enabled = false;
        toTextBox.Enabled = false;
      }
    }

    #endregion bind event

    #region Windows Form Designer generated code

    /// <summary>
    /// Releases the designer components only when called with disposing true, then runs the base
    /// form cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.DateTimePicker _ctlSpecifiedDate;
    private System.Windows.Forms.DateTimePicker _ctlFormerDate;
    private System.Windows.Forms.DateTimePicker _ctlSinceDate;
    private System.Windows.Forms.DateTimePicker fromDateDateTimePicker;
    private System.Windows.Forms.DateTimePicker toDateDateTimePicker;
    private System.Windows.Forms.RadioButton specifiedRadioButton;
    private System.Windows.Forms.RadioButton underRadioButton;
    private System.Windows.Forms.RadioButton overRadioButton;
    private System.Windows.Forms.RadioButton rangeRadioButton;
    private System.Windows.Forms.CheckBox enabledFilterCheckBox;
    private System.Windows.Forms.TextBox toTextBox;
    private System.Windows.Forms.TextBox fromTextBox;
    private System.Windows.Forms.TextBox overTextBox;
    private System.Windows.Forms.TextBox underTextBox;
    private GroupBox workAreaGroupBox;

    /// <summary>
    /// Designer setup. Every radio button and input starts disabled with specified checked, so
    /// nothing can be edited until the filter check box is turned on.
    /// </summary>
    private void InitializeComponent()
    {
      this.workAreaGroupBox = new System.Windows.Forms.GroupBox();
      this.toTextBox = new System.Windows.Forms.TextBox();
      this.fromTextBox = new System.Windows.Forms.TextBox();
      this.overTextBox = new System.Windows.Forms.TextBox();
      this.underTextBox = new System.Windows.Forms.TextBox();
      this.enabledFilterCheckBox = new System.Windows.Forms.CheckBox();
      this.rangeRadioButton = new System.Windows.Forms.RadioButton();
      this.overRadioButton = new System.Windows.Forms.RadioButton();
      this.underRadioButton = new System.Windows.Forms.RadioButton();
      this.specifiedRadioButton = new System.Windows.Forms.RadioButton();
      this.toDateDateTimePicker = new System.Windows.Forms.DateTimePicker();
      this.fromDateDateTimePicker = new System.Windows.Forms.DateTimePicker();
      this._ctlSinceDate = new System.Windows.Forms.DateTimePicker();
      this._ctlFormerDate = new System.Windows.Forms.DateTimePicker();
      this._ctlSpecifiedDate = new System.Windows.Forms.DateTimePicker();
      this.workAreaGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // workAreaGroupBox
      // 
      this.workAreaGroupBox.Controls.Add(this.toTextBox);
      this.workAreaGroupBox.Controls.Add(this.fromTextBox);
      this.workAreaGroupBox.Controls.Add(this.overTextBox);
      this.workAreaGroupBox.Controls.Add(this.underTextBox);
      this.workAreaGroupBox.Controls.Add(this.enabledFilterCheckBox);
      this.workAreaGroupBox.Controls.Add(this.rangeRadioButton);
      this.workAreaGroupBox.Controls.Add(this.overRadioButton);
      this.workAreaGroupBox.Controls.Add(this.underRadioButton);
      this.workAreaGroupBox.Controls.Add(this.specifiedRadioButton);
      this.workAreaGroupBox.Controls.Add(this.toDateDateTimePicker);
      this.workAreaGroupBox.Controls.Add(this.fromDateDateTimePicker);
      this.workAreaGroupBox.Controls.Add(this._ctlSinceDate);
      this.workAreaGroupBox.Controls.Add(this._ctlFormerDate);
      this.workAreaGroupBox.Controls.Add(this._ctlSpecifiedDate);
      this.workAreaGroupBox.Location = new System.Drawing.Point(18, 12);
      this.workAreaGroupBox.Name = "workAreaGroupBox";
      this.workAreaGroupBox.Size = new System.Drawing.Size(377, 258);
      this.workAreaGroupBox.TabIndex = 0;
      this.workAreaGroupBox.TabStop = false;
      // 
      // toTextBox
      // 
      this.toTextBox.Enabled = false;
      this.toTextBox.Location = new System.Drawing.Point(196, 160);
      this.toTextBox.Name = "toTextBox";
      this.toTextBox.Size = new System.Drawing.Size(133, 21);
      this.toTextBox.TabIndex = 12;
      // 
      // fromTextBox
      // 
      this.fromTextBox.Enabled = false;
      this.fromTextBox.Location = new System.Drawing.Point(40, 160);
      this.fromTextBox.Name = "fromTextBox";
      this.fromTextBox.Size = new System.Drawing.Size(133, 21);
      this.fromTextBox.TabIndex = 11;
      // 
      // overTextBox
      // 
      this.overTextBox.Enabled = false;
      this.overTextBox.Location = new System.Drawing.Point(40, 102);
      this.overTextBox.Name = "overTextBox";
      this.overTextBox.Size = new System.Drawing.Size(133, 21);
      this.overTextBox.TabIndex = 10;
      // 
      // underTextBox
      // 
      this.underTextBox.Enabled = false;
      this.underTextBox.Location = new System.Drawing.Point(40, 44);
      this.underTextBox.Name = "underTextBox";
      this.underTextBox.Size = new System.Drawing.Size(133, 21);
      this.underTextBox.TabIndex = 9;
      // 
      // enabledFilterCheckBox
      // 
      this.enabledFilterCheckBox.AutoSize = true;
      this.enabledFilterCheckBox.Location = new System.Drawing.Point(12, 0);
      this.enabledFilterCheckBox.Name = "enabledFilterCheckBox";
      this.enabledFilterCheckBox.Size = new System.Drawing.Size(85, 19);
      this.enabledFilterCheckBox.TabIndex = 1;
      this.enabledFilterCheckBox.Text = "checkBox1";
      this.enabledFilterCheckBox.UseVisualStyleBackColor = true;
      this.enabledFilterCheckBox.CheckedChanged += new System.EventHandler(this.enabledFilterCheckBox_CheckedChanged);
      // 
      // rangeRadioButton
      // 
      this.rangeRadioButton.AutoSize = true;
      this.rangeRadioButton.Enabled = false;
      this.rangeRadioButton.Location = new System.Drawing.Point(12, 196);
      this.rangeRadioButton.Name = "rangeRadioButton";
      this.rangeRadioButton.Size = new System.Drawing.Size(95, 19);
      this.rangeRadioButton.TabIndex = 8;
      this.rangeRadioButton.TabStop = true;
      this.rangeRadioButton.Text = "radioButton4";
      this.rangeRadioButton.UseVisualStyleBackColor = true;
      this.rangeRadioButton.CheckedChanged += new System.EventHandler(this.rangeRadioButton_CheckedChanged);
      // 
      // overRadioButton
      // 
      this.overRadioButton.AutoSize = true;
      this.overRadioButton.Enabled = false;
      this.overRadioButton.Location = new System.Drawing.Point(12, 138);
      this.overRadioButton.Name = "overRadioButton";
      this.overRadioButton.Size = new System.Drawing.Size(95, 19);
      this.overRadioButton.TabIndex = 7;
      this.overRadioButton.TabStop = true;
      this.overRadioButton.Text = "radioButton3";
      this.overRadioButton.UseVisualStyleBackColor = true;
      this.overRadioButton.CheckedChanged += new System.EventHandler(this.overRadioButton_CheckedChanged);
      // 
      // underRadioButton
      // 
      this.underRadioButton.AutoSize = true;
      this.underRadioButton.Enabled = false;
      this.underRadioButton.Location = new System.Drawing.Point(12, 80);
      this.underRadioButton.Name = "underRadioButton";
      this.underRadioButton.Size = new System.Drawing.Size(95, 19);
      this.underRadioButton.TabIndex = 6;
      this.underRadioButton.TabStop = true;
      this.underRadioButton.Text = "radioButton2";
      this.underRadioButton.UseVisualStyleBackColor = true;
      this.underRadioButton.CheckedChanged += new System.EventHandler(this.underRadioButton_CheckedChanged);
      // 
      // specifiedRadioButton
      // 
      this.specifiedRadioButton.AutoSize = true;
      this.specifiedRadioButton.Checked = true;
      this.specifiedRadioButton.Enabled = false;
      this.specifiedRadioButton.Location = new System.Drawing.Point(12, 22);
      this.specifiedRadioButton.Name = "specifiedRadioButton";
      this.specifiedRadioButton.Size = new System.Drawing.Size(95, 19);
      this.specifiedRadioButton.TabIndex = 5;
      this.specifiedRadioButton.TabStop = true;
      this.specifiedRadioButton.Text = "radioButton1";
      this.specifiedRadioButton.UseVisualStyleBackColor = true;
      this.specifiedRadioButton.CheckedChanged += new System.EventHandler(this.specifiedRadioButton_CheckedChanged);
      // 
      // toDateDateTimePicker
      // 
      this.toDateDateTimePicker.Enabled = false;
      this.toDateDateTimePicker.Location = new System.Drawing.Point(205, 218);
      this.toDateDateTimePicker.Name = "toDateDateTimePicker";
      this.toDateDateTimePicker.ShowUpDown = true;
      this.toDateDateTimePicker.Size = new System.Drawing.Size(133, 21);
      this.toDateDateTimePicker.TabIndex = 4;
      // 
      // fromDateDateTimePicker
      // 
      this.fromDateDateTimePicker.Enabled = false;
      this.fromDateDateTimePicker.Location = new System.Drawing.Point(40, 218);
      this.fromDateDateTimePicker.Name = "fromDateDateTimePicker";
      this.fromDateDateTimePicker.ShowUpDown = true;
      this.fromDateDateTimePicker.Size = new System.Drawing.Size(133, 21);
      this.fromDateDateTimePicker.TabIndex = 3;
      // 
      // _ctlSinceDate
      // 
      this._ctlSinceDate.Enabled = false;
      this._ctlSinceDate.Location = new System.Drawing.Point(40, 160);
      this._ctlSinceDate.Name = "_ctlSinceDate";
      this._ctlSinceDate.ShowUpDown = true;
      this._ctlSinceDate.Size = new System.Drawing.Size(133, 21);
      this._ctlSinceDate.TabIndex = 2;
      // 
      // _ctlFormerDate
      // 
      this._ctlFormerDate.Enabled = false;
      this._ctlFormerDate.Location = new System.Drawing.Point(40, 102);
      this._ctlFormerDate.Name = "_ctlFormerDate";
      this._ctlFormerDate.ShowUpDown = true;
      this._ctlFormerDate.Size = new System.Drawing.Size(133, 21);
      this._ctlFormerDate.TabIndex = 1;
      // 
      // _ctlSpecifiedDate
      // 
      this._ctlSpecifiedDate.Enabled = false;
      this._ctlSpecifiedDate.Location = new System.Drawing.Point(40, 44);
      this._ctlSpecifiedDate.Name = "_ctlSpecifiedDate";
      this._ctlSpecifiedDate.ShowUpDown = true;
      this._ctlSpecifiedDate.Size = new System.Drawing.Size(133, 21);
      this._ctlSpecifiedDate.TabIndex = 0;
      // 
      // FilterOptionDialog
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(417, 282);
      this.Controls.Add(this.workAreaGroupBox);
      this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FilterOptionDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = "FilterOptionDialog";
      this.workAreaGroupBox.ResumeLayout(false);
      this.workAreaGroupBox.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
