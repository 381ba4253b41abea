/*
 * Declares an event argument type that carries no data beyond EventArgs.
 */
using System;

namespace VCenterConnectionLayer
{
    public class ConnectionV25EventArgs : EventArgs
    {
    }
}
