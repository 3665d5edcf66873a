namespace MiraRex
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.com_label = new System.Windows.Forms.Label();
            this.com_comboBox = new System.Windows.Forms.ComboBox();
            this.stage_label = new System.Windows.Forms.Label();
            this.stage_textBox = new System.Windows.Forms.TextBox();
            this.joystick_label = new System.Windows.Forms.Label();
            this.joystick_comboBox = new System.Windows.Forms.ComboBox();
            this.save_button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // com_label
            // 
            this.com_label.Location = new System.Drawing.Point(12, 15);
            this.com_label.Name = "com_label";
            this.com_label.Size = new System.Drawing.Size(80, 21);
            this.com_label.TabIndex = 0;
            this.com_label.Text = "USB dongle";
            // 
            // com_comboBox
            // 
            this.com_comboBox.Location = new System.Drawing.Point(98, 12);
            this.com_comboBox.Name = "com_comboBox";
            this.com_comboBox.Size = new System.Drawing.Size(150, 21);
            this.com_comboBox.TabIndex = 1;
            // 
            // stage_label
            // 
            this.stage_label.Location = new System.Drawing.Point(12, 42);
            this.stage_label.Name = "stage_label";
            this.stage_label.Size = new System.Drawing.Size(80, 21);
            this.stage_label.TabIndex = 2;
            this.stage_label.Text = "Stage ID";
            // 
            // stage_textBox
            // 
            this.stage_textBox.Location = new System.Drawing.Point(98, 39);
            this.stage_textBox.Name = "stage_textBox";
            this.stage_textBox.Size = new System.Drawing.Size(150, 20);
            this.stage_textBox.TabIndex = 3;
            // 
            // joystick_label
            // 
            this.joystick_label.Location = new System.Drawing.Point(12, 69);
            this.joystick_label.Name = "joystick_label";
            this.joystick_label.Size = new System.Drawing.Size(80, 21);
            this.joystick_label.TabIndex = 4;
            this.joystick_label.Text = "Joystick";
            // 
            // joystick_comboBox
            // 
            this.joystick_comboBox.Location = new System.Drawing.Point(98, 66);
            this.joystick_comboBox.Name = "joystick_comboBox";
            this.joystick_comboBox.Size = new System.Drawing.Size(150, 21);
            this.joystick_comboBox.TabIndex = 5;
            // 
            // save_button
            // 
            this.save_button.Location = new System.Drawing.Point(173, 99);
            this.save_button.Name = "save_button";
            this.save_button.Size = new System.Drawing.Size(75, 23);
            this.save_button.TabIndex = 6;
            this.save_button.Text = "Save";
            this.save_button.UseVisualStyleBackColor = true;
            this.save_button.Click += new System.EventHandler(this.save_button_Click);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 134);
            this.Controls.Add(this.com_label);
            this.Controls.Add(this.com_comboBox);
            this.Controls.Add(this.stage_label);
            this.Controls.Add(this.stage_textBox);
            this.Controls.Add(this.joystick_label);
            this.Controls.Add(this.joystick_comboBox);
            this.Controls.Add(this.save_button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label com_label;
        private System.Windows.Forms.ComboBox com_comboBox;
        private System.Windows.Forms.Label stage_label;
        private System.Windows.Forms.TextBox stage_textBox;
        private System.Windows.Forms.Label joystick_label;
        private System.Windows.Forms.ComboBox joystick_comboBox;
        private System.Windows.Forms.Button save_button;
    }
}
