// Stand-in for Unity's rendering parts: Renderer (show/hide, material, bounds estimated from text or scale), Material, Shader, textures, TextMesh, Camera. Nothing is drawn.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool isEnabled = true;
        Material mat;
        [NonSerialized] bool matOwned;
        internal Vector3? size;      // a view file's "size": the mesh's extent before scaling

        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

        // Like Unity: reading .material gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (!matOwned) { mat = mat == null ? new Material((Shader)null) : new Material(mat); matOwned = true; }
                return mat;
            }
            set { mat = value; matOwned = true; }
        }

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 extent = size ?? Vector3.one;
                TextMesh tm = gameObject.GetComponent<TextMesh>();
                if (tm != null) extent = tm.Extent();
                return new Bounds(transform.position, new Vector3(System.Math.Abs(extent.x * s.x), System.Math.Abs(extent.y * s.y), System.Math.Abs(extent.z * s.z)));
            }
        }
    }

    public class MeshRenderer : Renderer { }
    public class ParticleRenderer : Renderer { }

    public class Shader : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class GUISkin : Object { }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        public Material(Shader shader) { this.shader = shader; }
        internal Material() { }
        internal Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; name = source.name; }
        public void SetColor(string propertyName, Color c) { if (propertyName == "_Color") color = c; }
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public float lineSpacing = 1f;
        public float characterSize = 1f;

        // Unscaled extent of the text: half a unit per narrow character, one per wide one, one unit per line;
        // rich-text tags (<color=...>, </b>, ...) take no width, as rendered, nor one still being written at its end.
        internal Vector3 Extent()
        {
            float w = 0f, line = 0f;
            int lines = 1;
            foreach (char ch in System.Text.RegularExpressions.Regex.Replace(text ?? "", @"</?(b|i|color|size|material)(=[^<>]*)?>|</?[a-z]*(=[^<>]*)?$", ""))
            {
                if (ch == '\n') { lines++; line = 0f; continue; }
                line += ch < 0x2E80 ? 0.5f : 1f;
                if (line > w) w = line;
            }
            return new Vector3(w * characterSize, lines * characterSize * lineSpacing, 0f);
        }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;

        // The camera tagged MainCamera, else the first active one.
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (GameObject g in Engine.AllObjects())
                {
                    if (!g.activeInHierarchy) continue;
                    Camera c = g.GetComponent<Camera>();
                    if (c == null || !c.enabled) continue;
                    if (g.tag == "MainCamera") return c;
                    first = first ?? c;
                }
                return first;
            }
        }

        // One screen pixel is 2*orthographicSize/Screen.height world units around the camera's position (for either projection).
        float UnitsPerPixel => 2f * orthographicSize / Screen.height;
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float k = UnitsPerPixel;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float k = UnitsPerPixel;
            return new Vector3((p.x - c.x) / k + Screen.width / 2f, (p.y - c.y) / k + Screen.height / 2f, p.z - c.z);
        }
        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), transform.rotation * Vector3.forward);
    }
}
