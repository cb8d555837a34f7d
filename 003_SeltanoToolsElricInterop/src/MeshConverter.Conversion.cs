/*
 * The rest of MeshConverter: the conversion call and the release of its native objects.
 */
using System;

namespace Seltano.Tools.ElricInterop
{
    public partial class MeshConverter
    {
        ~MeshConverter()
        {
            Dispose(false);
        }

        /// <summary>
        /// Converts one mesh file; messages go to the logger under the given id.
        /// </summary>
        public unsafe bool ConvertMeshFile(string asSource, string asDestination, int aLoggerID)
        {
            return NativeMethods.ConvertMesh(pConverter, asSource, asDestination, aLoggerID);
        }

        unsafe void CleanUp()
        {
            if (pInfoLogger != null)
            {
                NativeMethods.ReleaseInfoLogger(pInfoLogger);
                NativeMethods.Free(pInfoLogger);
                pInfoLogger = null;
            }
            if (pConverter != null)
            {
                NativeMethods.Free(pConverter);
                pConverter = null;
            }
        }
    }
}
