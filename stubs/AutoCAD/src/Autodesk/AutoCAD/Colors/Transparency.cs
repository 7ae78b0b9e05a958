// Stand-in for the AutoCAD colour API (Autodesk.AutoCAD.Colors).
using System;
namespace Autodesk.AutoCAD.Colors
{
    [Serializable]
    public struct Transparency
    {
        private readonly TransparencyMethod m_method;
        private readonly byte m_alpha;
        public Transparency(byte alpha) { m_method = TransparencyMethod.ByAlpha; m_alpha = alpha; }
        public Transparency(TransparencyMethod method) { m_method = method; m_alpha = 255; }
        public bool IsByAlpha => m_method == TransparencyMethod.ByAlpha;
        public bool IsByLayer => m_method == TransparencyMethod.ByLayer;
        public bool IsByBlock => m_method == TransparencyMethod.ByBlock;
        public byte Alpha => m_alpha;
    }
}
