// The product's own message hub (missing from the sources): handlers registered under a message name
// are called when that message is sent.
using System;
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Main
{
    /// <summary>
    /// Keeps each message name's handlers in registration order and calls them on Send. Plain Send
    /// calls only the parameterless Action handlers, and Send&lt;T&gt; only those that are an
    /// Action&lt;T&gt;; others under the same name are skipped.
    /// </summary>
    public class Messenger
    {
        private readonly Dictionary<string, List<Delegate>> m_handlers = new Dictionary<string, List<Delegate>>();

        public void Register(string message, Action handler) => Add(message, handler);
        public void Register<T>(string message, Action<T> handler) => Add(message, handler);

        public void Send(string message)
        {
            foreach (var d in Handlers(message))
                if (d is Action a) a();
        }

        public void Send<T>(string message, T argument)
        {
            foreach (var d in Handlers(message))
                if (d is Action<T> a) a(argument);
        }

        private void Add(string message, Delegate handler)
        {
            // The first registration under a name creates its list; registering the same handler
            // twice keeps both, so it runs twice.
            if (!m_handlers.TryGetValue(message, out var list))
                m_handlers[message] = list = new List<Delegate>();
            list.Add(handler);
        }

        /// <summary>
        /// Sends loop over a copy, so a handler that registers another during a send doesn't break
        /// the loop; an unknown name gives an empty array.
        /// </summary>
        private Delegate[] Handlers(string message) => m_handlers.TryGetValue(message, out var list) ? list.ToArray() : new Delegate[0];
    }
}
