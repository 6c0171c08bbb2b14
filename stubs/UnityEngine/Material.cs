// Stand-in for the Unity engine, written for this project: shader properties by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();

        /// <summary>
        /// Unity has no parameterless constructor: a Material there is built from a Shader or
        /// copied from another Material, and this stub has no shader at all.
        /// </summary>
        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            textures = new Dictionary<string, Texture>(source.textures);
            colors = new Dictionary<string, Color>(source.colors);
            textureScales = new Dictionary<string, Vector2>(source.textureScales);
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            return textures.TryGetValue(name, out Texture t) ? t : null;
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        // An unset "_Color" is white; any other unset colour is clear.
        public Color GetColor(string name)
        {
            if (colors.TryGetValue(name, out Color c))
                return c;
            return name == "_Color" ? Color.white : Color.clear;
        }

        public void SetTextureScale(string name, Vector2 value)
        {
            textureScales[name] = value;
        }

        public Vector2 GetTextureScale(string name)
        {
            return textureScales.TryGetValue(name, out Vector2 s) ? s : Vector2.one;
        }
    }
}
