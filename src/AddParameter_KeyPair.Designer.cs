namespace Vector.SecuritySource
{
    partial class AddParameter_KeyPair
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddParameter_KeyPair));
            this.labelValue1Accept = new System.Windows.Forms.Label();
            this.labelValue2Accept = new System.Windows.Forms.Label();
            this.labelValueName2 = new System.Windows.Forms.Label();
            this.labelValueName1 = new System.Windows.Forms.Label();
            this.textBoxValue2 = new System.Windows.Forms.TextBox();
            this.textBoxValue1 = new System.Windows.Forms.TextBox();
            this.acceptTooltip1 = new System.Windows.Forms.ToolTip(this.components);
            this.acceptTooltip2 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // labelValue1Accept
            // 
            resources.ApplyResources(this.labelValue1Accept, "labelValue1Accept");
            this.labelValue1Accept.ForeColor = System.Drawing.Color.LimeGreen;
            this.labelValue1Accept.Name = "labelValue1Accept";
            this.labelValue1Accept.MouseHover += new System.EventHandler(this.labelValue1Accept_MouseHover);
            // 
            // labelValue2Accept
            // 
            resources.ApplyResources(this.labelValue2Accept, "labelValue2Accept");
            this.labelValue2Accept.ForeColor = System.Drawing.Color.LimeGreen;
            this.labelValue2Accept.Name = "labelValue2Accept";
            this.labelValue2Accept.MouseHover += new System.EventHandler(this.labelValue2Accept_MouseHover);
            // 
            // labelValueName2
            // 
            resources.ApplyResources(this.labelValueName2, "labelValueName2");
            this.labelValueName2.Name = "labelValueName2";
            // 
            // labelValueName1
            // 
            resources.ApplyResources(this.labelValueName1, "labelValueName1");
            this.labelValueName1.Name = "labelValueName1";
            // 
            // textBoxValue2
            // 
            resources.ApplyResources(this.textBoxValue2, "textBoxValue2");
            this.textBoxValue2.Name = "textBoxValue2";
            this.textBoxValue2.TextChanged += new System.EventHandler(this.textBoxValue2_TextChanged);
            // 
            // textBoxValue1
            // 
            resources.ApplyResources(this.textBoxValue1, "textBoxValue1");
            this.textBoxValue1.Name = "textBoxValue1";
            this.textBoxValue1.TextChanged += new System.EventHandler(this.textBoxValue1_TextChanged);
            // 
            // AddParameter_KeyPair
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelValue1Accept);
            this.Controls.Add(this.labelValue2Accept);
            this.Controls.Add(this.labelValueName2);
            this.Controls.Add(this.labelValueName1);
            this.Controls.Add(this.textBoxValue2);
            this.Controls.Add(this.textBoxValue1);
            this.Name = "AddParameter_KeyPair";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelValue1Accept;
        private System.Windows.Forms.Label labelValue2Accept;
        private System.Windows.Forms.Label labelValueName2;
        private System.Windows.Forms.Label labelValueName1;
        private System.Windows.Forms.TextBox textBoxValue2;
        private System.Windows.Forms.TextBox textBoxValue1;
        private System.Windows.Forms.ToolTip acceptTooltip1;
        private System.Windows.Forms.ToolTip acceptTooltip2;
    }
}
