// Stand-in for the Unity engine: sprites, renderers, audio and 2D physics as boxes, with no image, sound or solver.
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>A blank placeholder: a name and a size, no image.</summary>
    public sealed class Sprite : Object {
        public Vector2 size = new Vector2(1, 1);
        public Sprite(string name) { this.name = name; }
    }

    public struct Bounds {
        public Vector3 extents;
    }

    public sealed class SpriteRenderer : Component {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);

        /// <summary>Half the sprite's size times localScale.</summary>
        public Bounds bounds => new Bounds {
            extents = sprite == null ? Vector3.zero
                : new Vector3(sprite.size.x * transform.localScale.x / 2, sprite.size.y * transform.localScale.y / 2)
        };
    }

    public sealed class AudioSource : Component { }

    /// <summary>velocity moves the body each frame.</summary>
    public sealed class Rigidbody2D : Component {
        public Vector2 velocity;

        /// <summary>Moves the body to a world position, at once.</summary>
        public void MovePosition(Vector2 position) => transform.position = position;
    }

    /// <summary>Holds its settings; the chain moves with its parent and no joint is solved.</summary>
    public sealed class DistanceJoint2D : Component {
        public Rigidbody2D connectedBody;
        public float distance;
    }

    /// <summary>A box of size times localScale, centred on its object.</summary>
    public sealed class Collider2D : Behaviour {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other) {
            Vector3 d = transform.position - other.transform.position;
            return Mathf.Abs(d.x) < (HalfSize().x + other.HalfSize().x) && Mathf.Abs(d.y) < (HalfSize().y + other.HalfSize().y);
        }

        Vector2 HalfSize() => new Vector2(size.x * Mathf.Abs(transform.localScale.x), size.y * Mathf.Abs(transform.localScale.y)) / 2;
    }

    /// <summary>The collision matrix: pairs of layers that never meet.</summary>
    public static class Physics2D {
        static readonly HashSet<(int, int)> _ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2) {
            _ignored.Add((layer1, layer2));
            _ignored.Add((layer2, layer1));
        }

        internal static bool Ignores(int layer1, int layer2) => _ignored.Contains((layer1, layer2));
    }
}
