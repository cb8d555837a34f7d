/*
 * The rest of TextureConverter: the conversion call and the release of its native logger.
 */
namespace Seltano.Tools.ElricInterop
{
    public unsafe partial class TextureConverter
    {
        /// <summary>
        /// Converts one texture into a .dds of the same name in the destination folder; messages
        /// go to the logger under the given id.
        /// </summary>
        public bool ConvertTextureFile(TextureType aeType, string asSource, string asDestinationDir, int aLoggerID)
        {
            return NativeMethods.ConvertTexture((int)aeType, asSource, asDestinationDir, aLoggerID);
        }

        private void ReleaseNativeLogger()
        {
            if (pInfoLogger != null)
            {
                NativeMethods.SetLogger(null);
                NativeMethods.ReleaseInfoLogger(pInfoLogger);
                NativeMethods.Free(pInfoLogger);
                pInfoLogger = null;
            }
        }
    }
}
