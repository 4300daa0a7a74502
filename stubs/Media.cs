// Stand-in for Unity's sound, animation, camera and assets, written for this project: it keeps
// what was set, moves sound on with the frames and reads the Resources folder; nothing is heard or
// drawn.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Component
    {
        AudioClip held;

        /// <summary>
        /// A new clip stops the source.
        /// </summary>
        public AudioClip clip
        {
            get { return held; }
            set
            {
                isPlaying = isPlaying && value == held;
                held = value;
            }
        }

        public bool loop { get; set; }
        public float time { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Plays the clip from time; a source that is already playing starts over.
        /// </summary>
        public void Play()
        {
            if (isPlaying)
            {
                time = 0f;
            }
            isPlaying = clip != null;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = false;
            time = 0f;
        }

        internal void Advance(float seconds)
        {
            if (!isPlaying)
            {
                return;
            }
            time += seconds;
            if (time >= clip.length)
            {
                if (loop)
                {
                    time %= clip.length;
                }
                else
                {
                    Stop();
                }
            }
        }
    }

    public class Animator : Component
    {
        /// <summary>
        /// The triggers set so far, in order.
        /// </summary>
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }

    [Flags]
    public enum DepthTextureMode
    {
        None = 0,
        Depth = 1,
        DepthNormals = 2
    }

    public class Camera : Component
    {
        public DepthTextureMode depthTextureMode { get; set; }
    }

    public class Texture2D : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/path.wav as an AudioClip or Resources/path.png as a Texture2D, beside the
        /// program; null when there is neither.
        /// </summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".wav"))
            {
                // The plain 44-byte header: bytes per second at 28, the size of the samples at 40.
                byte[] wav = File.ReadAllBytes(file + ".wav");
                return new AudioClip { name = name, length = (float)BitConverter.ToInt32(wav, 40) / BitConverter.ToInt32(wav, 28) };
            }
            if (File.Exists(file + ".png"))
            {
                // Width and height stand big-endian at 16 and 20, in the IHDR chunk.
                byte[] png = File.ReadAllBytes(file + ".png");
                return new Texture2D { name = name, width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
            }
            return null;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
