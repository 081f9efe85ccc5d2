/*
 * Tests the PTZ options form by seeding the machine's serial device map in the registry with port
 * names. Each test opens the form preset with a name, port, handshake and address, and records
 * every callback. The tests check what the form lists and selects on opening, what Save hands on
 * and stores, that Cancel closes without a callback, and that the address box filters keys.
 * Dispose deletes the registry key after every test.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace BrameVan.Tests
{
    public class Form_PTZ_DevicesOptionsTests : IDisposable
    {
        /// <summary>
        /// Registry path under HKEY_LOCAL_MACHINE whose values fill the port list; writing it needs
        /// rights to that hive.
        /// </summary>
        const string sSerialComm = "HARDWARE\\DEVICEMAP\\SERIALCOMM\\";
        /// <summary>
        /// Holds one "name|port|handshake" entry per callback, in call order; xUnit makes a new
        /// instance per test, so it starts empty.
        /// </summary>
        readonly List<string> m_lSaved = new List<string>();

        public void Dispose()
        {
            // Passing false means no exception when the key was never created, as when a test
            // passes no ports.
            Registry.LocalMachine.DeleteSubKeyTree(sSerialComm, false);
        }

        Form_PTZ_DevicesOptions Open(params string[] sPorts)
        {
            // With no ports the key is not created, so the form finds no serial device map at all.
            if (sPorts.Length > 0)
                using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(sSerialComm))
                    for (int i = 0; i < sPorts.Length; i++)
                        oKey.SetValue("\\Device\\Serial" + i, sPorts[i]);

            Form_PTZ_DevicesOptions oForm = new Form_PTZ_DevicesOptions();
            oForm.m_sDisplayName = "Cam 1";
            oForm.m_sPC_RS232_PortName = "COM3";
            oForm.m_sioHandshake = Handshake.RequestToSend;
            oForm.m_iPC_RS232_address = 7;
            // Subscribed before Show so that every callback during the form's life is recorded.
            oForm.SetPTZ_Options += (sName, sPort, sioHandshake) => m_lSaved.Add(sName + "|" + sPort + "|" + sioHandshake);
            // Show rather than ShowDialog returns at once, so the test can drive the controls
            // directly.
            oForm.Show();
            return oForm;
        }

        static T Find<T>(Form oForm, string sName) where T : Control
        {
            // Searches nested containers too, and throws if no control has that name.
            return (T)oForm.Controls.Find(sName, true)[0];
        }

        [Fact]
        public void Opening_ListsPortsAndHandshakesAndShowsTheSetValues()
        {
            Form_PTZ_DevicesOptions oForm = Open("COM1", "COM3");
            ComboBox oPorts = Find<ComboBox>(oForm, "comboBox_PC_RS232_Port_Name");
            ComboBox oHandshakes = Find<ComboBox>(oForm, "comboBox_Handshake");

            Assert.Equal("PTZ device options", oForm.Text);
            // Sorted before comparing so the test does not depend on registry value order.
            Assert.Equal(new[] { "COM1", "COM3" }, oPorts.Items.Cast<string>().OrderBy(s => s));
            Assert.Equal("COM3", oPorts.SelectedItem);
            Assert.Equal(new object[] { "None", "XON / XOFF", "Request To Send", "Request To Send XON / XOFF" }, oHandshakes.Items.Cast<object>());
            // Handshake.RequestToSend maps to the third label, so the labels follow the enum order
            // None, XOnXOff, RequestToSend, RequestToSendXOnXOff.
            Assert.Equal("Request To Send", oHandshakes.SelectedItem);
            Assert.Equal("7", Find<TextBox>(oForm, "textBox_PC_PTZ_RS232_address").Text);
            Assert.Equal("Cam 1", Find<TextBox>(oForm, "textBox_DisplayName").Text);
            oForm.Close();
        }

        [Fact]
        public void Save_HandsOnTheChosenValuesAndCloses()
        {
            Form_PTZ_DevicesOptions oForm = Open("COM1", "COM3");
            Find<TextBox>(oForm, "textBox_DisplayName").Text = "Cam 2";
            Find<ComboBox>(oForm, "comboBox_PC_RS232_Port_Name").SelectedItem = "COM1";
            // Index 1 is "XON / XOFF", which the callback reports as XOnXOff.
            Find<ComboBox>(oForm, "comboBox_Handshake").SelectedIndex = 1;
            Find<TextBox>(oForm, "textBox_PC_PTZ_RS232_address").Text = "12";
            Find<Button>(oForm, "button_Save").PerformClick();

            Assert.Equal(new[] { "Cam 2|COM1|XOnXOff" }, m_lSaved);
            // The address is stored on the form rather than passed through the callback.
            Assert.Equal(12, oForm.m_iPC_RS232_address);
            // Save closes the form, and closing a modeless form disposes it.
            Assert.True(oForm.IsDisposed);

            // Second pass: no ports in the registry, an empty name and an out-of-range address.
            oForm = Open();
            Find<TextBox>(oForm, "textBox_DisplayName").Text = "";
            Find<TextBox>(oForm, "textBox_PC_PTZ_RS232_address").Text = "99999";
            Find<Button>(oForm, "button_Save").PerformClick();
            // With no ports listed, the preset port COM3 is still passed on, and an empty name is
            // accepted.
            Assert.Equal("|COM3|RequestToSend", m_lSaved[1]);
            // The value 99999 is not kept; the stored address falls back to 1.
            Assert.Equal(1, oForm.m_iPC_RS232_address);
        }

        [Fact]
        public void Cancel_ClosesWithoutSaving_AndNoSerialDeviceMapGivesNoPorts()
        {
            Form_PTZ_DevicesOptions oForm = Open();
            Assert.Empty(Find<ComboBox>(oForm, "comboBox_PC_RS232_Port_Name").Items);

            Find<Button>(oForm, "button_Cancel").PerformClick();
            Assert.True(oForm.IsDisposed);
            Assert.Empty(m_lSaved);
        }

        [Fact]
        public void AddressBox_TakesDigitsAndBackspaceOnly()
        {
            Form_PTZ_DevicesOptions oForm = Open();
            TextBox oAddress = Find<TextBox>(oForm, "textBox_PC_PTZ_RS232_address");
            // OnKeyPress is protected on Control, so reflection raises KeyPress without a real
            // keystroke.
            MethodInfo oOnKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char c in new[] { 'a', '7', '\b' })
            {
                KeyPressEventArgs oArgs = new KeyPressEventArgs(c);
                oOnKeyPress.Invoke(oAddress, new object[] { oArgs });
                // Only the letter is marked handled, which rejects it; the digit and backspace
                // pass through.
                Assert.Equal(c == 'a', oArgs.Handled);
            }
            oForm.Close();
        }
    }
}
