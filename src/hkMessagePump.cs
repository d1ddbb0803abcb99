/*
 * Keeps a static list of handlers per message name. Send calls each handler for the name, in the
 * order they were registered, and ignores names that have none.
 */
using System;
using System.Collections.Generic;

namespace LanroRen
{
    /// <summary>
    /// Hands a message by name to every handler registered for it.
    /// </summary>
    public static class hkMessagePump
    {
        public delegate void hkMessageHandler(object sender, object[] args);

        private static Dictionary<string, List<hkMessageHandler>> m_handlers = new Dictionary<string, List<hkMessageHandler>>();

        public static void Register(string message, hkMessageHandler handler)
        {
            // Duplicates are not checked: a handler registered twice runs twice.
            if (!m_handlers.ContainsKey(message))
                m_handlers[message] = new List<hkMessageHandler>();
            m_handlers[message].Add(handler);
        }

        public static void Send(object sender, string message, params object[] args)
        {
            if (!m_handlers.ContainsKey(message))
                return;
            // Loops over a copy, so a handler that registers another during Send does not break
            // the loop.
            foreach (hkMessageHandler handler in m_handlers[message].ToArray())
            {
                handler(sender, args);
            }
        }
    }
}
