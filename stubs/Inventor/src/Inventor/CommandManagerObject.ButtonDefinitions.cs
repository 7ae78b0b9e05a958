// Stand-in for the Inventor API: the commands add-ins add, found by internal name (null when none).
using System;
using System.Collections.Generic;

namespace Inventor
{
    internal partial class CommandManagerObject
    {
        private readonly Dictionary<string, ControlDefinition> m_definitions = new Dictionary<string, ControlDefinition>();

        /// <summary>
        /// Classification, DescriptionText and ToolTipText are not kept on the button here, unlike
        /// Inventor, whose button holds them.
        /// </summary>
        public ButtonDefinition AddButtonDefinition(string DisplayName, string InternalName, CommandTypesEnum Classification,
            object ClientId = null, string DescriptionText = "", string ToolTipText = "")
        {
            if (m_definitions.ContainsKey(InternalName))
                throw new ArgumentException("A command named " + InternalName + " already exists.");
            ButtonDefinitionObject button = new ButtonDefinitionObject(DisplayName, InternalName, ClientId as string);
            m_definitions.Add(InternalName, button);
            return button;
        }

        private ControlDefinition Find(object index)
        {
            ControlDefinition definition;
            return index is string name && m_definitions.TryGetValue(name, out definition) ? definition : null;
        }
    }
}
