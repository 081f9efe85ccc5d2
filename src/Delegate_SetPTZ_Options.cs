/*
 * Callback signature carrying a display name, serial port name and handshake.
 */
using System.IO.Ports;

namespace BrameVan
{
    public delegate void Delegate_SetPTZ_Options(string sDisplayName, string sPC_RS232_PortName, Handshake sioHandshake);
}
