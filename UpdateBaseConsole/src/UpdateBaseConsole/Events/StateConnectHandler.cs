/*
 * Delegate that receives only the StateConnectArgs, with no sender argument.
 */
using System.Runtime.InteropServices;
using System;

namespace UpdateBaseConsole.Events
{
    [ComVisible(true)]
    [Serializable]
    public delegate void StateConnectHandler<TEventArgs>(StateConnectArgs e);
}
