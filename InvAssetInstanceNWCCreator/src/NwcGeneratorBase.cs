/*
 * Defines the run every generator follows: Convert calls PreConvert as a gate and, only when it
 * returns true, DoConvert followed by PostConvet. The base hooks accept everything and do nothing;
 * ForceGenerateNWC starts false.
 */
using System;
// ReSharper disable once CheckNamespace
namespace InvAssetInstanceNWCCreator
{
    public abstract class NwcGeneratorBase : INwcGenerator
    {
        public NwcGeneratorBase()
        {
            ForceGenerateNWC = false;
        }
        protected virtual bool PreConvert()
        {
            return true;
        }
        protected virtual void DoConvert()
        {
        }
        protected virtual void PostConvet()
        {
        }
        public void Convert()
        {
            if (!PreConvert())
                return;
            DoConvert();
            PostConvet();
        }
        public bool ForceGenerateNWC { get; set; }
    }
}
