namespace MiraRex
{
    partial class Form1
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.signal_label = new System.Windows.Forms.Label();
            this.battery_label = new System.Windows.Forms.Label();
            this.speed_checkBox = new System.Windows.Forms.CheckBox();
            this.x_neg_button = new System.Windows.Forms.Button();
            this.x_pos_button = new System.Windows.Forms.Button();
            this.lock_checkBox = new System.Windows.Forms.CheckBox();
            this.y_pos_button = new System.Windows.Forms.Button();
            this.y_neg_button = new System.Windows.Forms.Button();
            this.home_button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Location = new System.Drawing.Point(2, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(287, 1);
            this.label1.TabIndex = 5;
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label2.Location = new System.Drawing.Point(-2, 349);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(287, 1);
            this.label2.TabIndex = 9;
            // 
            // button1
            // 
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = global::MiraRex.Properties.Resources.hamburger;
            this.button1.Location = new System.Drawing.Point(19, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 25);
            this.button1.TabIndex = 8;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // signal_label
            // 
            this.signal_label.Image = global::MiraRex.Properties.Resources.signalnok;
            this.signal_label.Location = new System.Drawing.Point(191, 7);
            this.signal_label.Name = "signal_label";
            this.signal_label.Size = new System.Drawing.Size(37, 27);
            this.signal_label.TabIndex = 7;
            // 
            // battery_label
            // 
            this.battery_label.Image = global::MiraRex.Properties.Resources.battery_default;
            this.battery_label.Location = new System.Drawing.Point(231, 9);
            this.battery_label.Name = "battery_label";
            this.battery_label.Size = new System.Drawing.Size(47, 21);
            this.battery_label.TabIndex = 6;
            // 
            // speed_checkBox
            // 
            this.speed_checkBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.speed_checkBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.speed_checkBox.FlatAppearance.BorderSize = 0;
            this.speed_checkBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.speed_checkBox.Image = ((System.Drawing.Image)(resources.GetObject("speed_checkBox.Image")));
            this.speed_checkBox.Location = new System.Drawing.Point(113, 372);
            this.speed_checkBox.Name = "speed_checkBox";
            this.speed_checkBox.Size = new System.Drawing.Size(121, 49);
            this.speed_checkBox.TabIndex = 4;
            this.speed_checkBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.speed_checkBox.UseVisualStyleBackColor = false;
            this.speed_checkBox.CheckedChanged += new System.EventHandler(this.speed_checkBox_CheckedChanged);
            // 
            // x_neg_button
            // 
            this.x_neg_button.FlatAppearance.BorderSize = 0;
            this.x_neg_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.x_neg_button.Image = global::MiraRex.Properties.Resources.x_neg;
            this.x_neg_button.Location = new System.Drawing.Point(19, 151);
            this.x_neg_button.Name = "x_neg_button";
            this.x_neg_button.Size = new System.Drawing.Size(78, 78);
            this.x_neg_button.TabIndex = 1;
            this.x_neg_button.UseVisualStyleBackColor = true;
            this.x_neg_button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.x_neg_button_MouseDown);
            this.x_neg_button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // x_pos_button
            // 
            this.x_pos_button.FlatAppearance.BorderSize = 0;
            this.x_pos_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.x_pos_button.Image = global::MiraRex.Properties.Resources.x_pos;
            this.x_pos_button.Location = new System.Drawing.Point(186, 151);
            this.x_pos_button.Name = "x_pos_button";
            this.x_pos_button.Size = new System.Drawing.Size(78, 78);
            this.x_pos_button.TabIndex = 2;
            this.x_pos_button.UseVisualStyleBackColor = true;
            this.x_pos_button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.x_pos_button_MouseDown);
            this.x_pos_button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // lock_checkBox
            // 
            this.lock_checkBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.lock_checkBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lock_checkBox.FlatAppearance.BorderSize = 0;
            this.lock_checkBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lock_checkBox.Image = global::MiraRex.Properties.Resources.locked;
            this.lock_checkBox.Location = new System.Drawing.Point(50, 372);
            this.lock_checkBox.Name = "lock_checkBox";
            this.lock_checkBox.Size = new System.Drawing.Size(49, 49);
            this.lock_checkBox.TabIndex = 3;
            this.lock_checkBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lock_checkBox.UseVisualStyleBackColor = false;
            this.lock_checkBox.CheckedChanged += new System.EventHandler(this.lock_checkBox_CheckedChanged);
            // 
            // y_pos_button
            // 
            this.y_pos_button.FlatAppearance.BorderSize = 0;
            this.y_pos_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.y_pos_button.Image = global::MiraRex.Properties.Resources.y_pos;
            this.y_pos_button.Location = new System.Drawing.Point(104, 68);
            this.y_pos_button.Name = "y_pos_button";
            this.y_pos_button.Size = new System.Drawing.Size(78, 78);
            this.y_pos_button.TabIndex = 0;
            this.y_pos_button.UseVisualStyleBackColor = true;
            this.y_pos_button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.y_pos_button_MouseDown);
            this.y_pos_button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // y_neg_button
            // 
            this.y_neg_button.FlatAppearance.BorderSize = 0;
            this.y_neg_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.y_neg_button.Image = global::MiraRex.Properties.Resources.y_neg;
            this.y_neg_button.Location = new System.Drawing.Point(104, 236);
            this.y_neg_button.Name = "y_neg_button";
            this.y_neg_button.Size = new System.Drawing.Size(78, 78);
            this.y_neg_button.TabIndex = 0;
            this.y_neg_button.UseVisualStyleBackColor = true;
            this.y_neg_button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.y_neg_button_MouseDown);
            this.y_neg_button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // home_button
            // 
            this.home_button.FlatAppearance.BorderSize = 0;
            this.home_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.home_button.Image = global::MiraRex.Properties.Resources.home;
            this.home_button.Location = new System.Drawing.Point(104, 151);
            this.home_button.Name = "home_button";
            this.home_button.Size = new System.Drawing.Size(78, 78);
            this.home_button.TabIndex = 10;
            this.home_button.UseVisualStyleBackColor = true;
            this.home_button.Click += new System.EventHandler(this.home_button_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 432);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.signal_label);
            this.Controls.Add(this.battery_label);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.speed_checkBox);
            this.Controls.Add(this.x_neg_button);
            this.Controls.Add(this.x_pos_button);
            this.Controls.Add(this.lock_checkBox);
            this.Controls.Add(this.y_pos_button);
            this.Controls.Add(this.y_neg_button);
            this.Controls.Add(this.home_button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Arizona";
            this.TopMost = true;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.openHelpButton_click);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form1_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyUp);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox lock_checkBox;
        private System.Windows.Forms.CheckBox speed_checkBox;
        private System.Windows.Forms.Button x_pos_button;
        private System.Windows.Forms.Button x_neg_button;
        private System.Windows.Forms.Button y_neg_button;
        private System.Windows.Forms.Button y_pos_button;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label battery_label;
        private System.Windows.Forms.Label signal_label;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button home_button;
    }
}
