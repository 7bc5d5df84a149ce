// Stands in for the Spine runtime (namespace Spine) that src/Spine/*.cs and the scripts build on.
// The art is missing, so a skeleton holds no bones or attachments; the types below carry only what
// src/Spine and the scripts call. src/Spine declares RotateTimeline, ScaleTimeline, ShearTimeline,
// the interfaces and the enums: they are not declared here again.
using System;
using System.Collections.Generic;

namespace Spine
{
	public class ExposedList<T>
	{
		public T[] Items;
		public int Count;

		public ExposedList (int capacity = 4) {
			Items = new T[capacity];
		}
	}

	public class BoneData
	{
		public string name;
		public float x, y, rotation, scaleX = 1, scaleY = 1, shearX, shearY;
	}

	public class Bone
	{
		public BoneData data;
		public float x, y, rotation, scaleX = 1, scaleY = 1, shearX, shearY;
	}

	public class Skin
	{
		public string Name;
		public Skin (string name) { Name = name; }
	}

	public class Slot { }
	public class AtlasPage { public string name; public object rendererObject; }

	public abstract class Attachment { public string Name; }
	public class RegionAttachment : Attachment { }
	public class MeshAttachment : Attachment { }
	public class WeightedMeshAttachment : Attachment { }
	public class BoundingBoxAttachment : Attachment { }

	/// <summary>A blank skeleton: no bones; SetSkin keeps the skin's name.</summary>
	public class Skeleton
	{
		public ExposedList<Bone> bones = new ExposedList<Bone>(0);
		public Skin Skin;

		public Skeleton (string skinName) {
			if (!string.IsNullOrEmpty(skinName)) SetSkin(skinName);
		}

		public void SetSkin (string skinName) {
			Skin = new Skin(skinName);
		}
	}

	/// <summary>Keyframe curves: every segment is linear (no curve data without the art).</summary>
	public abstract class CurveTimeline : Timeline
	{
		protected readonly int frameCount;

		public CurveTimeline (int frameCount) {
			this.frameCount = frameCount;
		}

		public float GetCurvePercent (int frameIndex, float percent) {
			return percent;
		}

		public abstract void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha);
	}

	/// <summary>Frames are [time, x, y] triples; keyed values add to the setup position.</summary>
	public class TranslateTimeline : CurveTimeline
	{
		internal int boneIndex;
		internal float[] frames;

		public TranslateTimeline (int frameCount)
			: base(frameCount) {
			frames = new float[frameCount * 3];
		}

		public override void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha) {
			float[] frames = this.frames;
			if (time < frames[0]) return;
			Bone bone = skeleton.bones.Items[boneIndex];
			float x, y;
			if (time >= frames[frames.Length - 3]) {
				x = frames[frames.Length - 2];
				y = frames[frames.Length - 1];
			} else {
				int frame = Animation.binarySearch(frames, time, 3);
				float frameTime = frames[frame];
				float percent = 1 - (time - frameTime) / (frames[frame - 3] - frameTime);
				percent = GetCurvePercent(frame / 3 - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));
				x = frames[frame - 2] + (frames[frame + 1] - frames[frame - 2]) * percent;
				y = frames[frame - 1] + (frames[frame + 2] - frames[frame - 1]) * percent;
			}
			bone.x += (bone.data.x + x - bone.x) * alpha;
			bone.y += (bone.data.y + y - bone.y) * alpha;
		}
	}

	public class Animation
	{
		public string Name;
		public float Duration;

		public Animation (string name, float duration) {
			Name = name;
			Duration = duration;
		}

		/// <summary>Index (a multiple of step, at least step) of the first key whose time is after
		/// target. Callers pass a target between the first and the last key's time.</summary>
		public static int binarySearch (float[] values, float target, int step) {
			int low = 1, high = values.Length / step - 1;
			while (low < high) {
				int mid = (low + high) / 2;
				if (values[mid * step] > target) high = mid;
				else low = mid + 1;
			}
			return low * step;
		}
	}

	public class EventData
	{
		public string Name;
		public EventData (string name) { Name = name; }
	}

	public class Event
	{
		public EventData Data;
		public int Int { get; set; }
		public float Float { get; set; }
		public string String { get; set; }

		public Event (EventData data) { Data = data; }

		public override string ToString () { return Data.Name; }
	}

	public class TrackEntry
	{
		public Animation Animation;
		public bool Loop;
		public float Time;
		internal bool started, done;
	}

	/// <summary>
	/// Plays the placeholder animations: each one runs Animation.Duration seconds of frame time and
	/// fires the event that the scripts wait for, with Int 3 at StartMark and Int 2 at its end;
	/// looping ones start over and fire again.
	/// </summary>
	public class AnimationState
	{
		public const float PlaceholderDuration = 0.5f, StartMark = 0.1f;

		public delegate void EventDelegate (AnimationState state, int trackIndex, Spine.Event e);
		public event EventDelegate Event;

		internal readonly object owner;
		readonly EventData eventData;
		readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public AnimationState (object owner, string eventName) {
			this.owner = owner;
			eventData = new EventData(eventName);
		}

		public TrackEntry SetAnimation (int trackIndex, string animationName, bool loop) {
			while (tracks.Count <= trackIndex) tracks.Add(null);
			TrackEntry entry = new TrackEntry { Animation = new Animation(animationName, PlaceholderDuration), Loop = loop };
			tracks[trackIndex] = entry;
			return entry;
		}

		public void Update (float delta) {
			for (int i = 0; i < tracks.Count; i++) {
				TrackEntry entry = tracks[i];
				if (entry == null || entry.done) continue;
				entry.Time += delta;
				// A handler may set another animation on this track; the old entry stops there.
				while (tracks[i] == entry && !entry.done) {
					if (!entry.started) {
						if (entry.Time < StartMark) break;
						entry.started = true;
						Fire(i, 3);
					} else {
						if (entry.Time < entry.Animation.Duration) break;
						if (entry.Loop) {
							entry.Time = 0;
							entry.started = false;
						} else entry.done = true;
						Fire(i, 2);
						if (entry.Loop) break;
					}
				}
			}
		}

		void Fire (int trackIndex, int value) {
			EventDelegate handler = Event;
			if (handler != null) handler(this, trackIndex, new Spine.Event(eventData) { Int = value });
		}

		/// <summary>The names of the animations set on the tracks, as the scripts compare them.</summary>
		public override string ToString () {
			List<string> names = new List<string>();
			foreach (TrackEntry entry in tracks)
				if (entry != null) names.Add(entry.Animation.Name);
			return names.Count == 0 ? "<none>" : string.Join(", ", names);
		}
	}
}

namespace Spine.Unity.MeshGeneration
{
	public class MeshAndMaterials { }
	public class SubmeshInstruction { }
	public class SubmeshedMeshInstruction { }
}
