/*
 * Maps texture file names to a texture type by their name suffix, and loads mesh, texture and
 * general options from one XML file. Both methods are static and share no state; GetTextureType is
 * called per file during FileConverter.Process.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Seltano.Tools.ElricInterop;

namespace Seltano.Tools.Elric.Classes
{
    /// <summary>
    /// Utility functions for doing convertions.
    /// </summary>
    public class TextureConversionUtils
    {

        /// <summary>
        /// Return the correct texture type based on the extension and filename.
        /// </summary>
        /// <param name="asFileName">the filename of the texture file to check</param>
        /// <returns></returns>
        public static TextureConverter.TextureType GetTextureType(string asFileName)
        {
            // get the extension
            TextureConverter.TextureType ttRetVal = TextureConverter.TextureType.Diffuse;
            // Both the directory and the extension are dropped and the name is lowercased, so
            // "C:\tex\Rock_N.tga" becomes "rock_n" and matches the "_n" test.
            string textureName = Path.GetFileNameWithoutExtension(asFileName).ToLower();

            // The following suffixes are mapped to: NormalMap / ModelSpaceNormalMap / CubeMap / SpecularSmoothMap
            // The default type used is Diffuse.
            if (textureName.EndsWith("_n"))
            {
                ttRetVal = TextureConverter.TextureType.NormalMap;
            }
            else if (textureName.EndsWith("_msn"))
            {
                ttRetVal = TextureConverter.TextureType.ModelSpaceNormalMap;
            }
            else if (textureName.EndsWith("_e"))
            {	// only DDS files are treated as cubemaps.
                // The extension check uses the original path, so "sky_e.dds" is a CubeMap while
                // "sky_e.tga" or "sky_e.png" stays Diffuse.
                if (Path.GetExtension(asFileName).ToLower() == ".dds")
                    ttRetVal = TextureConverter.TextureType.CubeMap;
            }
            else if (textureName.EndsWith("_s"))
            {
                ttRetVal = TextureConverter.TextureType.SpecularSmoothMap;
            }

            return ttRetVal;
        }

        /// <summary>
        /// Each section found replaces the caller's object, which is why the parameters are ref. A
        /// section absent from the file leaves the caller's value untouched, and if a section
        /// appears twice, the later one wins.
        /// </summary>
        public static void ReadOptionsFile(string asOptionsFile, ref TextureConverter _TextureConverter, ref MeshConverter _MeshConverter, ref ElricOptions _ElricOptions)
        {
            using (XmlTextReader reader = new XmlTextReader(asOptionsFile))
            {
                // A null resolver means external DTDs or entities are not fetched while reading.
                reader.XmlResolver = null;
                reader.Read();
                // The root element must be named ElricOptionsFile, otherwise this throws
                // XmlException before any section is read.
                reader.ReadStartElement("ElricOptionsFile");
                do
                {

                    // Deserialize and Skip both consume the whole current element and move past
                    // it, so only non-element nodes such as whitespace or end tags need an
                    // explicit Read to advance the loop.
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (reader.Name)
                            {

                                case "MeshConverter":
                                    {
                                        XmlSerializer ser = new XmlSerializer(typeof(MeshConverter));
                                        _MeshConverter = (MeshConverter)ser.Deserialize(reader);
                                        break;
                                    }

                                case "ElricOptions":
                                    {
                                        XmlSerializer ser = new XmlSerializer(typeof(ElricOptions));
                                        _ElricOptions = (ElricOptions)ser.Deserialize(reader);
                                        break;
                                    }

                                case "TextureConverter":
                                    {
                                        XmlSerializer ser = new XmlSerializer(typeof(TextureConverter));
                                        _TextureConverter = (TextureConverter)ser.Deserialize(reader);
                                        break;
                                    }

                                default:
                                    reader.Skip();
                                    break;
                            }
                            break;

                        default:
                            reader.Read();
                            break;
                    }
                } while (!reader.EOF);
            }
        }
    }
}
