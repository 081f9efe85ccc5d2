/*
 * Runs the PTZ device options form as the application and echoes the values it saves to the
 * console.
 */
using System;
using System.Windows.Forms;

namespace BrameVan
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form_PTZ_DevicesOptions oForm = new Form_PTZ_DevicesOptions();
            // The address is read from the form's field because the callback does not carry it.
            oForm.SetPTZ_Options += (sDisplayName, sPC_RS232_PortName, sioHandshake) =>
                Console.WriteLine("{0}, {1}, {2}, {3}", sDisplayName, sPC_RS232_PortName, sioHandshake, oForm.m_iPC_RS232_address);
            Application.Run(oForm);
        }
    }
}
