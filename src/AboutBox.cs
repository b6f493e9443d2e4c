using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RssNews
{
    public class AboutBox : Form
    {
        /// <summary>
        /// バージョン情報フォームの初期化
        /// </summary>
        public AboutBox()
        {
            InitializeComponent();
            Assembly asm = Assembly.GetExecutingAssembly();
            labelProductName.Text = asm.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
            labelVersion.Text = "バージョン " + asm.GetName().Version.ToString();
            labelCopyright.Text = asm.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private Label labelProductName;
        private Label labelVersion;
        private Label labelCopyright;
        private Button okButton;

        /// <summary>
        /// OK is both AcceptButton and CancelButton, so Enter and Escape each close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            labelProductName = new Label();
            labelVersion = new Label();
            labelCopyright = new Label();
            okButton = new Button();
            SuspendLayout();
            // 
            // labelProductName
            // 
            labelProductName.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold);
            labelProductName.Location = new Point(12, 12);
            labelProductName.Name = "labelProductName";
            labelProductName.Size = new Size(296, 20);
            labelProductName.TabIndex = 0;
            // 
            // labelVersion
            // 
            labelVersion.Location = new Point(12, 40);
            labelVersion.Name = "labelVersion";
            labelVersion.Size = new Size(296, 16);
            labelVersion.TabIndex = 1;
            // 
            // labelCopyright
            // 
            labelCopyright.Location = new Point(12, 62);
            labelCopyright.Name = "labelCopyright";
            labelCopyright.Size = new Size(296, 16);
            labelCopyright.TabIndex = 2;
            // 
            // okButton
            // 
            okButton.DialogResult = DialogResult.Cancel;
            okButton.Location = new Point(233, 88);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 3;
            okButton.Text = "OK";
            okButton.Click += okButton_Click;
            // 
            // AboutBox
            // 
            AcceptButton = okButton;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = okButton;
            ClientSize = new Size(320, 123);
            Controls.Add(labelProductName);
            Controls.Add(labelVersion);
            Controls.Add(labelCopyright);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutBox";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "バージョン情報";
            ResumeLayout(false);
        }
    }
}
