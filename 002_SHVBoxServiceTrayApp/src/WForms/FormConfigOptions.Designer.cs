namespace SH_VBoxServiceTrayApp.WForms
{
    partial class FormConfigOptions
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelVBoxManageFolder = new System.Windows.Forms.Label();
            this.textBoxVBoxManageFolder = new System.Windows.Forms.TextBox();
            this.labelVMsFolder = new System.Windows.Forms.Label();
            this.textBoxVMsFolder = new System.Windows.Forms.TextBox();
            this.labelVMNames = new System.Windows.Forms.Label();
            this.textBoxVMNames = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelVBoxManageFolder
            // 
            this.labelVBoxManageFolder.AutoSize = true;
            this.labelVBoxManageFolder.Location = new System.Drawing.Point(12, 9);
            this.labelVBoxManageFolder.Name = "labelVBoxManageFolder";
            this.labelVBoxManageFolder.Size = new System.Drawing.Size(192, 13);
            this.labelVBoxManageFolder.TabIndex = 0;
            this.labelVBoxManageFolder.Text = "Folder where VBoxManage.exe is located:";
            // 
            // textBoxVBoxManageFolder
            // 
            this.textBoxVBoxManageFolder.Location = new System.Drawing.Point(15, 25);
            this.textBoxVBoxManageFolder.Name = "textBoxVBoxManageFolder";
            this.textBoxVBoxManageFolder.Size = new System.Drawing.Size(417, 20);
            this.textBoxVBoxManageFolder.TabIndex = 1;
            // 
            // labelVMsFolder
            // 
            this.labelVMsFolder.AutoSize = true;
            this.labelVMsFolder.Location = new System.Drawing.Point(12, 55);
            this.labelVMsFolder.Name = "labelVMsFolder";
            this.labelVMsFolder.Size = new System.Drawing.Size(196, 13);
            this.labelVMsFolder.TabIndex = 2;
            this.labelVMsFolder.Text = "Folder where VirtualMachines are located:";
            // 
            // textBoxVMsFolder
            // 
            this.textBoxVMsFolder.Location = new System.Drawing.Point(15, 71);
            this.textBoxVMsFolder.Name = "textBoxVMsFolder";
            this.textBoxVMsFolder.Size = new System.Drawing.Size(417, 20);
            this.textBoxVMsFolder.TabIndex = 3;
            // 
            // labelVMNames
            // 
            this.labelVMNames.AutoSize = true;
            this.labelVMNames.Location = new System.Drawing.Point(12, 101);
            this.labelVMNames.Name = "labelVMNames";
            this.labelVMNames.Size = new System.Drawing.Size(232, 13);
            this.labelVMNames.TabIndex = 4;
            this.labelVMNames.Text = "Names of the VMs, one a line (case sensitive):";
            // 
            // textBoxVMNames
            // 
            this.textBoxVMNames.AcceptsReturn = true;
            this.textBoxVMNames.Location = new System.Drawing.Point(15, 117);
            this.textBoxVMNames.Multiline = true;
            this.textBoxVMNames.Name = "textBoxVMNames";
            this.textBoxVMNames.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxVMNames.Size = new System.Drawing.Size(417, 120);
            this.textBoxVMNames.TabIndex = 5;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(276, 247);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(357, 247);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormConfigOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 282);
            this.Controls.Add(this.labelVBoxManageFolder);
            this.Controls.Add(this.textBoxVBoxManageFolder);
            this.Controls.Add(this.labelVMsFolder);
            this.Controls.Add(this.textBoxVMsFolder);
            this.Controls.Add(this.labelVMNames);
            this.Controls.Add(this.textBoxVMNames);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfigOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VBoxTrinketService Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelVBoxManageFolder;
        private System.Windows.Forms.TextBox textBoxVBoxManageFolder;
        private System.Windows.Forms.Label labelVMsFolder;
        private System.Windows.Forms.TextBox textBoxVMsFolder;
        private System.Windows.Forms.Label labelVMNames;
        private System.Windows.Forms.TextBox textBoxVMNames;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
