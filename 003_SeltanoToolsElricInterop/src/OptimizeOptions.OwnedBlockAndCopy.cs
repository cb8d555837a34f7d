/*
 * The rest of OptimizeOptions: pointing it at a settings block owned by a converter, and copying.
 */
using System;

namespace Seltano.Tools.ElricInterop
{
    public partial class OptimizeOptions
    {
        /// <summary>
        /// Frees this object's own block and works on the given one from now on; the block's
        /// owner keeps it alive and frees it.
        /// </summary>
        public unsafe void SetParent(ELOptimizeOptions* apParent)
        {
            if (pParent == apParent)
                return;
            Dispose(true);
            pParent = apParent;
            NotifyAllPropertiesChanged();
        }

        /// <summary>
        /// A copy with its own native block holding the same settings.
        /// </summary>
        public unsafe object Clone()
        {
            OptimizeOptions Copy = new OptimizeOptions();
            NativeMethods.CopyOptimizeOptions(Copy.pParent, pParent);
            return Copy;
        }
    }
}
