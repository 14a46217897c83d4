// Stand-in for the Unity 3.x engine's built-in components and assets: Renderer, Material, Texture2D (real
// JPEG/PNG decoding through StbImageSharp), audio as plain state, Camera (a top-down orthographic projection,
// no rendering), Light, ParticleEmitter, GUIText, GUILayer, TextMesh.
using System;
using StbImageSharp;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public bool LoadImage(byte[] data)
        {
            ImageResult img;
            try { img = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            width = img.Width;
            height = img.Height;
            pixels = new Color[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int i = ((height - 1 - y) * width + x) * 4;  // Unity's rows run bottom-up
                    pixels[y * width + x] = new Color(img.Data[i] / 255f, img.Data[i + 1] / 255f, img.Data[i + 2] / 255f, img.Data[i + 3] / 255f);
                }
            return true;
        }

        public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
        public Color[] GetPixels(int miplevel) => (Color[])pixels.Clone();
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = new Vector2(1, 1);
        public int renderQueue { get; set; } = 2000;
        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
            mainTextureScale = source.mainTextureScale;
            renderQueue = source.renderQueue;
        }
        public bool HasProperty(string propertyName) => propertyName == "_Color" || propertyName == "_MainTex";
        public void SetColor(string propertyName, Color value) { if (propertyName == "_Color") color = value; }
    }

    public class Renderer : Component
    {
        Material[] _materials = { new Material() };
        bool own = true;  // the first material is this renderer's own: one assigned is shared until it is read
        public bool enabled { get; set; } = true;
        public Material material
        {
            get { if (!own) (_materials[0], own) = (new Material(_materials[0]), true); return _materials[0]; }
            set => (_materials[0], own) = (value, false);
        }
        public Material[] materials { get => _materials; set => (_materials, own) = (value, false); }
    }

    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { }

    public class AudioClip : Object
    {
        public float length { get; set; } = 1;
    }

    public class AudioSource : Behaviour
    {
        float startedAt;
        bool playing;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying => playing && clip && (loop || Engine.realTime - startedAt < clip.length);
        public void Play() { playing = true; startedAt = Engine.realTime; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => PlayClipAtPoint(clip, position, 1);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class Camera : Behaviour
    {
        // World units from the centre of the screen to its top edge; the camera looks straight down (-y).
        public float orthographicSize { get; set; } = 100;
        public Color backgroundColor { get; set; }
        public float aspect => pixelWidth / (float)pixelHeight;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.scene)
                    if (g.active && !g.destroyed && g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
        float UnitsPerPixel => 2 * orthographicSize / pixelHeight;
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Ray(new Vector3(c.x + (p.x - pixelWidth / 2f) * UnitsPerPixel, c.y, c.z + (p.y - pixelHeight / 2f) * UnitsPerPixel), new Vector3(0, -1, 0));
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3((w.x - c.x) / UnitsPerPixel + pixelWidth / 2f, (w.z - c.z) / UnitsPerPixel + pixelHeight / 2f, c.y - w.y);
        }
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1;
    }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; }
        public void Simulate(float deltaTime) { }
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; } = "";
        public Material material { get; } = new Material();
    }

    public class GUILayer : Behaviour { }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }
}
