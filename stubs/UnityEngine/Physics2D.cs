// Stand-in for Unity's engine, not Unity: plain 2D bodies and box triggers, with no gravity and no
// solid collisions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        private static HashSet<(BoxCollider2D, BoxCollider2D)> _touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        public Vector2 linearVelocity;

        // Mass 1: an impulse adds to the velocity.
        public void AddForce(Vector2 force, ForceMode2D mode) => linearVelocity += force;

        // One physics step: bodies move by their velocity, then each pair that began to overlap
        // gets OnTriggerEnter2D on both objects.
        internal static void Simulate()
        {
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
                body.transform.position += (Vector3)(body.linearVelocity * Time.deltaTime);
            var boxes = Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.enabled).ToArray();
            var touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                    if (boxes[i].Triggers(boxes[j]))
                        touching.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in touching.Except(_touching).ToList())
            {
                a.gameObject.SendToBehaviours("OnTriggerEnter2D", b);
                b.gameObject.SendToBehaviours("OnTriggerEnter2D", a);
            }
            _touching = touching;
        }

        public override string ToString() => $"Rigidbody2D velocity {linearVelocity}";
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        // Overlapping boxes of two objects, at least one a trigger and one with a body.
        internal bool Triggers(BoxCollider2D other)
        {
            Vector3 d = transform.position - other.transform.position;
            return gameObject != other.gameObject && (isTrigger || other.isTrigger)
                && (GetComponent<Rigidbody2D>() != null || other.GetComponent<Rigidbody2D>() != null)
                && Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y;
        }

        public override string ToString() => $"BoxCollider2D {size}{(isTrigger ? " trigger" : "")} {(enabled ? "on" : "off")}";
    }
}
