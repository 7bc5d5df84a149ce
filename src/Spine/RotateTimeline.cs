/*
 * Applies keyed bone rotations, blended by alpha, along the shortest way round the circle.
 */
namespace Spine {
	public class RotateTimeline : CurveTimeline {
		/// <summary>
		/// Offsets within the flat [time, angle] pairs: PREV_TIME steps back to the previous key's
		/// time, and VALUE steps from a time to its angle.
		/// </summary>
		internal const int PREV_TIME = -2;
		internal const int VALUE = 1;

		internal int boneIndex;
		internal float[] frames;

		public RotateTimeline (int frameCount)
			: base (frameCount) {
			// Two floats per key, e.g. 3 keys give 6 slots; SetFrame(2, t, a) writes slots 4 and
			// 5.
			frames = new float[frameCount << 1];
		}

		public int BoneIndex {
			get { return boneIndex; }
			set { boneIndex = value; }
		}

		public float[] Frames {
			get { return frames; }
			set { frames = value; }
		}

		/// <summary>Sets the time and angle of the specified keyframe.</summary>
		public void SetFrame (int frameIndex, float time, float angle) {
			frameIndex <<= 1;
			frames[frameIndex] = time;
			frames[frameIndex + RotateTimeline.VALUE] = angle;
		}

		public override void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha) {
			float[] frames = this.frames;
			if (time < frames[0]) return; // Time is before first frame.

			Bone bone = skeleton.bones.Items[boneIndex];

			if (time >= frames[frames.Length - 2]) // Time is after last frame.
			{
				// Example: data rotation 0, last angle 350, bone at 10 gives 340, which wraps to
				// -20, so alpha 1 lands at -10, the same as 350.
				float amount = bone.data.rotation + frames[frames.Length + RotateTimeline.PREV_TIME + RotateTimeline.VALUE] - bone.rotation;
				while (amount > 180)
					amount -= 360;
				while (amount < -180)
					amount += 360;
				bone.rotation += amount * alpha;
				return;
			}

			// Interpolate between the previous frame and the current frame.
			int frame = Animation.binarySearch(frames, time, 2);
			float prevRotation = frames[frame + RotateTimeline.PREV_TIME + RotateTimeline.VALUE];
			float frameTime = frames[frame];
			// Previous key at 1.0, next at 2.0, time 1.25 gives 1 - (-0.75 / -1) = 0.25.
			float percent = 1 - (time - frameTime) / (frames[frame + RotateTimeline.PREV_TIME] - frameTime);
			percent = GetCurvePercent((frame >> 1) - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));

			float amount2 = frames[frame + RotateTimeline.VALUE] - prevRotation;
			// Keys at 170 and -170 differ by -340, which wraps to +20, so the bone turns through
			// 180 instead of spinning back.
			while (amount2 > 180)
				amount2 -= 360;
			while (amount2 < -180)
				amount2 += 360;
			amount2 = bone.data.rotation + (prevRotation + amount2 * percent) - bone.rotation;
			while (amount2 > 180)
				amount2 -= 360;
			while (amount2 < -180)
				amount2 += 360;
			bone.rotation += amount2 * alpha;
		}
	}
}
