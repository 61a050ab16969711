// Stands in for Unity's engine: primitives, renderers, colliders, the character controller and rigidbodies.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum PrimitiveType { Sphere }

	public class Material : Object {
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Renderer : Component {
		public Material material = new Material();

		internal override Component Copy() {
			Renderer copy = (Renderer)base.Copy();
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class Collider : Component {
		internal virtual float radius => 0.5f * transform.localScale.x;
	}

	public class CharacterController : Collider {
		internal override float radius => 0.5f;

		List<Collider> Touching() => Scene.objects.Where(o => o != gameObject).SelectMany(o => o.components.OfType<Collider>()).Where(c => (c.transform.position - transform.position).magnitude < c.radius + radius).ToList();

		/// <summary>
		/// Unity's Move collides and slides; this stub adds the motion outright and calls
		/// OnTriggerEnter on the scripts of every newly overlapped object.
		/// </summary>
		public void Move(Vector3 motion) {
			List<Collider> before = Touching();
			transform.position = transform.position + motion;
			foreach (Collider entered in Touching().Except(before)) {
				foreach (MonoBehaviour script in entered.gameObject.components.OfType<MonoBehaviour>().ToList()) {
					script.Call("OnTriggerEnter", this);
				}
			}
		}
	}

	public class Rigidbody : Component {
		public bool freezeRotation;
	}
}
