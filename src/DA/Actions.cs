/*
 * Keeps the mail alert settings in three text boxes and mails a frame as a JPEG attachment.
 * ActionsStr turns the boxes into one ';'-separated string and back, while sendMail reads the
 * boxes directly, so it uses whatever the last set or user edit left there.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;

namespace DA
{
    /// <summary>
    /// Actions control: the mail alert's settings, and the mail itself.
    /// </summary>
    public class Actions : UserControl
    {
        /// <summary>
        /// Gets or sets the settings as one string: address;smtp host;smtp port.
        /// </summary>
        public string ActionsStr
        {
            get { return textBox_mailTo.Text + ";" + textBox_smtpHost.Text + ";" + textBox_smtpPort.Text; }
            set
            {
                // The two extra separators guarantee at least three parts: "x@y;host" becomes
                // "x@y;host;;", which leaves the port box empty, and a null value concatenates as
                // empty text and clears all three boxes.
                string[] actions = (value + ";;").Split(new Char[] { ';' });
                textBox_mailTo.Text = actions[0];
                textBox_smtpHost.Text = actions[1];
                textBox_smtpPort.Text = actions[2];
            }
        }

        public Actions()
        {
            InitializeComponent();
        }

        public void sendMail(string subject, Bitmap bitmap)
        {
            // An empty address turns mailing off.
            if (string.IsNullOrEmpty(textBox_mailTo.Text))
                return;
            // Any failure, including a port that Convert.ToInt32 cannot parse or an SMTP error, is
            // swallowed and never reaches the caller.
            try
            {
                MemoryStream jpeg = new MemoryStream();
                bitmap.Save(jpeg, ImageFormat.Jpeg);
                // Save leaves the stream at its end, so rewinding lets the attachment read the
                // JPEG from the start.
                jpeg.Position = 0;
                using (MailMessage mail = new MailMessage(textBox_mailTo.Text, textBox_mailTo.Text, subject, subject))
                using (SmtpClient smtp = new SmtpClient(textBox_smtpHost.Text, Convert.ToInt32(textBox_smtpPort.Text)))
                {
                    mail.Attachments.Add(new Attachment(jpeg, "alert.jpg", "image/jpeg"));
                    smtp.Send(mail);
                }
            }
            catch
            {
            }
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.label_mailTo = new System.Windows.Forms.Label();
            this.textBox_mailTo = new System.Windows.Forms.TextBox();
            this.label_smtpHost = new System.Windows.Forms.Label();
            this.textBox_smtpHost = new System.Windows.Forms.TextBox();
            this.label_smtpPort = new System.Windows.Forms.Label();
            this.textBox_smtpPort = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label_mailTo
            // 
            this.label_mailTo.AutoSize = true;
            this.label_mailTo.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.label_mailTo.Location = new System.Drawing.Point(3, 6);
            this.label_mailTo.Name = "label_mailTo";
            this.label_mailTo.Text = "Alert mail to";
            // 
            // textBox_mailTo
            // 
            this.textBox_mailTo.Font = new System.Drawing.Font("Verdana", 8F);
            this.textBox_mailTo.Location = new System.Drawing.Point(90, 3);
            this.textBox_mailTo.Name = "textBox_mailTo";
            this.textBox_mailTo.Size = new System.Drawing.Size(180, 21);
            this.textBox_mailTo.TabIndex = 0;
            // 
            // label_smtpHost
            // 
            this.label_smtpHost.AutoSize = true;
            this.label_smtpHost.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.label_smtpHost.Location = new System.Drawing.Point(3, 33);
            this.label_smtpHost.Name = "label_smtpHost";
            this.label_smtpHost.Text = "SMTP server";
            // 
            // textBox_smtpHost
            // 
            this.textBox_smtpHost.Font = new System.Drawing.Font("Verdana", 8F);
            this.textBox_smtpHost.Location = new System.Drawing.Point(90, 30);
            this.textBox_smtpHost.Name = "textBox_smtpHost";
            this.textBox_smtpHost.Size = new System.Drawing.Size(180, 21);
            this.textBox_smtpHost.TabIndex = 1;
            // 
            // label_smtpPort
            // 
            this.label_smtpPort.AutoSize = true;
            this.label_smtpPort.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.label_smtpPort.Location = new System.Drawing.Point(3, 60);
            this.label_smtpPort.Name = "label_smtpPort";
            this.label_smtpPort.Text = "SMTP port";
            // 
            // textBox_smtpPort
            // 
            this.textBox_smtpPort.Font = new System.Drawing.Font("Verdana", 8F);
            this.textBox_smtpPort.Location = new System.Drawing.Point(90, 57);
            this.textBox_smtpPort.Name = "textBox_smtpPort";
            this.textBox_smtpPort.Size = new System.Drawing.Size(60, 21);
            this.textBox_smtpPort.TabIndex = 2;
            // 
            // Actions
            // 
            this.Controls.Add(this.label_mailTo);
            this.Controls.Add(this.textBox_mailTo);
            this.Controls.Add(this.label_smtpHost);
            this.Controls.Add(this.textBox_smtpHost);
            this.Controls.Add(this.label_smtpPort);
            this.Controls.Add(this.textBox_smtpPort);
            this.Name = "Actions";
            this.Size = new System.Drawing.Size(280, 84);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label label_mailTo;
        private System.Windows.Forms.TextBox textBox_mailTo;
        private System.Windows.Forms.Label label_smtpHost;
        private System.Windows.Forms.TextBox textBox_smtpHost;
        private System.Windows.Forms.Label label_smtpPort;
        private System.Windows.Forms.TextBox textBox_smtpPort;
    }
}
