// Stand-in for the game engine's looks and sound (UnityEngine): values are kept, nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object
    {
        public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Material(string name = "Material") { this.name = name; }

        public void SetColor(string property, Color c) { values[property] = c; }
        public Color GetColor(string property) { return values.TryGetValue(property, out object v) ? (Color)v : Color.white; }
        public void SetTexture(string property, Texture t) { values[property] = t; }
        public Texture GetTexture(string property) { return values.TryGetValue(property, out object v) ? (Texture)v : null; }
        public void SetFloat(string property, float f) { values[property] = f; }
        public float GetFloat(string property) { return values.TryGetValue(property, out object v) ? (float)v : 0; }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;
        public bool Play() { isPlaying = true; return true; }
    }

    /// <summary>Plays, while enabled, the clip its scene gives it, on the engine clock.</summary>
    public class Animator : Behaviour
    {
        /// <summary>The scene's clip: it sets what it animates for the seconds played.</summary>
        public System.Action<float> clip;
        internal float played;
    }

    public class ParticleSystem : Component
    {
        /// <summary>How many particles Emit has given out.</summary>
        public int particleCount;
        public void Emit(int count) { particleCount += count; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
