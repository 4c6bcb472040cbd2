/*
 * A composite control pairing a WinForms track bar with a numeric up-down to edit one float value.
 * The track bar works in thousandths: the value is scaled by 1000 to integer ticks, while the
 * up-down shows three decimals. The Value setter pushes the value to both inner controls and
 * raises ValueChanged. Each inner control's change handler writes back into Value, and the
 * _inUpdate flag stops that write from echoing back through the other handler. Minimum and Maximum
 * keep minimum no greater than maximum and clamp Value into the range.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DfliConv2Gui.UserControls {
    internal class TrackBar : UserControl {
        // ------------------------------------------------
        // Constructor
        // ------------------------------------------------

        public TrackBar() {
            InitializeComponent();
        }

        // ------------------------------------------------
        // Public Types & Values
        // ------------------------------------------------
        
        public event EventHandler ValueChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(0)]
        public float Minimum {
            get => _minimumValue;
            set {
                _minimumValue = value;
                // The maximum is raised first, so the clamped value below fits the inner controls.
                if (_maximumValue < _minimumValue) Maximum = _minimumValue;

                if (Value < _minimumValue) Value = _minimumValue;

                // The inner controls receive the new bound last; the track bar uses thousandths,
                // so 0.25 becomes 250 ticks.
                Nud.Minimum = (decimal)_minimumValue;
                // The int cast truncates, so 0.0015 becomes 1 tick.
                Tb.Minimum = (int)(_minimumValue * 1000f);
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(1)]
        public float Maximum {
            get => _maximumValue;
            set {
                _maximumValue = value;
                // Likewise the minimum is lowered first.
                if (_minimumValue > _maximumValue) Minimum = _maximumValue;
            
                if (Value > _maximumValue) Value = _maximumValue;

                // The bound is applied to the up-down and to the track bar in thousandths, so 2.5
                // becomes 2500 ticks.
                Nud.Maximum = (decimal)_maximumValue;
                Tb.Maximum = (int)(_maximumValue * 1000f);
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float Value {
            get => _currentValue;
            set {
                // Only a real change updates the inner controls and raises ValueChanged, so
                // assigning the same value does nothing. The track bar gets the value rounded to
                // the nearest thousandth, so 0.3337 becomes 334.
                if (_currentValue != value) {
                    _currentValue = value;

                    Nud.Value = (decimal)value;
                    Tb.Value = (int)Math.Round(_currentValue * 1000d);
                    
                    if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        // ------------------------------------------------
        // Private Fields
        // ------------------------------------------------
        
        private bool _inUpdate;
        
        /// <summary>
        /// These defaults match the inner controls' starting ranges: 0 to 1000 ticks on the track
        /// bar and a maximum of 1 on the up-down.
        /// </summary>
        private float _minimumValue = 0;
        private float _maximumValue = 1;
        
        private float _currentValue;
        
        // ------------------------------------------------
        // Event Handlers
        // ------------------------------------------------

        private void OnResize(object sender, EventArgs e) {
            // Keeps the layout panel filling the whole control after each resize.
            Tlp.Width = Width;
            Tlp.Height = Height;
        }
        
        /// <summary>
        /// Converts ticks back to a float, so 250 becomes 0.25. _inUpdate stays set while Value
        /// writes back into both inner controls, which makes their change handlers return at once.
        /// </summary>
        private void TrackBarValueChanged(object sender, EventArgs e) {
            if (_inUpdate) return;

            _inUpdate = true;
            
            Value = Tb.Value / 1000f;

            _inUpdate = false;
        }
        /// <summary>
        /// Same as the track bar handler, but takes the up-down's decimal value directly.
        /// </summary>
        private void NumericUpDownValueChanged(object sender, EventArgs e) {
            if (_inUpdate) return;

            _inUpdate = true;
            
            Value = (float)Nud.Value;
            
            _inUpdate = false;
        }
        
        // ------------------------------------------------
        // Component Designer
        // ------------------------------------------------

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel Tlp;
        private System.Windows.Forms.TrackBar Tb;
        private System.Windows.Forms.NumericUpDown Nud;
        
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column row with the track bar stretching on the left and the up-down on the
        /// right. Their starting ranges (0 to 1000 ticks, and a maximum of 1 with three decimals)
        /// match the default range of 0 to 1. The up-down increment is 0.1, because the decimal
        /// parts give 1 with a scale of 1.
        /// </summary>
        private void InitializeComponent() {
            Tlp = new System.Windows.Forms.TableLayoutPanel();
            Tb = new System.Windows.Forms.TrackBar();
            Nud = new System.Windows.Forms.NumericUpDown();

            Tlp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Tb).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Nud).BeginInit();
            SuspendLayout();
            
            Tlp.ColumnCount = 2;
            Tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            Tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            Tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            Tlp.Controls.Add(Tb, 0, 0);
            Tlp.Controls.Add(Nud, 1, 0);
            Tlp.Location = new System.Drawing.Point(0, 0);
            Tlp.Name = "Tlp";
            Tlp.RowCount = 1;
            Tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            Tlp.Size = new System.Drawing.Size(477, 26);
            Tlp.TabIndex = 0;
            
            Tb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            Tb.AutoSize = false;
            Tb.LargeChange = 100;
            Tb.Location = new System.Drawing.Point(3, 3);
            Tb.Maximum = 1000;
            Tb.Name = "Tb";
            Tb.Size = new System.Drawing.Size(405, 20);
            Tb.TabIndex = 0;
            Tb.TickFrequency = 10;
            Tb.ValueChanged += TrackBarValueChanged;
            
            Nud.DecimalPlaces = 3;
            Nud.Increment = new decimal(new int[] {1, 0, 0, 65536});
            Nud.Location = new System.Drawing.Point(414, 3);
            Nud.Maximum = new decimal(new int[] {1, 0, 0, 0});
            Nud.Name = "Nud";
            Nud.Size = new System.Drawing.Size(60, 20);
            Nud.TabIndex = 1;
            Nud.ValueChanged += NumericUpDownValueChanged;
            
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(Tlp);
            Name = "TrackBar";
            Size = new System.Drawing.Size(477, 25);
            Resize += OnResize;
            
            Tlp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)Tb).EndInit();
            ((System.ComponentModel.ISupportInitialize)Nud).EndInit();
            ResumeLayout(false);
        }
    }
}
