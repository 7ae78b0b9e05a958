// The product's own asset variant: its id, by which part 010's design API places a variant (missing
// from the sources).
using System;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class Variant
    {
        public Guid Id { get; set; }
    }
}
