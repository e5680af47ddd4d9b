/*
 * Composes and sends one plain mail through SmtpClient, reading server, port, sender and default
 * recipient from konfig through Db. SetDb must be called before sending: it stores the Db, fills
 * the recipient and, for an order id, the subject and one body line per approved result. The send
 * button checks the address, sends, and closes on success; any exception is shown and the form
 * stays open for another try.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Net.Mail;
using System.Windows.Forms;

namespace MelviRia
{
    /// <summary>
    /// Mail to the consultant, or with an order id the approved results of that order, sent to the
    /// SMTP server of konfig SMTP_SERVER / SMTP_PORT from MAIL_FROM; MAIL_TO is the default recipient.
    /// </summary>
    public class MailForm : Form
    {
        private IContainer components = null;
        private Label toLabel;
        private TextBox toTextBox;
        private Label subjectLabel;
        private TextBox subjectTextBox;
        private TextBox bodyTextBox;
        private Button sendButton;
        private Db db;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.toLabel = new System.Windows.Forms.Label();
            this.toTextBox = new System.Windows.Forms.TextBox();
            this.subjectLabel = new System.Windows.Forms.Label();
            this.subjectTextBox = new System.Windows.Forms.TextBox();
            this.bodyTextBox = new System.Windows.Forms.TextBox();
            this.sendButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // toLabel
            // 
            this.toLabel.AutoSize = true;
            this.toLabel.Location = new System.Drawing.Point(5, 8);
            this.toLabel.Name = "toLabel";
            this.toLabel.Text = "Do:";
            // 
            // toTextBox
            // 
            this.toTextBox.Location = new System.Drawing.Point(55, 5);
            this.toTextBox.Name = "toTextBox";
            this.toTextBox.Size = new System.Drawing.Size(470, 20);
            this.toTextBox.TabIndex = 0;
            // 
            // subjectLabel
            // 
            this.subjectLabel.AutoSize = true;
            this.subjectLabel.Location = new System.Drawing.Point(5, 34);
            this.subjectLabel.Name = "subjectLabel";
            this.subjectLabel.Text = "Temat:";
            // 
            // subjectTextBox
            // 
            this.subjectTextBox.Location = new System.Drawing.Point(55, 31);
            this.subjectTextBox.Name = "subjectTextBox";
            this.subjectTextBox.Size = new System.Drawing.Size(470, 20);
            this.subjectTextBox.TabIndex = 1;
            // 
            // bodyTextBox
            // 
            this.bodyTextBox.Location = new System.Drawing.Point(5, 57);
            this.bodyTextBox.Multiline = true;
            this.bodyTextBox.Name = "bodyTextBox";
            this.bodyTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.bodyTextBox.Size = new System.Drawing.Size(520, 250);
            this.bodyTextBox.TabIndex = 2;
            // 
            // sendButton
            // 
            this.sendButton.Location = new System.Drawing.Point(5, 313);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(520, 23);
            this.sendButton.TabIndex = 3;
            this.sendButton.Text = "Wyślij";
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // MailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 341);
            this.Controls.Add(this.toLabel);
            this.Controls.Add(this.toTextBox);
            this.Controls.Add(this.subjectLabel);
            this.Controls.Add(this.subjectTextBox);
            this.Controls.Add(this.bodyTextBox);
            this.Controls.Add(this.sendButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "MailForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mail do konsultanta";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MailForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public MailForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// sk_id "" = free text; otherwise the body holds the order's approved results.
        /// </summary>
        public void SetDb(Db _db, string sk_id)
        {
            db = _db;
            toTextBox.Text = db.GetKonfig("MAIL_TO");
            // Without an order id the subject and body are left for the user.
            if (sk_id.Length == 0) return;
            this.Text = "Wyniki skierowania";
            subjectTextBox.Text = "Wyniki skierowania " + sk_id;
            db.ClrParams();
            db.AddParam("@v_sk_id", sk_id);
            DataSet ds = db.LoadData("select bad_symbol,bad_nazwa,wyn_liczba,wyn_tekst,wyn_unit from v_wyniki " +
                " where prb_sk_id= @v_sk_id and wyn_status='T' order by bad_lp ");
            // Each line is symbol, name, then number and text with no space between, then the
            // unit; e.g. number 5.2, no text and unit mmol/l give "S N: 5.2 mmol/l" for symbol S
            // and name N.
            foreach (DataRow r in ds.Tables[0].Rows)
                bodyTextBox.AppendText(r["bad_symbol"] + " " + r["bad_nazwa"] + ": " + r["wyn_liczba"] + r["wyn_tekst"] + " " + r["wyn_unit"] + "\r\n");
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            // Nothing is sent when CheckEmail rejects the recipient.
            if (!Commo.CheckEmail(toTextBox.Text)) return;
            try
            {
                // An empty or non-numeric SMTP_PORT makes Convert.ToInt32 throw, which lands in
                // the catch like a failed send.
                using (SmtpClient smtp = new SmtpClient(db.GetKonfig("SMTP_SERVER"), Convert.ToInt32(db.GetKonfig("SMTP_PORT"))))
                using (MailMessage msg = new MailMessage(db.GetKonfig("MAIL_FROM"), toTextBox.Text, subjectTextBox.Text, bodyTextBox.Text))
                    smtp.Send(msg);
                MessageBox.Show("Wiadomość wysłana.");
                // The form closes only after a successful send.
                this.Close();
            }
            catch (Exception err)
            {
                Commo.Err(err.Message);
            }
        }

        private void MailForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                this.Close();
            }
        }
    }
}
