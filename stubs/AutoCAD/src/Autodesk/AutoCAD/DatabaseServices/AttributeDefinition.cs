// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>An attribute template of a block definition: tag, prompt and default text.</summary>
    [Serializable]
    public class AttributeDefinition : DBText
    {
        private string m_tag = string.Empty, m_prompt = string.Empty;
        private bool m_invisible, m_constant, m_lockPosition;
        private bool m_isMText;
        /// <summary>Multi-line attribute: the stand-in keeps its text in TextString either way.</summary>
        public bool IsMTextAttributeDefinition { get => m_isMText; set { UpgradeOpen(); m_isMText = value; } }
        public bool IsMTextAttribute { get => m_isMText; set { UpgradeOpen(); m_isMText = value; } }
        public MText MTextAttributeDefinition { get => new MText { Contents = TextString }; set => TextString = value.Contents; }
        public void UpdateMTextAttribute() { }
        public AnnotativeStates Annotative { get; set; } = AnnotativeStates.False;
        public string Tag { get => m_tag; set { UpgradeOpen(); m_tag = value; } }
        public string Prompt { get => m_prompt; set { UpgradeOpen(); m_prompt = value; } }
        public bool Invisible { get => m_invisible; set { UpgradeOpen(); m_invisible = value; } }
        public bool Constant { get => m_constant; set { UpgradeOpen(); m_constant = value; } }
        public bool LockPositionInBlock { get => m_lockPosition; set { UpgradeOpen(); m_lockPosition = value; } }
    }
}
