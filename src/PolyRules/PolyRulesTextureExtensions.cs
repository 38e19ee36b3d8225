/*
 * Loads the material for a texture value from Resources and picks random texture values.
 */
using System.IO;
using UnityEngine;

namespace PolyRules
{
    public static class PolyRulesTextureExtensions
    {
        public static Material GetMaterial(this PolyRulesTexture texture)
        {
            // Loads "PolyRules/Materials/<enum name>". Resources.Load returns null if no material
            // has that name.
            return Resources.Load<Material>(Path.Combine("PolyRules", "Materials", texture.ToString()));
        }

        public static PolyRulesTexture RandomTexture()
        {
            // The upper bound is exclusive, so only values 0 to 12 come back.
            return (PolyRulesTexture) Random.Range(0, 13);
        }

        public static PolyRulesTexture RandomTexture(PolyRulesTexture minTexture, PolyRulesTexture maxTexture)
        {
            // One is added to maxTexture so both ends of the range can be returned.
            return (PolyRulesTexture) Random.Range((int) minTexture, ((int) maxTexture) + 1);
        }
    }
}
