// The product's own asset variant: its id, by which part 010's design API places a variant (missing
// from the sources). A variant gets a new id when it is made; the document's variant data and
// Family.xml keep it (they read it back over the new one).
using System;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class Variant
    {
        public Guid Id { get; set; } = Guid.NewGuid();
    }
}
