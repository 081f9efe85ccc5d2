using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Threading;
using System.IO.Ports;

namespace BrameVan
{
    public class Form_PTZ_DevicesOptions : Form
    {
        public Form_PTZ_DevicesOptions()
        {
            InitializeComponent();
        }

        #region variable

        private Delegate_SetPTZ_Options _Delegate_SetPTZ_Options;

        public int m_iIPC_RS485_address = 0;
        public int m_iIPC_RS232_address = 0;
        public int m_iPC_RS232_address = 0;
        public string m_sDisplayName;
        public string m_sPC_RS232_PortName;
        public Handshake m_sioHandshake = Handshake.None;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox_PC_RS232_Port_Name;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.TextBox textBox_PC_PTZ_RS232_address;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_Handshake;
        private System.Windows.Forms.TextBox textBox_DisplayName;
        private System.Windows.Forms.Label label2;

        #endregion


        #region event

        public event Delegate_SetPTZ_Options SetPTZ_Options
        {
            add
            {
                Delegate_SetPTZ_Options oldHandler;
                Delegate_SetPTZ_Options curHandler;

                do
                {
                    oldHandler = this._Delegate_SetPTZ_Options;
                    Delegate_SetPTZ_Options newHandler = (Delegate_SetPTZ_Options)Delegate.Combine(oldHandler, value);
                    curHandler = System.Threading.Interlocked.CompareExchange<Delegate_SetPTZ_Options>(ref this._Delegate_SetPTZ_Options, newHandler, oldHandler);
                }
                while (curHandler != oldHandler);

            }
            remove
            {
                Delegate_SetPTZ_Options oldHandler;
                Delegate_SetPTZ_Options curHandler;

                do
                {
                    oldHandler = this._Delegate_SetPTZ_Options;
                    Delegate_SetPTZ_Options newHandler = (Delegate_SetPTZ_Options)Delegate.Remove(oldHandler, value);
                    curHandler = System.Threading.Interlocked.CompareExchange<Delegate_SetPTZ_Options>(ref this._Delegate_SetPTZ_Options, newHandler, oldHandler);
                }
                while (curHandler != oldHandler);

            }
        }
        #endregion


        #region method

        private void Form_PTZ_DevicesOptions_Load(object sender, EventArgs e)
        {
            string SubKey = "HARDWARE\\DEVICEMAP\\SERIALCOMM\\";

            RegistryKey oRegistryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SubKey);
            string[] sValueNames = oRegistryKey != null ? oRegistryKey.GetValueNames() : new string[0];

            // PC Port List
            this.comboBox_PC_RS232_Port_Name.Items.Clear();
            foreach (string sValueName in sValueNames)
            {
                this.comboBox_PC_RS232_Port_Name.Items.Add(oRegistryKey.GetValue(sValueName).ToString());
            }
            if (oRegistryKey != null) oRegistryKey.Close();

            comboBox_Handshake.Items.Add("None");
            comboBox_Handshake.Items.Add("XON / XOFF");
            comboBox_Handshake.Items.Add("Request To Send");
            comboBox_Handshake.Items.Add("Request To Send XON / XOFF");
            comboBox_Handshake.SelectedIndex = Convert.ToInt16(m_sioHandshake);

            if (comboBox_PC_RS232_Port_Name.Items.Count > 0)
                this.comboBox_PC_RS232_Port_Name.SelectedItem = m_sPC_RS232_PortName;
            this.textBox_PC_PTZ_RS232_address.Text = m_iPC_RS232_address.ToString();

            this.textBox_DisplayName.Text = m_sDisplayName;

            this.CenterToParent();
        }


        private void button_Save_Click(object sender, EventArgs e)
        {
            int iIPC_RS485_address = 1;
            int iIPC_RS232_address = 1;
            int iPC_RS232_address = 1;
            string sPC_RS232_PortName = "";
            string sDisplayName = "";

            if (this.textBox_PC_PTZ_RS232_address.Text.Length > 0 && !int.TryParse(this.textBox_PC_PTZ_RS232_address.Text, out iPC_RS232_address))
                iPC_RS232_address = 1;
            if (this.textBox_DisplayName.Text.Length > 0)
                sDisplayName = this.textBox_DisplayName.Text;            
            if (comboBox_PC_RS232_Port_Name.SelectedItem != null)
                sPC_RS232_PortName = comboBox_PC_RS232_Port_Name.SelectedItem.ToString();            
            
            if (comboBox_Handshake.SelectedItem != null)
                m_sioHandshake = (Handshake)comboBox_Handshake.SelectedIndex;
            else
                m_sioHandshake = Handshake.None;
            


            if (iIPC_RS485_address < 0 || iIPC_RS485_address > 255) iIPC_RS485_address = 1;
            if (iIPC_RS232_address < 0 || iIPC_RS232_address > 255) iIPC_RS232_address = 1;
            if (iPC_RS232_address < 0 || iPC_RS232_address > 255) iPC_RS232_address = 1;
            this.m_iPC_RS232_address = iPC_RS232_address;
            

            _Delegate_SetPTZ_Options(sDisplayName, sPC_RS232_PortName, this.m_sioHandshake);
            this.Close();


        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void textBox_IPC_PTZ_RS485_address_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b') return;
            if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                e.Handled = true;
        }

        private void textBox_IPC_PTZ_RS232_address_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b') return;
            if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                e.Handled = true;
        }

        private void textBox_PC_PTZ_RS232_address_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b') return;
            if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                e.Handled = true;
        }

        #endregion


        #region designer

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_PTZ_DevicesOptions));
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_PC_RS232_Port_Name = new System.Windows.Forms.ComboBox();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.textBox_PC_PTZ_RS232_address = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_Handshake = new System.Windows.Forms.ComboBox();
            this.textBox_DisplayName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // comboBox_PC_RS232_Port_Name
            // 
            this.comboBox_PC_RS232_Port_Name.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_PC_RS232_Port_Name, "comboBox_PC_RS232_Port_Name");
            this.comboBox_PC_RS232_Port_Name.Name = "comboBox_PC_RS232_Port_Name";
            // 
            // button_Save
            // 
            resources.ApplyResources(this.button_Save, "button_Save");
            this.button_Save.Name = "button_Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // textBox_PC_PTZ_RS232_address
            // 
            this.textBox_PC_PTZ_RS232_address.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_PC_PTZ_RS232_address.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.textBox_PC_PTZ_RS232_address, "textBox_PC_PTZ_RS232_address");
            this.textBox_PC_PTZ_RS232_address.Name = "textBox_PC_PTZ_RS232_address";
            this.textBox_PC_PTZ_RS232_address.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_PC_PTZ_RS232_address_KeyPress);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBox_Handshake
            // 
            this.comboBox_Handshake.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Handshake, "comboBox_Handshake");
            this.comboBox_Handshake.Name = "comboBox_Handshake";
            // 
            // textBox_DisplayName
            // 
            this.textBox_DisplayName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_DisplayName.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.textBox_DisplayName, "textBox_DisplayName");
            this.textBox_DisplayName.Name = "textBox_DisplayName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // Form_PTZ_DevicesOptions
            // 
            this.AcceptButton = this.button_Save;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.textBox_DisplayName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox_Handshake);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_PC_PTZ_RS232_address);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Save);
            this.Controls.Add(this.comboBox_PC_RS232_Port_Name);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_PTZ_DevicesOptions";
            this.Load += new System.EventHandler(this.Form_PTZ_DevicesOptions_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
