// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using Autodesk.AutoCAD.Geometry;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>An attribute value on a block reference; owned by the reference.</summary>
    [Serializable]
    public class AttributeReference : DBText
    {
        private string m_tag = string.Empty;
        private bool m_invisible, m_lockPosition;
        private bool m_isMText;
        /// <summary>Multi-line attribute: the stand-in keeps its text in TextString either way.</summary>
        public bool IsMTextAttribute { get => m_isMText; set { UpgradeOpen(); m_isMText = value; } }
        public MText MTextAttribute { get => new MText { Contents = TextString }; set => TextString = value.Contents; }
        public void UpdateMTextAttribute() { }
        /// <summary>Places the text for its justification: the alignment point becomes the insertion point for left-based text.</summary>
        public void AdjustAlignment(Database database)
        {
            UpgradeOpen();
            if (Justify == AttachmentPoint.BaseLeft) AlignmentPoint = Position;
        }
        public AnnotativeStates Annotative { get; set; } = AnnotativeStates.False;
        public string Tag { get => m_tag; set { UpgradeOpen(); m_tag = value; } }
        public bool Invisible { get => m_invisible; set { UpgradeOpen(); m_invisible = value; } }
        public bool LockPositionInBlock { get => m_lockPosition; set { UpgradeOpen(); m_lockPosition = value; } }
        /// <summary>Takes tag, text, layer, style and placement from the definition, moved by the reference's transform.</summary>
        public void SetAttributeFromBlock(AttributeDefinition attributeDefinition, Matrix3d blockTransform)
        {
            UpgradeOpen();
            Tag = attributeDefinition.Tag;
            TextString = attributeDefinition.TextString;
            Invisible = attributeDefinition.Invisible;
            LockPositionInBlock = attributeDefinition.LockPositionInBlock;
            Height = attributeDefinition.Height * blockTransform.GetScale();
            Justify = attributeDefinition.Justify;
            TextStyleId = attributeDefinition.TextStyleId;
            if (!attributeDefinition.LayerId.IsNull) LayerId = attributeDefinition.LayerId;
            Position = attributeDefinition.Position.TransformBy(blockTransform);
            AlignmentPoint = attributeDefinition.AlignmentPoint.TransformBy(blockTransform);
        }
    }
}
