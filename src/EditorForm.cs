/*
 * Modal dialog that edits one configuration value held in a Db object. ShowEditor stores the
 * starting value in Cur_val and shows only the control matching the type: a text box for TEXT and
 * IP, two radio buttons for BOOL, or a port combo box for COM. It then blocks in ShowDialog.
 * Closing through F4 or the OK button clears esc, and FormClosed then copies the visible control's
 * value into Cur_val; any other close leaves the starting value there. For COM, FormClosing asks
 * for confirmation when the chosen port is not among the system's serial ports.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace MelviRia
{
    public class EditorForm : Form
    {
        private IContainer components = null;
        private Button EscBtn;
        private Button OkBtn;
        private TextBox textBox1;
        private Timer focusTimer;
        private RadioButton YesBtn;
        private RadioButton NoBtn;
        private ComboBox comboBox1;

        private Db db;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three editor controls share roughly the same spot on the form; ShowEditor hides the
        /// ones that do not fit the type.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorForm));
            this.EscBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.focusTimer = new System.Windows.Forms.Timer(this.components);
            this.YesBtn = new System.Windows.Forms.RadioButton();
            this.NoBtn = new System.Windows.Forms.RadioButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // EscBtn
            // 
            this.EscBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.EscBtn.Location = new System.Drawing.Point(476, 44);
            this.EscBtn.Name = "EscBtn";
            this.EscBtn.Size = new System.Drawing.Size(127, 23);
            this.EscBtn.TabIndex = 3;
            this.EscBtn.Text = "[Esc] Zrezygnuj";
            this.EscBtn.UseVisualStyleBackColor = true;
            this.EscBtn.Click += new System.EventHandler(this.EscBtn_Click);
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OkBtn.Location = new System.Drawing.Point(12, 44);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(130, 23);
            this.OkBtn.TabIndex = 2;
            this.OkBtn.Text = "[F4] Zatwierdź";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(16, 14);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(588, 20);
            this.textBox1.TabIndex = 4;
            // 
            // focusTimer
            // 
            this.focusTimer.Tick += new System.EventHandler(this.focusTimer_Tick);
            // 
            // YesBtn
            // 
            this.YesBtn.AutoSize = true;
            this.YesBtn.Location = new System.Drawing.Point(16, 15);
            this.YesBtn.Name = "YesBtn";
            this.YesBtn.Size = new System.Drawing.Size(44, 17);
            this.YesBtn.TabIndex = 5;
            this.YesBtn.TabStop = true;
            this.YesBtn.Text = "Tak";
            this.YesBtn.UseVisualStyleBackColor = true;
            // 
            // NoBtn
            // 
            this.NoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NoBtn.AutoSize = true;
            this.NoBtn.Location = new System.Drawing.Point(562, 14);
            this.NoBtn.Name = "NoBtn";
            this.NoBtn.Size = new System.Drawing.Size(41, 17);
            this.NoBtn.TabIndex = 6;
            this.NoBtn.TabStop = true;
            this.NoBtn.Text = "Nie";
            this.NoBtn.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(12, 13);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(591, 21);
            this.comboBox1.TabIndex = 7;
            // 
            // EditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(615, 79);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.NoBtn);
            this.Controls.Add(this.YesBtn);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.EscBtn);
            this.Controls.Add(this.OkBtn);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "EditorForm";
            this.Text = "Edycja";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditorForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditorForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditorForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private string type = "TEXT";
        /// <summary>
        /// True means the edited value is discarded on close; only F4 and the OK button set it to
        /// false.
        /// </summary>
        private bool esc = true;

        public EditorForm()
        {
            InitializeComponent();
        }

        public void ShowEditor(Db _db, string _type, string cur_val, string tit, int x, int y, int wid, int hei)
        {
            db = _db;
            type = _type;

            // Storing the starting value before the dialog opens is what makes a cancelled edit
            // return it unchanged.
            _db.Cur_val = cur_val;
            _db.Cur_type = type;

            this.Text = tit;
            this.Left = x;
            this.Top = y;
            this.Height = hei;
            this.Width = wid;
            focusTimer.Enabled = true;

            if (type == "TEXT" || type == "IP")
            {
                NoBtn.Visible = false;
                YesBtn.Visible = false;
                comboBox1.Visible = false;
                textBox1.Text = cur_val;
            }
            else if (type == "BOOL")
            {
                textBox1.Visible = false;
                comboBox1.Visible = false;

                // Any other starting value leaves both buttons unchecked, and a confirmed close
                // then keeps the starting value in Cur_val.
                if (cur_val == "TRUE") YesBtn.Checked = true;
                if (cur_val == "FALSE") NoBtn.Checked = true;
            }
            else if (type == "COM")
            {
                textBox1.Visible = false;
                NoBtn.Visible = false;
                YesBtn.Visible = false;

                comboBox1.Text = cur_val;
                comboBox1.Items.AddRange(SerialPort.GetPortNames());
            }

            ShowDialog();
            this.BringToFront();
        }

        /// <summary>
        /// KeyPreview is set, so these keys reach the form even while a child control has focus.
        /// </summary>
        private void EditorForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4)
            {
                e.Handled = true;
                esc = false;
                this.Close();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                this.Close();
            }
        }

        private void EditorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!esc)
            {
                if (textBox1.Visible)
                    db.Cur_val = textBox1.Text;
                if (YesBtn.Visible && YesBtn.Checked)
                    db.Cur_val = "TRUE";
                if (NoBtn.Visible && NoBtn.Checked)
                    db.Cur_val = "FALSE";
                if (comboBox1.Visible)
                    db.Cur_val = comboBox1.Text;
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            esc = false;
            this.Close();
        }

        private void EscBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs once after the dialog appears, moving focus to the text box when it is the shown
        /// editor.
        /// </summary>
        private void focusTimer_Tick(object sender, EventArgs e)
        {
            focusTimer.Enabled = false;
            if (textBox1.Visible)
                textBox1.Focus();
        }

        /// <summary>
        /// Runs before FormClosed on every close attempt, including Esc, so the port check can
        /// still keep the dialog open.
        /// </summary>
        private void EditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (comboBox1.Visible)
            {
                if (type.Equals("COM"))
                {
                    bool found = false;
                    string[] ports = SerialPort.GetPortNames();
                    for (int i = 0; i < ports.Length; i++)
                        if (ports[i] == comboBox1.Text)
                            found = true;

                    // No is the default button, so pressing Enter at the warning keeps the dialog
                    // open.
                    if (!found)
                        if (MessageBox.Show("Port " + comboBox1.Text + " nie istnieje! Czy na pewno pozostawić tę wartość w konfiguracji?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            // The form stays open, so a later close by Esc or the frame keeps the old value.
                            e.Cancel = true;
                            esc = true;
                        }
                }
            }
        }
    }
}
