// Stands in for Spine.Unity.SkeletonAnimation (Spine-Unity runtime). The art is missing: the
// skeleton is blank and its AnimationState plays placeholder animations (see Spine.AnimationState)
// driven from Update by frame time.
using UnityEngine;

namespace Spine.Unity
{
	[RequireComponent(typeof(MeshRenderer))]
	public class SkeletonAnimation : MonoBehaviour
	{
		public string initialSkinName;
		/// <summary>The animation set up in the scene, started by Initialize.</summary>
		public string AnimationName;
		public bool loop;
		public float timeScale = 1;
		/// <summary>The name of the event the placeholder animations fire (the skeleton data, which
		/// names it, is missing); a host may set it per skeleton.</summary>
		public string eventName = "time";

		[System.NonSerialized] Spine.AnimationState _state;
		[System.NonSerialized] Skeleton _skeleton;

		// A clone made by Instantiate must not share the original's state.
		public bool valid { get { return _state != null && _state.owner == (object)this; } }
		public Spine.AnimationState state { get { if (!valid) Initialize(false); return _state; } }
		public Skeleton skeleton { get { if (!valid) Initialize(false); return _skeleton; } }

		public void Initialize (bool overwrite) {
			if (valid && !overwrite) return;
			_skeleton = new Skeleton(initialSkinName);
			_state = new Spine.AnimationState(this, eventName);
			if (!string.IsNullOrEmpty(AnimationName)) _state.SetAnimation(0, AnimationName, loop);
		}

		void Awake () {
			Initialize(false);
		}

		void Update () {
			if (valid) _state.Update(Time.deltaTime * timeScale);
		}
	}
}
